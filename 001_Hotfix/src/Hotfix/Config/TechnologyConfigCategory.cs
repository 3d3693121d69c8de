/*
 * Declares the [Config]-marked category for TechnologyConfig records, with no members of its own.
 */
namespace Hotfix.Config
{
	[Config]
	public class TechnologyConfigCategory : ACategory2<TechnologyConfig>
	{
	}
}
