/*
 * Category for NpcAppointConfig records; all lookup behaviour comes from ACategory.
 */
namespace Hotfix.Config
{
	[Config]
	public class NpcAppointConfigCategory : ACategory<NpcAppointConfig>
	{
    }
	
}
