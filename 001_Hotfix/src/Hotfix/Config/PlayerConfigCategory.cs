/*
 * Empty class marked with ConfigAttribute; all its members come from ACategory<PlayerConfig>.
 */
using ETModel;
namespace Hotfix.Config
{
	[ConfigAttribute]
	public class PlayerConfigCategory : ACategory<PlayerConfig>
	{
	}
}
