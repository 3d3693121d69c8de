/*
 * Main guild screen: it binds widgets by name, fills the guild name, member count, level and two
 * more text fields from GuildSystem.base_info, sends five buttons to other frames through
 * UIManager, and wires one button to Close. The Frame lifecycle drives it: InitData must run
 * before Init, because Init adds click listeners to the buttons that InitData looked up, and Show
 * then calls Refresh. Two registered events keep it current: GuildBaseInfoRefresh re-reads
 * base_info, and DeleteGuild leaves the panel through Back. ClearData undoes InitData and Init by
 * removing listeners and dropping every widget reference.
 */
using Data;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
    public class GuildPanel : Frame, IReferenceCollector
    {
        public Text txt_guildName;
        public Button btn_chengyuan;
        public Text txt_memberNum;
        public Text txt_hzName;
        public Transform assetPos;
        public Button btn_close;
        public Button btn_set;
        public Text txt_guildLV;
        public Button btn_task;
        public Button btn_fuzhu;
        public Button btn_shop;
        public Text txt_fr;
        public ReferenceCollector Rc { get; set; }
        /// <summary>
        /// Lookup is by string key, so each key must match a name stored in the collector; Init
        /// later dereferences every button assigned here.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.txt_guildName = this.Rc.Get<GameObject>("txt_guildName").GetComponent<Text>();
            this.btn_chengyuan = this.Rc.Get<GameObject>("btn_chengyuan").GetComponent<Button>();
            this.txt_memberNum = this.Rc.Get<GameObject>("txt_memberNum").GetComponent<Text>();
            this.txt_hzName = this.Rc.Get<GameObject>("txt_hzName").GetComponent<Text>();
            this.assetPos = this.Rc.Get<GameObject>("assetPos").transform;
            this.btn_close = this.Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            this.btn_set = this.Rc.Get<GameObject>("btn_set").GetComponent<Button>();
            this.txt_guildLV = this.Rc.Get<GameObject>("txt_guildLV").GetComponent<Text>();
            this.btn_task = this.Rc.Get<GameObject>("btn_task").GetComponent<Button>();
            this.btn_fuzhu = this.Rc.Get<GameObject>("btn_fuzhu").GetComponent<Button>();
            this.btn_shop = this.Rc.Get<GameObject>("btn_shop").GetComponent<Button>();
            this.txt_fr = this.Rc.Get<GameObject>("txt_fr").GetComponent<Text>();
        }
        /// <summary>
        /// The null checks let this run even if InitData never assigned a button. Listeners are
        /// removed before each reference is dropped, because once the field is null there is no
        /// handle left to reach them.
        /// </summary>
        public void ClearData()
        {
            this.txt_guildName = null;
            if (this.btn_chengyuan != null)
            {
                this.btn_chengyuan.onClick.RemoveAllListeners();
            }
            this.btn_chengyuan = null;
            this.txt_memberNum = null;
            this.txt_hzName = null;
            this.assetPos = null;
            if (this.btn_close != null)
            {
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            if (this.btn_set != null)
            {
                this.btn_set.onClick.RemoveAllListeners();
            }
            this.btn_set = null;
            this.txt_guildLV = null;
            if (this.btn_task != null)
            {
                this.btn_task.onClick.RemoveAllListeners();
            }
            this.btn_task = null;
            if (this.btn_fuzhu != null)
            {
                this.btn_fuzhu.onClick.RemoveAllListeners();
            }
            this.btn_fuzhu = null;
            if (this.btn_shop != null)
            {
                this.btn_shop.onClick.RemoveAllListeners();
            }
            this.btn_shop = null;
            this.txt_fr = null;
        }
        public override void Init()
        {
            base.Init();
            // Requires InitData first, since every button used here is null until InitData has
            // run.
            this.btn_chengyuan.onClick.AddListener(this.OnclickMember);
            this.btn_close.onClick.AddListener(this.Close);
            this.btn_set.onClick.AddListener(this.OnclickSet);
            this.btn_task.onClick.AddListener(this.OnclickTask);
            this.btn_fuzhu.onClick.AddListener(this.OnclickHelp);
            this.btn_shop.onClick.AddListener(this.OnclickShop);
            // These are registered in Init rather than in Show, like the click listeners, so a
            // repeated Show call adds no further handlers.
            this.AddRegister(EventIdType.GuildBaseInfoRefresh, this.RefreshEvent);
            this.AddRegister(EventIdType.DeleteGuild, this.DeleteEvent);
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            // Refresh reads GuildSystem.base_info, so that system must already hold data when the
            // panel is shown; GuildSimplePanel.ClickJoin fills it before showing this panel.
            this.Refresh();
        }
        public override void ToTopRefresh(bool isFromShow)
        {
            base.ToTopRefresh(isFromShow);
            // Runs on every ToTopRefresh and passes this panel and assetPos to the TopAssetPanel
            // show call, so that panel is requested again each time this frame is refreshed at the
            // top.
            UIManager.Instance.Show(FrameType.TopAssetPanel, null, this, assetPos, null, ShowLayer.Layer_None);
        }
        private void RefreshEvent(EventPackage package)
        {
            this.Refresh();
        }
        private void DeleteEvent(EventPackage package)
        {
            // When the guild is deleted the panel uses Back rather than Close; GuildSetPanel
            // handles the same event in the same way.
            this.Back();
        }
        private void Refresh()
        {
            this.RefreshInfo();
        }
        private void RefreshInfo()
        {
            GuildSystem system = SystemManager.Get<GuildSystem>();
            this.txt_guildName.text = system.base_info.Name;
            // Shows current over total; for example, Num 12 and GetTotalCount() 30 give "12/30".
            this.txt_memberNum.text = string.Format("{0}/{1}", system.base_info.Num, system.GetTotalCount());
            this.txt_hzName.text = system.base_info.HzName;
            this.txt_guildLV.text = system.base_info.Lv.ToString();
            this.txt_fr.text = system.base_info.CurFr.ToString();
        }
        private void OnclickMember()
        {
            // The member, task and help panels get this panel as the fifth Show argument, while
            // the set and shop panels get null there.
            UIManager.Instance.Show(FrameType.GuildMumPanel, null, null, null, this, ShowLayer.Layer_None);
        }
        private void OnclickSet()
        {
            UIManager.Instance.Show(FrameType.GuildSetPanel, null, null, null, null, ShowLayer.Layer_None);
        }
        private void OnclickTask()
        {
            UIManager.Instance.Show(FrameType.GuildTaskPanel, null, null, null, this, ShowLayer.Layer_None);
        }
        private void OnclickHelp()
        {
            UIManager.Instance.Show(FrameType.GuildfuzhuPanel, null, null, null, this, ShowLayer.Layer_None);
        }
        private void OnclickShop()
        {
            // The shop panel gets the argument array { 2 } instead of null.
            UIManager.Instance.Show(FrameType.ActivityShopPanel, new object[] { 2 }, null, null, null, ShowLayer.Layer_None);
        }
    }
}
