/*
 * Picks the entry whose atb bracket holds val, assuming atb ascends. With atb 0, 100, 250, val 150
 * gives the second entry; values below 0 or at 250 and above give the last.
 */
namespace Hotfix.Config
{
	[Config]
	public class NpcIntensifyConfigCategory : ACategory<NpcIntensifyConfig>
	{
        public static NpcIntensifyConfig GetIntensifyCost(int val)
        {
            var list = ConfigManager.Instance.GetAll<NpcIntensifyConfig>();
            for (int i = 1; i < list.Length; i++)
            {
                if(val < list[i].atb && val >= list[i - 1].atb)
                {
                    return list[i - 1];
                }
            }
            return list[list.Length-1];
        }
    }
	
}
