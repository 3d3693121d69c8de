/*
 * Declares just the LevelLoot category type, marked with ConfigAttribute.
 */
namespace Hotfix.Config
{
	using Generator.Config;
 
	[ConfigAttribute]
	public class LevelLootConfigCategory : ACategory<LevelLootConfig>
	{
	}
}
