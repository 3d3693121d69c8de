/*
 * Preview of one guild with a join button. Show receives a GuildInfo_DBComponent in arg[0], and
 * Refresh copies its name, description and join limits to the texts and keeps its GuildId for
 * ClickJoin. ClickJoin enforces a rejoin cooldown and sends the join request. On success, it loads
 * the returned data into GuildSystem and switches to GuildPanel.
 */
using Data;
using Hotfix.Config;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
    public class GuildSimplePanel : Frame, IReferenceCollector
    {
        public Button btn_close;
        public Button btn_join;
        public Text txt_des;
        public Text txt_name;
        public Text txt_condition;
        /// <summary>
        /// Set by Refresh and read by ClickJoin; it stays 0 until Show has run.
        /// </summary>
        private long guildId;
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.btn_close = this.Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            this.btn_join = this.Rc.Get<GameObject>("btn_join").GetComponent<Button>();
            this.txt_des = this.Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            this.txt_name = this.Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            this.txt_condition = this.Rc.Get<GameObject>("txt_condition").GetComponent<Text>();
        }
        public void ClearData()
        {
            if (this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            if (this.btn_join != null)
            {
                this.btn_join.onClick.RemoveAllListeners();
            }
            this.btn_join = null;
            this.txt_des = null;
            this.txt_name = null;
            this.txt_condition = null;
        }
        public override void Init()
        {
            base.Init();
            this.btn_close.onClick.AddListener(this.Close);
            this.btn_join.onClick.AddListener(this.ClickJoin);
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            this.Refresh((GuildInfo_DBComponent)arg[0]);
        }
        private void Refresh(GuildInfo_DBComponent info)
        {
            guildId = info.GuildId;
            txt_name.text = info.Name;
            txt_des.text = info.Des;
            // Produces two lines; for example, MinLv 10 and MinWar 5000 give "城堡等级>=10" and
            // "战斗力>=5000".
            txt_condition.text = string.Format("城堡等级>={0}\n战斗力>={1}", info.MinLv, info.MinWar);
        }
        private async void ClickJoin()
        {
            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(71);
            // The i1 value of config entry 71 is multiplied by 1000 before it is compared with the
            // gap between Game.gameTime and LeaveGuildTime. With i1 = 3600, joining is blocked
            // while the gap is under 3,600,000, and the hint passes i1 itself, unscaled, to
            // TimeToString.
            if ((Game.gameTime - Game.localPlayer.baseInfo.LeaveGuildTime) < (config.i1 * 1000L))
            {
                Helper.ShowHint(string.Format(Helper.GetStringByKey("guild_join_cd"), Helper.TimeToString(config.i1)));
                return;
            }
            C2S_JoinGuildRequest request = new C2S_JoinGuildRequest();
            request.GuildId = guildId;
            S2C_JoinGuildResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as S2C_JoinGuildResponse;
            if (((response != null) && (response.ErrorCode == 0)))
            {
                // GuildSystem is filled before GuildPanel is shown, because GuildPanel's Show
                // reads base_info in RefreshInfo. The list panel and this preview are closed
                // afterwards.
                SystemManager.Get<GuildSystem>().Init(response.BaseInfo, response.Detail, response.Members);
                UIManager.Instance.Show(FrameType.GuildPanel, null, null, null, null, ShowLayer.Layer_None);
                UIManager.Instance.CloseFrame(FrameType.GuildListPanel);
                this.Close();
                return;
            }
            // A null or wrongly typed response shows nothing, and a non-zero ErrorCode is passed
            // to ShowHint.
            if (response != null)
            {
                Helper.ShowHint(response.ErrorCode);
            }
        }
    }
}
