/*
 * Marks the FxConfig category with Config; all its behaviour is inherited from ACategory.
 */
namespace Hotfix.Config
{
	[Config]
	public class FxConfigCategory : ACategory<FxConfig>
	{
    }
	
}
