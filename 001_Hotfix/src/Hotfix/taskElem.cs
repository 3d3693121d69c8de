/*
 * A task list row that can be filled from three sources and records which one in type: 1 for a
 * bare task id, 2 for a GuildTask, 3 for a TaskInfo. Each Refresh overload stores an id in index
 * and uses Refresh2 for the name and level icon. Only the TaskInfo form shows the state icon. A
 * click passes the row to ac1, and SetSelect and CancleSelect show or hide the check mark.
 */
using System;
using Data;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Config;

namespace Hotfix
{
    public class taskElem : ItemElem, IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            check = Rc.Get<GameObject>("check");
            sp_lv = Rc.Get<GameObject>("sp_lv").GetComponent<Image>();
            sp_state = Rc.Get<GameObject>("sp_state").GetComponent<Image>();
            txt_name = Rc.Get<GameObject>("txt_name").GetComponent<Text>();
            btn_click = Rc.Get<GameObject>("btn_click").GetComponent<Button>();
        }
        public void ClearData()
        {
            check = null;
            sp_lv = null;
            sp_state = null;
            txt_name = null;
            if (btn_click!=null)
            {
                btn_click.onClick.RemoveAllListeners();
            }
            btn_click = null;
        }
        public GameObject check;
        public Image sp_lv;
        public Image sp_state;
        public Text txt_name;
        public Button btn_click;

        /// <summary>
        /// Read when the click happens, so it can be assigned or replaced after Init.
        /// </summary>
        public Action<ItemElem> ac1;
        public int type;
        public override void Init(GameObject obj, object itemPool, long index = 0)
        {
            base.Init(obj, itemPool, index);
            btn_click.onClick.AddListener(() =>
            {
                ac1?.Invoke(this);
            });
        }

        public void Refresh(int taskId)
        {
            type = 1;
            this.index = taskId;
            Refresh2(taskId);
            // The activeSelf check skips SetActive when the state icon is already hidden.
            if (sp_state.gameObject.activeSelf)
            {
                sp_state.gameObject.SetActive(false);
            }
        }

        public void Refresh(GuildTask task)
        {
            type = 2;
            this.index = task.TaskId;
            Refresh2(task.TaskId);
            if (sp_state.gameObject.activeSelf)
            {
                sp_state.gameObject.SetActive(false);
            }
        }

        public void Refresh(TaskInfo task)
        {
            type = 3;
            // For a TaskInfo, index holds the instance Uid while the config lookup uses Id, so two
            // instances of the same task keep different indexes.
            this.index = task.Uid;
            Refresh2(task.Id);
            sp_state.sprite = Helper.GetTaskStateIcon(task.State);
            if (!sp_state.gameObject.activeSelf)
            {
                sp_state.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Needs a TaskConfig for taskId, since cf.level is read directly.
        /// </summary>
        public void Refresh2(int taskId)
        {
            var cf = Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.TaskConfig>(taskId);
            txt_name.text = Helper.GetTaskName(cf);
            sp_lv.sprite = Helper.GetTaskLvIcon(cf.level);
        }

        /// <summary>
        /// Returning early when already in the wanted state makes repeated calls do nothing
        /// further.
        /// </summary>
        public override void SetSelect()
        {
            if (check.activeSelf==true)
            {
                return;
            }
            check.SetActive(true);
        }

        public override void CancleSelect()
        {
            if (check.activeSelf == false)
            {
                return;
            }
            check.SetActive(false);
        }

    }   
}
