/*
 * Declares the [Config]-marked category for TipsConfig records, with no members of its own.
 */
namespace Hotfix.Config
{
	[Config]
	public class TipsConfigCategory : ACategory<TipsConfig>
	{
	}
}
