/*
 * An ACategory2 of PlayerSkillConfig records, marked with ConfigAttribute; it declares no members.
 */
using ETModel;
namespace Hotfix.Config
{
	[ConfigAttribute]
	public class PlayerSkillConfigCategory : ACategory2<PlayerSkillConfig>
	{
	}
}
