/*
 * Level screen with two buttons. Enter opens GoToBattlePanel. The idle-reward button asks the
 * server for the reward only once enough seconds have passed since the player's GjTime. The
 * required number of seconds comes from i1 in ConstConfig 103. Otherwise it shows how many seconds
 * remain.
 */
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    using Data;

    public class LevelPanel : Frame,IReferenceCollector
    {
        public Button btn_enter;
        public Button btn_gjaward;
        #region Rc
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_enter = Rc.Get<GameObject>("btn_enter").GetComponent<Button>();
            btn_gjaward = Rc.Get<GameObject>("btn_gjaward").GetComponent<Button>();
        }
        /// <summary>
        /// Removes the listeners added in Init before dropping each button reference.
        /// </summary>
        public void ClearData()
        {
            if (btn_enter != null)
            {
                btn_enter.onClick.RemoveAllListeners();
            }
            btn_enter = null;

            if (btn_gjaward != null)
            {
                btn_gjaward.onClick.RemoveAllListeners();
            }
            btn_gjaward = null;
        }
        #endregion
        public override void Init()
        {
            base.Init();
            btn_enter.onClick.AddListener(EnterBattle);
            btn_gjaward.onClick.AddListener(OnclickGjAward);
        }


        public override void Show(object[] arg)
        {
            base.Show(arg);
        }

        public override void Refresh()
        {
        }

        public void EnterBattle()
        {
            UIManager.Instance.Show(FrameType.GoToBattlePanel);
        }


        /// <summary>
        /// 领取挂机奖励
        /// </summary>
        public async void OnclickGjAward()
        {
            // Elapsed time since the last claim, in seconds, from a millisecond difference. For
            // example, 90000 gives 90.
            long t = (Game.gameTime - Game.localPlayer.baseInfo.GjTime)/1000;
            var cf = Config.ConfigManager.Instance.Get<Config.ConstConfig>(103);
            // A negative elapsed time also sends the request. For example, with i1 = 600 and t =
            // 90, no request is sent and the hint reports 510 seconds.
            if (t<0 || t >= cf.i1)
            {
                var reqeust = new C2G_GetGuaJiAwardRequest();
                var rsp = await ClientNetwork.Instance.Call(reqeust, SessionType.Gate) as G2C_GetGuaJiAwardResponse;
                if (rsp != null && rsp.ErrorCode == 0)
                {
                    // Stores the server's new claim time, so the next countdown starts from it.
                    Game.localPlayer.baseInfo.GjTime = rsp.GjTime;
                    if(rsp.Awards.Count>0)
                    {
                        UIManager.Instance.Show(FrameType.AwardPanel, new object[] { rsp.Awards });
                    }
                }
            }
            else
            {
                Helper.ShowHint( string.Format("领取时间还需要{0}秒!", (cf.i1 - t)));
            }
        }
    }
}
