/*
 * Declares the buff config table as an empty ACategory subclass over BuffConfig.
 */
namespace Hotfix.Config
{
	[Config]
	public class BuffConfigCategory : ACategory<BuffConfig>
	{
	}
}
