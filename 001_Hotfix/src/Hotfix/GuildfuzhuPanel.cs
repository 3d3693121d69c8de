/*
 * The guild's help panel (GuildPanel's btn_fuzhu): asks the guild for help with Helper.SendGuildHelp
 * and closes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GuildfuzhuPanel : Frame
    {
        public override void Init()
        {
            base.Init();
            rc.Get<GameObject>("btn_close").GetComponent<Button>().onClick.AddListener(Close);
            rc.Get<GameObject>("btn_help").GetComponent<Button>().onClick.AddListener(Helper.SendGuildHelp);
        }
    }
}
