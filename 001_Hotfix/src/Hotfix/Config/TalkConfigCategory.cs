/*
 * Declares the [Config]-marked category for TalkConfig records, with no members of its own.
 */
namespace Hotfix.Config
{
	[Config]
	public class TalkConfigCategory : ACategory2<TalkConfig>
	{
	}
}
