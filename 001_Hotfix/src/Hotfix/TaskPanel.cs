/*
 * Builds a tab bar of task categories and tracks the selected one. Init clones the template toggle
 * once for each TaskType between None and Max and labels each clone from ConstConfig 16's strs1.
 * Turning a clone on calls RefreshTask for its category. Show selects Day through
 * RefreshTaskSelect. That method refreshes directly when the tab is already on; otherwise it
 * switches the tab on and lets the toggle's own callback do the refresh. The remaining fields bind
 * the detail area and buttons by name in InitData and are released in ClearData.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Data;
using SuperScrollView;
using System.Collections.Generic;
using Hotfix.Config;

namespace Hotfix
{
    public class TaskPanel : Frame,IReferenceCollector
    {
        /// <summary>
        /// None and Max only mark the bounds. Init creates toggles for values 1 to Max-1 (Day,
        /// League, Story), so taskToggleDic has no entry for either bound.
        /// </summary>
        public enum TaskType
        {
            None,
            Day,
            League,
            Story,
            Max,
        }
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            toggle = Rc.Get<GameObject>("toggle");
            txt_liveness = Rc.Get<GameObject>("txt_liveness").GetComponent<Text>();
            boxView = Rc.Get<GameObject>("boxView").GetComponent<LoopListView2>();
            TaskSelect = Rc.Get<GameObject>("TaskSelect").GetComponent<LoopListView2>();
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            txt_finishCondition = Rc.Get<GameObject>("txt_finishCondition").GetComponent<Text>();
            txt_acceptCondition = Rc.Get<GameObject>("txt_acceptCondition").GetComponent<Text>();
            awardContent = Rc.Get<GameObject>("awardContent").transform;
            award_elem = Rc.Get<GameObject>("award_elem");
            btn_accept = Rc.Get<GameObject>("btn_accept").GetComponent<Button>();
            doing = Rc.Get<GameObject>("doing");
            btn_award = Rc.Get<GameObject>("btn_award").GetComponent<Button>();
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
        }
        public void ClearData()
        {
            toggle = null;
            txt_liveness = null;
            boxView = null;
            TaskSelect = null;
            txt_des = null;
            txt_finishCondition = null;
            txt_acceptCondition = null;
            awardContent = null;
            award_elem = null;
            if (btn_accept!=null)
            {
                btn_accept.onClick.RemoveAllListeners();
            }
            btn_accept = null;
            doing = null;
            if (btn_award!=null)
            {
                btn_award.onClick.RemoveAllListeners();
            }
            btn_award = null;
            if (btn_close!=null)
            {
                btn_close.onClick.RemoveAllListeners();
            }
            btn_close = null;
        }
        
        

        /// <summary>
        /// The tab that RefreshTaskSelect switches off when a different one is chosen; Init sets it
        /// to Day.
        /// </summary>
        TaskType curSelectTaskType;

        Dictionary<TaskType, Toggle> taskToggleDic = new Dictionary<TaskType, Toggle>();

        public override void Init()
        {
            base.Init();
            btn_close.onClick.AddListener(Close);
            curSelectTaskType = TaskType.Day;
            // Max is 4, so the loop runs for i = 1, 2 and 3 and reads labels strs1[0] to strs1[2];
            // strs1 needs at least three entries.
            var c = (int)TaskType.Max;
            var consts = ConfigManager.Instance.Get<ConstConfig>(16);
            for (int i = 1; i < c; i++)
            {
                // Declared inside the loop, so each lambda captures its own category.
                var taskType = (TaskType)i;
                // The template is cloned under its own parent. The template stays in the hierarchy
                // and gets no listener.
                var tog = UnityEngine.Object.Instantiate(toggle, toggle.transform.parent).GetComponent<Toggle>();
                taskToggleDic[taskType] = tog;
                // Only the Day clone starts switched on.
                tog.isOn = curSelectTaskType == taskType;
                tog.GetComponentInChildren<Text>().text = consts.strs1[i-1];
                tog.onValueChanged.AddListener((bool val) =>
                {
                    // Only the toggle being switched on refreshes; a toggle switched off fires
                    // with false and is ignored.
                    if (val)
                    {
                        RefreshTask(taskType);
                    }
                });
            }
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);
            RefreshTaskSelect(TaskType.Day);
        }

        /// <summary>
        /// Assigning isOn raises onValueChanged, so turning newTask on reaches RefreshTask through
        /// the listener from Init. If the tab is already on, assigning true raises no change, so
        /// RefreshTask is called directly instead.
        /// </summary>
        void RefreshTaskSelect(TaskType taskType)
        {
            // Both lookups throw for None or Max, and also before Init has filled the dictionary.
            var curTask = taskToggleDic[curSelectTaskType];
            var newTask = taskToggleDic[taskType];
            if (curTask!= newTask)
            {
                if (curTask.isOn)
                {
                    // Switching the old tab off fires its listener with false, which does nothing.
                    curTask.isOn = false;
                }
            }

            if (newTask.isOn)
            {
                RefreshTask(taskType);
            }
            else
            {
                newTask.isOn = true;
            }
        }

        void RefreshTask(TaskType taskType)
        {

        }
        
        







        public GameObject toggle;
        public Text txt_liveness;
        public LoopListView2 boxView;
        public LoopListView2 TaskSelect;
        public Text txt_des;
        public Text txt_finishCondition;
        public Text txt_acceptCondition;
        public Transform awardContent;
        public GameObject award_elem;
        public Button btn_accept;
        public GameObject doing;
        public Button btn_award;
        public Button btn_close;
    }
}
