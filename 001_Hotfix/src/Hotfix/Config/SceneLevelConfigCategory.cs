/*
 * Marks a category of SceneLevelConfig records, with all behavior inherited from ACategory2.
 */
namespace Hotfix.Config
{
	[Config]
	public class SceneLevelConfigCategory: ACategory2<SceneLevelConfig>
	{
	}
}
