/*
 * Declares the Config-marked category for ActivityConfig records, adding nothing to ACategory.
 */
namespace Hotfix.Config
{
	[Config]
	public class ActivityConfigCategory : ACategory<ActivityConfig>
	{
	}
}
