/*
 * Marks a category of SkillConfig records, with all behavior inherited from ACategory2.
 */
namespace Hotfix.Config
{
	[Config]
	public class SkillConfigCategory: ACategory2<SkillConfig>
	{
	}
}
