/*
 * Maps val to a star entry by ascending exp_xin brackets. With exp_xin 0, 50, 120, val 60 returns
 * the second entry; values under 0 or at least 120 return the last.
 */
namespace Hotfix.Config
{
	[Config]
	public class NpcStarConfigCategory : ACategory<NpcStarConfig>
	{
        public static NpcStarConfig GetStarVal(int val)
        {
            var list = ConfigManager.Instance.GetAll<NpcStarConfig>();
            for (int i = 1; i < list.Length; i++)
            {
                if (val < list[i].exp_xin && val >= list[i - 1].exp_xin)
                {
                    return list[i - 1];
                }
            }
            return list[list.Length - 1];
        }
    }

}
