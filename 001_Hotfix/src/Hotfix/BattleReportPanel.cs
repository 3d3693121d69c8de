/*
 * Shows battle reports from ReportSystem in a recycling list, drawn in reverse of their stored
 * order, with a manage mode for selecting and deleting them. Show resets manage mode and
 * selection, sizes the list, and loads when nothing is stored. Dragging to the end of the list
 * loads more, and Load is throttled by game time. In manage mode every row is refreshed with the
 * flag so it can show selection; toggle_all selects or clears all loaded reports, and delete asks
 * the gate server before removing reports locally.
 */
using Data;
using SuperScrollView;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
	public partial class BattleReportPanel : Frame, IReferenceCollector
	{ 
		public Button btn_close;
		public Button btn_manager;
		public Button btn_delete;
		public Button btn_type;
		public Button btn_cancle;
		public Toggle toggle_all;
		public LoopListView2 scrollView;
		public GameObject other;
        /// <summary>
        /// Set in Show, so handlers that read it must not run before the panel is first shown.
        /// </summary>
        private ReportSystem reportSystem;
        /// <summary>
        /// Game time of the last started load; at 0 the first load is allowed once game time passes
        /// 2000.
        /// </summary>
        private long preTime;
        private bool isManager;

        public override void Init() {
            base.Init();
            // Set before the listener is added, so it cannot fire ToggleALL while reportSystem is
            // still null.
            toggle_all.isOn = false;
            btn_close.onClick.AddListener(Close);
            btn_cancle.onClick.AddListener(OnclickCancle);
            btn_delete.onClick.AddListener(OnclickDelete);
            btn_manager.onClick.AddListener(OnclickManager);
            btn_type.onClick.AddListener(OnclickDeleteType);
            toggle_all.onValueChanged.AddListener(ToggleALL);
            scrollView.InitListView(3, OnGetItemByIndex);
            scrollView.mOnDragingAction = OnDraging;
            AddRegister(EventIdType.ReportRefresh, ReportRefreshEvent);

        }
        public override void Close()
        {
            base.Close();
        }
        public override void Show(object[] arg)
        {
            base.Show(arg);
            reportSystem = SystemManager.Get<ReportSystem>();
            isManager = false;
            btn_manager.gameObject.SetActive(true);
            other.gameObject.SetActive(false);
            reportSystem.CancleSelect();

            scrollView.SetListItemCount(reportSystem.reports.Count,true);
            scrollView.RefreshAllShownItem();
            if (reportSystem.reports.Count <= 0)
            {
                Load();
            }
        }
        public bool IsCanLoad()
        {
            // Loads are allowed only after more than 2000 units of Game.gameTime since the last
            // one.
            return Game.gameTime - preTime > 2 * 1000;
        }
        public async void Load()
        {
            // preTime is set before awaiting, so drags made during the request are throttled too.
            if (!IsCanLoad()) return;
            preTime = Game.gameTime;
            Debug.LogError("____ Load Report ____");
            if (reportSystem.reports.Count <= 0)
            {
                // An empty store asks for the first batch; otherwise reports[0], the entry drawn
                // last in the list, anchors the next request.
                await reportSystem.LoadReports(0, 0L);
            }
            else
            {
               await reportSystem.LoadReports(2, reportSystem.reports[0].Id);
            }

            scrollView.SetListItemCount(reportSystem.reports.Count,false);
            scrollView.RefreshAllShownItem();

        }
        LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0 || index >= reportSystem.reports.Count)
            {
                return null;
            }
            // Index 0 maps to the last stored report; e.g. with 5 reports, index 0 shows
            // reports[4] and index 4 shows reports[0].
            int i = reportSystem.reports.Count - index - 1;
            Data.ReportInfo rdata = reportSystem.reports[i];
            if (rdata == null)
            {
                return null;
            }
            LoopListViewItem2 item = listView.NewListViewItem("ReportElem");
            ReportElem itemScript = null;
            // Each pooled row gets one ReportElem, created and initialised the first time and
            // reused after that.
            if (item.UserObjectData == null)
            {
                itemScript = new ReportElem();
                item.UserObjectData = itemScript;
                itemScript.Init(item.gameObject);
            }
            else
            {
                itemScript = item.UserObjectData as ReportElem;
            }
            itemScript.Refresh(rdata, isManager);
            return item;
        }
        void OnDraging()
        {
            if (!IsCanLoad()) return;
            if (scrollView.ShownItemCount == 0)
            {
                return;
            }
            // The last list index shows reports[0]; if that row is not on screen, no load is
            // triggered.
            LoopListViewItem2 item = scrollView.GetShownItemByItemIndex(reportSystem.reports.Count - 1);
            if (item == null)
            {
                return;
            }
            float corner = scrollView.GetItemCornerPosInViewPort(item, ItemCornerEnum.LeftBottom).y;
            // E.g. with a viewport of 800, a bottom corner at -780 gives 20 and loads, while -900
            // gives -100 and does not.
            if (corner  + scrollView.ViewPortSize>= 0)
            {
                Debug.LogError(string.Format("触发底部加载: y : {0} scrollView.ViewPortSize:{1}", corner, scrollView.ViewPortSize));
                Load();
            }
        }
        #region 管理
        /// <summary>
        /// Changes only reports already loaded; rows pick up the new flags when redrawn.
        /// </summary>
        public void ToggleALL(bool isVal)
        {
            foreach (Data.ReportInfo rdata in reportSystem.reports)
            {
                rdata.isSelect = isVal;
            }
            scrollView.RefreshAllShownItem();
        }
        public void OnclickManager()
        {
            isManager = true;
            btn_manager.gameObject.SetActive(false);
            other.gameObject.SetActive(true);
            scrollView.RefreshAllShownItem();
        }
        public void OnclickCancle()
        {
            isManager = false;
            btn_manager.gameObject.SetActive(true);
            other.gameObject.SetActive(false);
            // Turning the toggle off fires ToggleALL(false) when it was on, and the selection is
            // then also cleared in ReportSystem.
            toggle_all.isOn = false;
            reportSystem.CancleSelect();
            scrollView.RefreshAllShownItem();
        }
        /// <summary>
        /// Collects the ids of selected reports and returns when there are none. Local reports are
        /// removed only after the gate answers with ErrorCode 0; a failure leaves the list
        /// untouched.
        /// </summary>
        public async void OnclickDelete()
        {
            C2G_DeleteReportRequest request = new C2G_DeleteReportRequest();
            foreach (Data.ReportInfo rdata in reportSystem.reports)
            {
                if (rdata.isSelect)
                {
                    request.Ids.Add(rdata.Id);
                }
            }
            if (request.Ids.Count <= 0) return;
            G2C_DeleteReportResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_DeleteReportResponse;
            if (response != null && response.ErrorCode == 0)
            {
                foreach (long ids in request.Ids)
                {
                    reportSystem.Remove(ids);
                }
            }
            else
                return;
            scrollView.SetListItemCount(reportSystem.reports.Count, false);
                scrollView.RefreshAllShownItem();
        }
        public void OnclickDeleteType()
        {
            Hotfix.Helper.ShowHint("暂未实现!");
        }
        #endregion
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            this.Rc = rc;
            this.btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            this.btn_manager = Rc.Get<GameObject>("btn_manager").GetComponent<Button>();
            this.btn_delete = Rc.Get<GameObject>("btn_delete").GetComponent<Button>();
            this.btn_type = Rc.Get<GameObject>("btn_type").GetComponent<Button>();
            this.btn_cancle = Rc.Get<GameObject>("btn_cancle").GetComponent<Button>();
            this.toggle_all = Rc.Get<GameObject>("toggle_all").GetComponent<Toggle>();
            this.scrollView = Rc.Get<GameObject>("scrollView").GetComponent<LoopListView2>();
            this.other = Rc.Get<GameObject>("other");
        }

        /// <summary>
        /// Removes button and toggle listeners and drops references; the list view's callbacks are
        /// left as set in Init.
        /// </summary>
        public void ClearData()
        {
            if (this.btn_close != null)
            { 
                this.btn_close.onClick.RemoveAllListeners();
            }
            this.btn_close = null;
            if (this.btn_manager != null)
            { 
                this.btn_manager.onClick.RemoveAllListeners();
            }
            this.btn_manager = null;
            if (this.btn_delete != null)
            { 
                this.btn_delete.onClick.RemoveAllListeners();
            }
            this.btn_delete = null;
            if (this.btn_type != null)
            { 
                this.btn_type.onClick.RemoveAllListeners();
            }
            this.btn_type = null;
            if (this.btn_cancle != null)
            { 
                this.btn_cancle.onClick.RemoveAllListeners();
            }
            this.btn_cancle = null;
            if (this.toggle_all != null)
            { 
                this.toggle_all.onValueChanged.RemoveAllListeners();
            }
            this.toggle_all = null;
            this.scrollView = null;
            this.other = null;
        }
    }
}
