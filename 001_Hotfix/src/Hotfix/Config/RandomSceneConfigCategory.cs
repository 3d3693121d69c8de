/*
 * An ACategory of RandomSceneConfig records, marked with ConfigAttribute; it declares no members.
 */
using ETModel;
namespace Hotfix.Config
{
	[ConfigAttribute]
	public class RandomSceneConfigCategory : ACategory<RandomSceneConfig>
	{
	}
}
