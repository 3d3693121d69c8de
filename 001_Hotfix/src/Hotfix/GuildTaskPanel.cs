/*
 * Drives the guild task window, which has two pages sharing one scrolling list: curPage 1 lists
 * the guild's pool of task ids that can be published, and curPage 2 lists the player's own guild
 * tasks followed by published guild tasks the player may still accept. Show reads the local
 * member's job and calls Refresh. The registered event handlers redraw only the parts an event
 * touches. Each page refresh sets total and selectId, then RefreshSelect fills the detail area and
 * picks which action button is visible, while OnGetItemByIndex draws rows from the same lists.
 * Button handlers send gate messages, and a row of boxes is built from paired constants in
 * ConstConfig 81.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using SuperScrollView;
using Data;
using Hotfix.Config;
using System;
using System.Text;

namespace Hotfix
{
    public class GuildTaskPanel : Frame, IReferenceCollector
    {
        public Button btn_close;
        public Button btn_back;
        public Text txt_hy;
        public Button btn_pool;
        public Button btn_guildTask;
        public Text txt_num;
        public Text txt_des;
        public Text txt_des2;
        public Text txt_condition1;
        public Text txt_condition2;
        public Text txt_condition3;
        public Transform awards;
        public Text txt_action;
        public Button btn_accept;
        public Button btn_award;
        public Button btn_send;
        public Transform boxs;
        public LoopListView2 tasklist;
        public GameObject sp_task;
        public GameObject sp_pool;
        public GameObject notask;
        public GameObject task;
        public Button btn_remove;

        /// <summary>
        /// On page 1 and for published tasks this holds a task config id; for the player's own
        /// tasks it holds TaskInfo.Uid. Zero means nothing is selected.
        /// </summary>
        private long selectId;
        /// <summary>
        /// Set by OnGetItemByIndex when a drawn row matches selectId, so SelectTask can remove that
        /// row's highlight later.
        /// </summary>
        private ItemElem selectElem;
        /// <summary>
        /// 0 only until the first RefreshPage, which turns it into 2; 1 is the pool page.
        /// </summary>
        private int curPage;
        private GuildJobType job;
        private GuildSystem guildSystem;
        /// <summary>
        /// Reused buffers that RefreshTaskList clears and refills. OnGetItemByIndex maps row
        /// indexes onto tasks first, then onto sendTasks.
        /// </summary>
        private List<TaskInfo> tasks = new List<TaskInfo>();
        private List<GuildTask> sendTasks = new List<GuildTask>();
        /// <summary>
        /// Row count of the current page; OnGetItemByIndex returns null for indexes outside
        /// 0..total-1.
        /// </summary>
        private int total;
        private StringBuilder stringBuilder = new StringBuilder(30);
        private CommonItemElemManager itemManager;
        private boxElemManager boxManager;

        #region 脚本工具生成的代码
        public ReferenceCollector Rc { get; set; }

        /// <summary>
        /// Each key must match an entry in the collector, or the lookup for that field fails.
        /// </summary>
        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<Button>();
            btn_back = Rc.Get<GameObject>("btn_back").GetComponent<Button>();
            txt_hy = Rc.Get<GameObject>("txt_hy").GetComponent<Text>();
            btn_pool = Rc.Get<GameObject>("btn_pool").GetComponent<Button>();
            btn_guildTask = Rc.Get<GameObject>("btn_guildTask").GetComponent<Button>();
            txt_num = Rc.Get<GameObject>("txt_num").GetComponent<Text>();
            txt_des = Rc.Get<GameObject>("txt_des").GetComponent<Text>();
            txt_des2 = Rc.Get<GameObject>("txt_des2").GetComponent<Text>();
            txt_condition1 = Rc.Get<GameObject>("txt_condition1").GetComponent<Text>();
            txt_condition2 = Rc.Get<GameObject>("txt_condition2").GetComponent<Text>();
            txt_condition3 = Rc.Get<GameObject>("txt_condition3").GetComponent<Text>();
            awards = Rc.Get<GameObject>("awards").transform;
            txt_action = Rc.Get<GameObject>("txt_action").GetComponent<Text>();
            btn_accept = Rc.Get<GameObject>("btn_accept").GetComponent<Button>();
            btn_award = Rc.Get<GameObject>("btn_award").GetComponent<Button>();
            btn_send = Rc.Get<GameObject>("btn_send").GetComponent<Button>();
            boxs = Rc.Get<GameObject>("boxs").transform;
            tasklist = Rc.Get<GameObject>("tasklist").GetComponent<LoopListView2>();
            sp_task = Rc.Get<GameObject>("sp_task");
            sp_pool = Rc.Get<GameObject>("sp_pool");
            notask = Rc.Get<GameObject>("notask");
            task = Rc.Get<GameObject>("task");
            btn_remove = Rc.Get<GameObject>("btn_remove").GetComponent<Button>();
        }

        /// <summary>
        /// Listeners are removed before the references are dropped, so a reused button keeps no
        /// handlers from this panel.
        /// </summary>
        public void ClearData()
        {
            if (btn_close != null)
            {
                btn_close.onClick.RemoveAllListeners();
            }
            btn_close = null;
            if (btn_back != null)
            {
                btn_back.onClick.RemoveAllListeners();
            }
            btn_back = null;
            txt_hy = null;
            if (btn_pool != null)
            {
                btn_pool.onClick.RemoveAllListeners();
            }
            btn_pool = null;
            if (btn_guildTask != null)
            {
                btn_guildTask.onClick.RemoveAllListeners();
            }
            btn_guildTask = null;
            txt_num = null;
            txt_des = null;
            txt_des2 = null;
            txt_condition1 = null;
            txt_condition2 = null;
            txt_condition3 = null;
            awards = null;
            txt_action = null;
            if (btn_accept != null)
            {
                btn_accept.onClick.RemoveAllListeners();
            }
            btn_accept = null;
            if (btn_award != null)
            {
                btn_award.onClick.RemoveAllListeners();
            }
            btn_award = null;
            if (btn_send != null)
            {
                btn_send.onClick.RemoveAllListeners();
            }
            btn_send = null;
            boxs = null;
            tasklist = null;
            sp_task = null;
            sp_pool = null;
            notask = null;
            task = null;
            if (btn_remove != null)
            {
                btn_remove.onClick.RemoveAllListeners();
            }
            btn_remove = null;
        }
        #endregion

        public override void Init()
        {
            base.Init();
            AddRegister(EventIdType.GuildBaseInfoRefresh, RefreshGuildInfoEvent);
            AddRegister(EventIdType.DeleteGuild, RefreshDeleteGuildEvent);
            // Task changes and published-task changes share one handler because both affect the
            // page-2 list and the finished count.
            AddRegister(EventIdType.TaskRefresh, RefreshGuildTaskEvent);
            AddRegister(EventIdType.GuildLocalMemberRefresh, RefreshGuildMemberEvent);
            AddRegister(EventIdType.GuildPoolTaskRefresh, RefreshGuildPoolEvent);
            AddRegister(EventIdType.GuildFaBuTaskRefresh, RefreshGuildTaskEvent);

            itemManager = new CommonItemElemManager(awards, null);
            boxManager = new boxElemManager(boxs, OnclickBox);
            // The row count passed here is replaced by SetListItemCount on the first page refresh.
            tasklist.InitListView(3, OnGetItemByIndex);
            btn_accept.onClick.AddListener(OnclickAccept);
            btn_award.onClick.AddListener(OnclickAward);
            btn_guildTask.onClick.AddListener(OnclickTask);
            btn_pool.onClick.AddListener(OnclickPool);
            btn_send.onClick.AddListener(OnclickSend);
            btn_remove.onClick.AddListener(OnclickRemoveTask);

            btn_close.onClick.AddListener(Close);
            btn_back.onClick.AddListener(Back);
        }

        /// <summary>
        /// Selection and page are reset on every show, so the panel always opens on the default
        /// page with the first entry selected.
        /// </summary>
        public override void Show(object[] arg)
        {
            base.Show(arg);
            selectId = 0;
            selectElem = null;
            curPage = 0;
            guildSystem = SystemManager.Get<GuildSystem>();
            GuildMember_DBComponent pos = guildSystem.FindMember(Game.localPlayer.id);
            job = pos.Job;
            Refresh(true);
        }

        private void RefreshGuildTaskEvent(EventPackage package)
        {
            // The list is rebuilt only while it is visible, but the finished count is always
            // updated because it shows on both pages.
            if (curPage == 2)
            {
                RefreshTaskList(false);
            }
            RefreshFinish();
        }

        private void RefreshGuildPoolEvent(EventPackage package)
        {
            if (curPage == 1)
            {
                RefreshPool(false);
            }
        }

        private void RefreshDeleteGuildEvent(EventPackage package)
        {
            Back();
        }

        private void RefreshGuildInfoEvent(EventPackage package)
        {
            RefreshInfo();
        }

        /// <summary>
        /// The job is compared with the cached value because it decides whether the pool page is
        /// allowed; only a change re-runs RefreshPage, which may force the view back to page 2.
        /// Scroll position is kept.
        /// </summary>
        private void RefreshGuildMemberEvent(EventPackage package)
        {
            GuildMember_DBComponent pos = guildSystem.FindMember(Game.localPlayer.id);
            RefreshMember();

            if (pos.Job != job)
            {
                job = pos.Job;
                RefreshPage(false);
            }
        }

        private void Refresh(bool isResetPos)
        {
            RefreshInfo();
            RefreshMember();
            RefreshPage(isResetPos);
            RefreshFinish();
        }

        private void RefreshMember()
        {
            GuildMember_DBComponent localMember = guildSystem.FindMember(Game.localPlayer.id);
            txt_hy.text = localMember.Hy.ToString();
            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(81);
            boxManager.ResetAll();
            int index = 0;
            // a1 is read as flat pairs. The odd entry is passed as the second argument, its
            // preceding even entry as the third, and OnclickBox uses that even entry as the Hy
            // threshold. The box index is 1-based: i=1 gives box 1, i=3 gives box 2. With an odd
            // count the last entry is ignored.
            for (int i = 1; i < config.a1.Count; i += 2)
            {
                index = 1 + i / 2;
                boxManager.Take().Refresh(index, config.a1[i], config.a1[i - 1], Helper.IsOpenBox(localMember.OpenBox, index));
            }
        }

        /// <summary>
        /// 只刷新任务页
        /// </summary>
        private void RefreshPage(bool isResetPos)
        {
            // Members allowed to send tasks keep their current page, and the first view becomes
            // page 2. Everyone else is always held on page 2.
            if (Helper.IsCanGuildOp(GuildOpType.SendTask, job))
            {
                if (curPage == 0)
                {
                    curPage = 2;
                }
            }
            else
            {
                curPage = 2;
            }
            if (curPage == 1)
            {
                RefreshPool(isResetPos);
            }
            else
            {
                RefreshTaskList(isResetPos);
            }
        }

        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            // Returning null tells the list there is no item at this index.
            if (index < 0 || index >= total)
            {
                return null;
            }
            // Items are pooled by prefab name, and the taskElem stored in UserObjectData lets a
            // reused item skip Init and the click hookup.
            LoopListViewItem2 item = listView.NewListViewItem("taskElem");
            taskElem elem = null;
            if (item.UserObjectData == null)
            {
                elem = new taskElem();
                item.UserObjectData = elem;
                elem.Init(item.gameObject, null);
                elem.ac1 = SelectTask;
            }
            else
            {
                elem = item.UserObjectData as taskElem;
            }
            bool isSelect = false;
            // Every row gets either SetSelect or CancleSelect below, because a pooled item may
            // still show the highlight from its earlier use.
            if (curPage == 1)
            {
                // PoolTasks holds ints, so the id is widened to compare with the long selectId.
                if ((long)guildSystem.detail.PoolTasks[index] == selectId)
                {
                    elem.Refresh(guildSystem.detail.PoolTasks[index]);
                    selectElem = elem;
                    isSelect = true;
                }
                else
                {
                    elem.Refresh(guildSystem.detail.PoolTasks[index]);
                }
            }
            else if (curPage == 2)
            {
                if (index < tasks.Count)
                {
                    if (tasks[index].Uid == selectId)
                    {
                        elem.Refresh(tasks[index]);
                        selectElem = elem;
                        isSelect = true;
                    }
                    else
                    {
                        elem.Refresh(tasks[index]);
                    }
                }
                else
                {
                    // Published tasks follow the own tasks. With 2 own tasks and 3 published ones,
                    // row 3 becomes sendTasks[1].
                    index -= tasks.Count;
                    if (index < sendTasks.Count)
                    {
                        if (sendTasks[index].TaskId == selectId)
                        {
                            elem.Refresh(sendTasks[index]);
                            selectElem = elem;
                            isSelect = true;
                        }
                        else
                        {
                            elem.Refresh(sendTasks[index]);
                        }
                    }
                }

            }
            if (isSelect)
            {
                elem.SetSelect();
            }
            else
            {
                elem.CancleSelect();
            }
            return item;
        }

        private void RefreshInfo()
        {
            txt_action.text = guildSystem.detail.AcPoint.ToString();
        }

        private void RefreshFinish()
        {
            // Shows the count the player returns for guild tasks with argument 12, over the number
            // of published guild tasks. OnclickAccept uses the same count in its limit check.
            int count = Game.localPlayer.GetTaskCountInRefresh(TaskType.Guild, 12);
            txt_num.text = string.Format("{0}/{1}", count, guildSystem.detail.SendTasks.Count);
        }

        private void RefreshPool(bool isResetPos)
        {
            btn_pool.gameObject.SetActive(false);
            btn_guildTask.gameObject.SetActive(true);
            sp_task.gameObject.SetActive(false);
            sp_pool.gameObject.SetActive(true);
            total = guildSystem.detail.PoolTasks.Count;
            // With an empty pool the panel returns early, leaving selectId and the detail texts
            // from before unchanged.
            if (total <= 0)
            {
                task.SetActive(false);
                notask.SetActive(true);
                return;
            }
            task.SetActive(true);
            notask.SetActive(false);
            // Keeps the current selection if it is still in the pool; otherwise it takes the first
            // pool id.
            if (selectId <= 0 || !guildSystem.detail.PoolTasks.Contains((int)selectId))
            {
                selectId = guildSystem.detail.PoolTasks.Count > 0?guildSystem.detail.PoolTasks[0]:0;
            }
            // Details are filled before the list redraws. RefreshAllShownItem then re-runs
            // OnGetItemByIndex for visible rows, which reapplies the highlight to the row matching
            // selectId.
            RefreshSelect(1);
            tasklist.SetListItemCount(total, isResetPos);
            tasklist.RefreshAllShownItem();
        }

        private void RefreshTaskList(bool isResetPos)
        {
            // The pool tab button shows only for members allowed to send tasks.
            btn_pool.gameObject.SetActive(Helper.IsCanGuildOp(GuildOpType.SendTask, job));
            btn_guildTask.gameObject.SetActive(false);
            sp_task.gameObject.SetActive(true);
            sp_pool.gameObject.SetActive(false);
            tasks.Clear();
            sendTasks.Clear();
            Game.localPlayer.GetTask(TaskType.Guild, 6, tasks);
            bool isFind = false;
            int type = 0;
            //先从发布任务中找
            foreach (var v in guildSystem.detail.SendTasks)
            {
                // Only published tasks the player can still accept are listed. The selection check
                // runs here, before the empty-page return below.
                if (Game.localPlayer.IsCanAcceptTask(v.TaskId))
                {
                    sendTasks.Add(v);
                    if (v.TaskId == selectId)
                    {
                        type = 2;
                        isFind = true;
                    }
                }
            }
            // The total covers own tasks and acceptable published tasks. Published tasks are
            // searched first, then own tasks, then the first own task is chosen, and failing that
            // the first published task.
            total = tasks.Count + sendTasks.Count;
            if (total <= 0)
            {
                task.SetActive(false);
                notask.SetActive(true);
                return;
            }
            else
            {
                task.SetActive(true);
                notask.SetActive(false);
            }
            //然后从自己接的任务中找
            if (!isFind)
            {
                foreach (var v in tasks)
                {
                    if (v.Uid == selectId)
                    {
                        isFind = true;
                        type = 3;
                        break;
                    }
                }
            }
            //都没找到则选中第一个
            if (!isFind)
            {
                selectId = 0;
                type = 0;
                if (tasks.Count > 0)
                {
                    selectId = tasks[0].Uid;
                    type = 3;
                }
                else if (sendTasks.Count > 0)
                {
                    selectId = sendTasks[0].TaskId;
                    type = 2;
                }
            }
            RefreshSelect(type);
            tasklist.SetListItemCount(total, isResetPos);
            tasklist.RefreshAllShownItem();
        }

        /// <summary>
        /// Called through the taskElem ac1 callback when a row is clicked. The row's index value
        /// becomes selectId, and the row's type picks the RefreshSelect branch.
        /// </summary>
        private void SelectTask(ItemElem elem)
        {
            if (selectElem != null)
            {
                selectElem.CancleSelect();
            }
            selectElem = elem;
            selectElem.SetSelect();
            selectId = elem.index;
            RefreshSelect(((taskElem)elem).type);
        }

        /// <summary>
        /// 刷新选中项 type 1公会池里任务 2公会任务  3我的任务
        /// </summary>
        /// <param name="type"></param>
        private void RefreshSelect(int type)
        {
            // Does nothing when selectId is 0, so the detail area keeps its previous contents.
            if (selectId > 0)
            {
                int taskId = 0;
                GuildTask gTask = null;
                TaskConfig task = null;
                // Pool task: shows the send cost in brackets, and only the send button is visible.
                if (type == 1)
                {
                    taskId = (int)selectId;
                    task = ConfigManager.Instance.Get<TaskConfig>(taskId);
                    txt_des2.text = "(" + task.sendcost.ToString() + ")";
                    btn_send.gameObject.SetActive(true);
                    btn_accept.gameObject.SetActive(false);
                    btn_award.gameObject.SetActive(false);
                    btn_remove.gameObject.SetActive(false);
                }
                else if (type == 2)
                {
                    taskId = (int)selectId;
                    // Published task: gTask supplies the number of accepts so far, and only the
                    // accept button is visible.
                    gTask = guildSystem.FindSendTask(taskId);
                    task = ConfigManager.Instance.Get<TaskConfig>(taskId);
                    txt_des2.text = "";
                    btn_send.gameObject.SetActive(false);
                    btn_accept.gameObject.SetActive(true);
                    btn_award.gameObject.SetActive(false);
                    btn_remove.gameObject.SetActive(false);
                }
                else if (type == 3)
                {
                    // Own task: selectId is a Uid here, so the config id comes from the TaskInfo.
                    // Award shows only for TaskFinish and remove only for TaskDoing.
                    TaskInfo myTask = Game.localPlayer.FindTask(selectId);
                    taskId = myTask.Id;
                    task = ConfigManager.Instance.Get<TaskConfig>(taskId);
                    stringBuilder.Clear();
                    Helper.GetTaskDes2(myTask, stringBuilder);
                    txt_des2.text = "("+stringBuilder.ToString()+")";
                    btn_send.gameObject.SetActive(false);
                    btn_accept.gameObject.SetActive(false);
                    if (myTask.State == TaskState.TaskFinish)
                    {
                        btn_award.gameObject.SetActive(true);
                    }
                    else
                    {
                        btn_award.gameObject.SetActive(false);
                    }
                    if (myTask.State == TaskState.TaskDoing)
                    {
                        btn_remove.gameObject.SetActive(true);
                    }
                    else
                    {
                        btn_remove.gameObject.SetActive(false);
                    }
                    // Looked up by config id, so the accept count is shown while the task is still
                    // published; otherwise the count shows 0.
                    gTask = guildSystem.FindSendTask(taskId);
                }
                txt_des.text = Helper.GetTaskDes(task);
                // acceptIds and costs are each read as two entries: an item id whose name is
                // shown, then the number printed after the colon.
                txt_condition1.text = string.Format("{0}:{1}", Helper.GetItemName(task.acceptIds[0]), task.acceptIds[1]);
                txt_condition2.text = string.Format("{0}:{1}", Helper.GetItemName(task.costs[0]), task.costs[1]);
                if (gTask == null)
                {
                    txt_condition3.text = string.Format("{0}:0/{1}", Helper.GetStringByKey("acceptcount"), task.acceptCount);
                }
                else
                {
                    txt_condition3.text = string.Format("{0}:{1}/{2}", Helper.GetStringByKey("acceptcount"), gTask.ApCount, task.acceptCount);
                }
                // The loot list is borrowed from a pool and returned after use. It is read as flat
                // pairs, one item element per pair.
                List<int> fixedIds = ListPoolManager.Take<int>();
                Helper.GetFixedLoot(task.lootId, fixedIds);
                itemManager.ResetAll();
                for (int i = 1; i < fixedIds.Count; i += 2)
                {
                    itemManager.Take().Refresh(fixedIds[i - 1], fixedIds[i], false, true);
                }
                ListPoolManager.Back<int>(fixedIds);
            }
        }

        /// <summary>
        /// elem.index is the 1-based box index set by RefreshMember.
        /// </summary>
        private async void OnclickBox(ItemElem elem)
        {
            int index = (int)elem.index;
            GuildMember_DBComponent localMember = guildSystem.FindMember(Game.localPlayer.id);
            if (Helper.IsOpenBox(localMember.OpenBox, index))
            {
                return;
            }
            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(81);
            // Box 2 checks a1[2], the even entry of the second pair.
            if (localMember.Hy < config.a1[(index - 1) * 2])
            {
                return;
            }
            C2S_OpenGuildHyBoxRequest request = new C2S_OpenGuildHyBoxRequest();
            request.GuildId = Game.localPlayer.baseInfo.GuildId;
            request.Index = index;
            S2C_OpenGuildHyBoxResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as S2C_OpenGuildHyBoxResponse;
            // On success the server's OpenBox value is stored locally and the boxes are redrawn,
            // so the row updates without waiting for another member refresh.
            if (response != null && response.ErrorCode == 0)
            {
                UIManager.Instance.Show(FrameType.AwardPanel, new object[1] { response.Awards });
                localMember.OpenBox = response.OpenBox;
                RefreshMember();
            }
        }

        private void OnclickPool()
        {
            curPage = 1;
            // Clearing selectId makes the refresh choose the first entry, and the scroll position
            // is reset.
            selectId = 0;
            RefreshPool(true);
        }

        private void OnclickTask()
        {
            curPage = 2;
            selectId = 0;
            RefreshTaskList(true);
        }

        /// <summary>
        /// selectId is a pool task config id here. The guild's AcPoint is checked against sendcost
        /// before sending; no reply is awaited.
        /// </summary>
        private void OnclickSend()
        {
            TaskConfig config = ConfigManager.Instance.Get<TaskConfig>((int)selectId);
            if (guildSystem.detail.AcPoint < config.sendcost)
            {
                Helper.ShowHint("公会行动力不足!");
                return;
            }
            C2S_SendGuildTaskMessage message = new C2S_SendGuildTaskMessage();
            message.GuildId = guildSystem.base_info.GuildId;
            message.TaskId = (int)selectId;
            ClientNetwork.Instance.Send(message, SessionType.Gate);
        }

        /// <summary>
        /// selectId is the published task's config id.
        /// </summary>
        private async void OnclickAccept()
        {
            TaskConfig task = ConfigManager.Instance.Get<TaskConfig>((int)selectId);
            GuildTask guildTask = guildSystem.FindSendTask(task.Id);
            if (!Helper.IsAcceptTask(task, guildTask.ApCount))
            {
                return;
            }
            // Two limits apply. The count for argument 2 must stay below the ConstConfig 80 value.
            // That count plus the finished count must also stay below the published total: with 5
            // published, 3 finished and 2 accepted, 5 >= 5, so the accept is refused.
            int count = Game.localPlayer.GetTaskCountInRefresh(TaskType.Guild, 2);
            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(80);
            if (count >= config.i1)
            {
                Helper.ShowHint(string.Format("最多同时接受{0}个任务!",config.i1));
                return;
            }
            if (Game.localPlayer.GetTaskCountInRefresh(TaskType.Guild, 12) + count >= guildSystem.detail.SendTasks.Count)
            {
                Helper.ShowHint("当前接受任务数+完成任务数不能超过公会发布任务总数!");
                return;
            }
            C2S_AcceptGuildTaskRequest request = new C2S_AcceptGuildTaskRequest();
            request.TaskId = task.Id;
            request.GuildId = Game.localPlayer.baseInfo.GuildId;
            S2C_AcceptGuildTaskResponse response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as S2C_AcceptGuildTaskResponse;
            // Only errors are handled here; on success the panel changes only when a registered
            // event redraws it.
            if (response != null && response.ErrorCode != 0)
            {
                Helper.ShowHint(response.ErrorCode);
            }
        }

        private void OnclickAward()
        {
            // Valid only for own tasks, where selectId holds the task Uid.
            Helper.GetTaskAward(selectId);
        }

        /// <summary>
        /// Sends the selected task's Uid for cancellation. The remove button is only shown for own
        /// tasks in TaskDoing.
        /// </summary>
        private void OnclickRemoveTask()
        {
            if (selectId <= 0)
            {
                return;
            }
            C2G_CancleTaskMessage message = new C2G_CancleTaskMessage();
            message.Uid = selectId;
            ClientNetwork.Instance.Send(message, SessionType.Gate);
        }
    }
}
