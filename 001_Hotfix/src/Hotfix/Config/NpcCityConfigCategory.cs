/*
 * An ACategory of NpcCityConfig records, marked with ConfigAttribute; it declares no members.
 */
using ETModel;
namespace Hotfix.Config
{
	[ConfigAttribute]
	public class NpcCityConfigCategory : ACategory<NpcCityConfig>
	{
	}
}
