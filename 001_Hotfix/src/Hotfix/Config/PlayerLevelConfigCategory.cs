/*
 * An ACategory of PlayerLevelConfig records, marked with ConfigAttribute; it declares no members.
 */
using ETModel;
namespace Hotfix.Config
{
	[ConfigAttribute]
	public class PlayerLevelConfigCategory : ACategory<PlayerLevelConfig>
	{
	}
}
