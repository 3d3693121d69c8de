/*
 * Adds story lookups over the nodes of one story, keyed by story id and a node index counting up
 * from 1. Init groups nodes by their first trigger value. The other helpers walk through
 * consecutive node indexes and stop at the first gap.
 */
using System.Collections.Generic;

namespace Hotfix.Config
{
	[Config]
	public class StoryConfigCategory : ACategory2<StoryConfig>
	{
		/// <summary>
		/// It is static, so it lives beyond any one category instance. Nodes sharing trigger[0] are
		/// kept in array order.
		/// </summary>
		public static Dictionary<int, List<StoryConfig>> triggerDic = new Dictionary<int, List<StoryConfig>>();
        public override void Init()
        {
			base.Init();
            List<StoryConfig> list = null;
            foreach(var item in array)
            {
                if(item.trigger != null && item.trigger.Length != 0)
                {
                    if (!triggerDic.TryGetValue(item.trigger[0], out list))
                    {
                        list = new List<StoryConfig>();
                        triggerDic.Add(item.trigger[0], list);
                    }
                    list.Add(item);
                }
            }
        }

        public static string GetPreBg(int id,int id2)
        {
            string res = "";
            // The search runs from id2 itself back to 1. With bg set only on node 2, asking for
            // node 5 checks 5, 4 and 3, then returns node 2's bg; if none is found, the result is
            // an empty string.
            for (int i = id2; i >= 1; i--)
            {
                var config = ConfigManager.Instance.Get<StoryConfig>(id, i);
                if (config == null) break;
                if (!string.IsNullOrEmpty(config.bg))
                {
                    res = config.bg;
                    break;
                }
            }
            return res;
        }

        public static StoryConfig GetPreTalkNpc(int id,int id2)
        {
            StoryConfig config = null;
            var cur = ConfigManager.Instance.Get<StoryConfig>(id,id2);
            bool first = false;
            // If the current node has npcid 0, the method seeks the nearest earlier positive
            // npcid; otherwise it seeks the nearest npcid 0. Nodes with -1 are skipped either way,
            // and the result is null if nothing is found before a gap.
            if (cur.npcid == 0)
            {
                first = true;
            }
            for (int i = id2; i >= 1; i--)
            {
                var cConfig = ConfigManager.Instance.Get<StoryConfig>(id, i);
                if (cConfig == null) break;
                if (cConfig.npcid == -1) continue;
                if (first)
                {

                    if (cConfig.npcid <= 0) continue;
                    config = cConfig;
                    break;

                }
                else
                {
                    if (cConfig.npcid == 0)
                    {
                        config = cConfig;
                        break;
                    }
                }
            }
            return config;
        }
        public static StoryConfig FindStoryLastNode(int storyid)
        {
            Dictionary<int, StoryConfig> val = ConfigManager.Instance.GetDic<StoryConfig>(storyid);
            if (val == null)
            {
                return null;
            }
            int nextid = 1;
            StoryConfig cur = null;
            StoryConfig res = null;
            // Keys 1, 2, 3 and 5 return node 3, because the walk stops at the first missing index;
            // a missing key 1 gives null.
            while (val.TryGetValue(nextid++,out cur))
            {
                res = cur;
            }
            return res;
        }
    }
	
}
