/*
 * Lists running activities as toggles and shows the selected one's description and its
 * start-to-close time range. Show fetches ActivitySystem and rebuilds the toggles from activities
 * that are in Run state with show == 1, then selects the first toggle when nothing is selected.
 * FixedUpdate re-syncs the list once a second. It adds newly visible activities and returns
 * toggles whose activity is no longer running. Each toggle's index holds the activity Id, which is
 * how selection and removal map back to ActivitySystem.
 */
using Data;
using Proto;
using Sproto;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Table;

namespace Hotfix
{
    public class ActivityPanel : Frame, IReferenceCollector
    {
        private CommonToggle2Manager toggleManager;
        private ActivitySystem activitySystem;
        private ActivityInfo selectActivity;

        public Button out_btn;
        public Transform Content;
        public GameObject togglePrefab;
        public Button btn_shop;
        public Text txt_time;
        public Text txt_des;
        public Transform topAssetPos;

        public override void Init()
        {
            base.Init();
            // RefreshToggle and SelectToggle are passed as the manager's refresh and select
            // callbacks.
            toggleManager = new CommonToggle2Manager(Content, RefreshToggle, SelectToggle, null, togglePrefab);
            out_btn.onClick.AddListener(Close);
            // Opens the shop panel with the fixed argument 1.
            btn_shop.onClick.AddListener(() => { UIManager.Instance.Show(FrameType.ActivityShopPanel, new object[] { 1 }); });
        }

        public override void Close()
        {
            base.Close();
            selectActivity = null;
        }

        public override void ToTopRefresh(bool isFromShow)
        {
            base.ToTopRefresh(isFromShow);

            // Re-shows the top asset bar under topAssetPos every time this panel comes to the top.
            UIManager.Instance.Show(FrameType.TopAssetPanel, null, this, topAssetPos);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            // activitySystem is first assigned here, so FixedUpdate and RefreshToggle depend on
            // Show having run.
            activitySystem = SystemManager.Get<ActivitySystem>();

            InitActivitySelect();

            toggleManager.RefreshToggle(true);
        }

        /// <summary>
        /// Seconds left until the next list sync.
        /// </summary>
        float decTime = 1f;

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            decTime -= Time.fixedDeltaTime;
            if (decTime <= 0f)
            {
                // Resets to a full second rather than carrying over the overshoot.
                decTime = 1f;

                // Pooled list, handed back to the pool once the removals are done.
                List<int> removeId = ListPoolManager.Take<int>();

                foreach (var e in activitySystem.activitys)
                {
                    // This check tests only the show flag and not the state. An activity added
                    // here that is not running is returned by the loop below in the same pass.
                    if (toggleManager.FindByIndex(e.Id) == null && e.activityConfig.show == 1)
                    {
                        AddActivity(e);
                    }
                }

                // Ids are only collected here; Back runs after enumeration of elems has finished.
                foreach (var e in toggleManager.elems)
                {
                    int id = (int)e.index;
                    if (activitySystem.FindById(id).state != ActivityState.Run)
                    {
                        removeId.Add(id);
                    }
                }

                foreach (var id in removeId)
                {
                    toggleManager.Back(id);
                }

                ListPoolManager.Back(removeId);
            }
        }

        void AddActivity(ActivityInfo activity)
        {
            var elem = toggleManager.Take();
            elem.RefreshActivity(activity);
            // New toggles go last, so the list keeps the order in which activities were added.
            elem.obj.transform.SetAsLastSibling(); 
        }

        void InitActivitySelect()
        {
            toggleManager.ResetAll();
            // Zero is treated as no selection by the check below.
            toggleManager.toggleSelect = 0;

            foreach (var activity in activitySystem.activitys)
            {
                if (activity.state == ActivityState.Run && activity.activityConfig.show == 1)
                {
                    AddActivity(activity);
                }
            }

            // For example, if the rebuilt toggles carry Ids 7 and 3, toggleSelect becomes 7, the
            // first element.
            if (toggleManager.toggleSelect <= 0 && toggleManager.elems.Count > 0)
            {
                toggleManager.toggleSelect = (int)toggleManager.elems[0].index;
            }
        }

        public void SelectToggle(ItemElem elem)
        {
            toggleManager.toggleSelect = (int)elem.index;
            RefreshToggle();
        }

        public void RefreshToggle(bool isResetPos = false)
        {
            // Resolves the activity from the selected toggle's Id. When no activity matches,
            // the texts are cleared.
            selectActivity = activitySystem.FindById(toggleManager.toggleSelect);
            if (selectActivity == null)
            {
                txt_des.text = string.Empty;
                txt_time.text = string.Empty;
                return;
            }
            txt_des.text = selectActivity.activityConfig.des;

            // Both times are derived from the activity's config fields relative to Game.gameTime.
            // The text is built as start, a dash, then close, and a non-positive time is shown
            // with a fixed placeholder text.
            var startTime = TimeHelper.GetStartTime(Game.gameTime, selectActivity.activityConfig.openType,
                selectActivity.activityConfig.createTime, selectActivity.activityConfig.endTime,
                selectActivity.activityConfig.loop, selectActivity.activityConfig.openTime,
                selectActivity.activityConfig.closeTime);
            txt_time.text = startTime <= 0 ? "无限" : TimeHelper.DateToString4(startTime);
            txt_time.text += "-";

            var closeTime = TimeHelper.GetCloseTime(Game.gameTime, selectActivity.activityConfig.openType,
                selectActivity.activityConfig.createTime, selectActivity.activityConfig.endTime,
                selectActivity.activityConfig.loop, selectActivity.activityConfig.openTime,
                selectActivity.activityConfig.closeTime);
            txt_time.text += closeTime <= 0 ? "无限" : TimeHelper.DateToString4(closeTime);
        }

        #region 自动生成请勿修改

        public ReferenceCollector Rc { set; get; }

        /// <summary>
        /// Binds each field from the collector by object name. Init wires out_btn, btn_shop,
        /// Content and togglePrefab, so it relies on this having run first.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            out_btn = Rc.Get<GameObject>("out_btn").GetComponent<Button>();
            Content = Rc.Get<GameObject>("Content").transform;
            togglePrefab = Rc.Get<GameObject>("togglePrefab");
            btn_shop = Rc.Get<GameObject>("btn_shop").GetComponent<Button>();
            txt_time = Rc.Get<GameObject>("txt_time").GetComponent<Text>();
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            topAssetPos = Rc.Get<GameObject>("topAssetPos").transform;
        }

        /// <summary>
        /// Removes the click listeners that Init added, then drops every bound reference.
        /// </summary>
        public void ClearData()
        {
            if (out_btn != null)
            {
                out_btn.onClick.RemoveAllListeners();
            }

            out_btn = null;
            Content = null;
            togglePrefab = null;
            if (btn_shop != null)
            {
                btn_shop.onClick.RemoveAllListeners();
            }

            btn_shop = null;
            txt_time = null;
            txt_des = null;
            topAssetPos = null;
        }

        #endregion
    }
}
