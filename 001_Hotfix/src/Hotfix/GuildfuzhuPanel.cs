/*
 * The guild's help panel (GuildPanel's btn_fuzhu): its button sends the guild help message
 * (Helper.SendGuildHelp, which helps the members' open requests); its close button closes it.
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
