/*
 * Shows the current guild's members: a header for the entry at members[0], a list of officers, and
 * the full member list. It also offers a pop-up menu of the operations the local player's rank
 * allows on the selected member. Show takes the GuildSystem, clears the selection and calls
 * Refresh to rebuild everything. GuildMemberRefresh events rebuild without resetting scroll
 * positions, and DeleteGuild events call Back. The selection lives in selectId, a member id, and
 * selectElem. RefreshFunc rebuilds the menu buttons from GuildLimitConfig for the local player's
 * job whenever the menu is open. Confirmed operations go to the gate session; only leave and
 * delete wait for a reply.
 */
using SuperScrollView;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class GuildMumPanel : Frame, IReferenceCollector
    {
        public ReferenceCollector Rc { get; set; }
        public UnityEngine.UI.Button btn_close;
        public UnityEngine.UI.Button btn_back;
        public UnityEngine.UI.Button btn_func;
        public LoopListView2 commonScrollView;
        public LoopListView2 gyScrollView;
        public UnityEngine.UI.Button btn_limit;
        public UnityEngine.UI.Button btn_add;
        public UnityEngine.UI.Button btn_leave;
        public Transform funcs;
        public UnityEngine.UI.Image sp_hz_icon;
        public UnityEngine.UI.Text txt_hz_name;
        public UnityEngine.UI.Text txt_hz_war;
        public UnityEngine.UI.Text txt_hz_state;

        /// <summary>
        /// Set in Show; Refresh, the list callbacks and every button handler read it, so they rely
        /// on Show having run first.
        /// </summary>
        private GuildSystem guildSystem;

        public void InitData(ReferenceCollector rc)
        {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<UnityEngine.UI.Button>();
            btn_back = Rc.Get<GameObject>("btn_back").GetComponent<UnityEngine.UI.Button>();
            commonScrollView = Rc.Get<GameObject>("commonScrollView").GetComponent<LoopListView2>();
            gyScrollView = Rc.Get<GameObject>("gyScrollView").GetComponent<LoopListView2>();
            btn_limit = Rc.Get<GameObject>("btn_limit").GetComponent<UnityEngine.UI.Button>();
            btn_add = Rc.Get<GameObject>("btn_add").GetComponent<UnityEngine.UI.Button>();
            btn_leave = Rc.Get<GameObject>("btn_leave").GetComponent<UnityEngine.UI.Button>();
            btn_func = Rc.Get<GameObject>("btn_func").GetComponent<UnityEngine.UI.Button>();
            funcs = Rc.Get<GameObject>("funcs").transform;
            sp_hz_icon = Rc.Get<GameObject>("sp_hz_icon").GetComponent<UnityEngine.UI.Image>();
            txt_hz_name = Rc.Get<GameObject>("txt_hz_name").GetComponent<UnityEngine.UI.Text>();
            txt_hz_war = Rc.Get<GameObject>("txt_hz_war").GetComponent<UnityEngine.UI.Text>();
            txt_hz_state = Rc.Get<GameObject>("txt_hz_state").GetComponent<UnityEngine.UI.Text>();
        }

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
            commonScrollView = null;
            gyScrollView = null;
            if (btn_limit != null)
            {
                btn_limit.onClick.RemoveAllListeners();
            }
            btn_limit = null;
            if (btn_add != null)
            {
                btn_add.onClick.RemoveAllListeners();
            }
            btn_add = null;
            if (btn_leave != null)
            {
                btn_leave.onClick.RemoveAllListeners();
            }
            btn_leave = null;
            if (btn_func != null)
            {
                btn_func.onClick.RemoveAllListeners();
            }
            btn_func = null;
            funcs = null;
            sp_hz_icon = null;
            txt_hz_name = null;
            txt_hz_war = null;
            txt_hz_state = null;
        }
        #region Init


        #endregion

        #region Show
        public override void Init()
        {
            base.Init();
            btn_close.onClick.AddListener(Close);
            btn_back.onClick.AddListener(Back);
            // Both lists are filled later by Refresh through SetListItemCount, which replaces the
            // count given here.
            gyScrollView.InitListView(3, OnGetItemByIndex);
            commonScrollView.InitListView(3, OnGetItemByIndex2);
            // The operation menu starts hidden, and RefreshFunc does nothing while it is hidden.
            funcs.gameObject.SetActive(false);

            btn_func.onClick.AddListener(OnclickFunc);
            btn_leave.onClick.AddListener(OnclickLeave);
            btn_limit.onClick.AddListener(OnclickLimit);
            btn_add.onClick.AddListener(OnclickAdd);

            // Registered once in Init, so member updates and guild deletion reach this panel
            // through these handlers.
            AddRegister(EventIdType.GuildMemberRefresh, RefreshEvent);
            AddRegister(EventIdType.DeleteGuild, DeleteEvent);
        }

        public override void Show(object[] arg)
        {
            base.Show(arg);

            selectId = 0;
            selectElem = null;
            guildSystem = SystemManager.Get<GuildSystem>();
            Refresh(true);
            // Refresh has just replaced the cleared selectId with the local player's id, so the
            // member list scrolls to the local player's own row.
            commonScrollView.MovePanelToItemIndex(guildSystem.FindMemberIndex(selectId), 0);
        }

        // 刷新
        private void RefreshEvent(EventPackage package)
        {
            // Passes false so an update from the server keeps both lists at their current scroll
            // positions.
            Refresh(false);
        }

        private void DeleteEvent(EventPackage package)
        {
            // Deletion of the guild leaves this panel through Back rather than Close.
            Back();
        }

        // 功能按钮刷新
        private void Refresh(bool isResetPos)
        {
            // 会长刷新
            Data.GuildMember_DBComponent hz = guildSystem.members[0];
            // Treats members[0] as the leader, so the member list must be non-empty and ordered
            // with the leader first. The leave button is disabled when that leader is the local
            // player.
            txt_hz_name.text = hz.Name;
            txt_hz_war.text = hz.War.ToString();
            txt_hz_state.text = hz.OfflineTime > 0 ? "离线" : "在线";
            sp_hz_icon.sprite = Helper.GetPlayerIcon(hz.Icon);
            // 离开
            if (hz.MemberId == Game.localPlayer.id)
            {
                btn_leave.interactable = false;
            }
            else
            {
                btn_leave.interactable = true;
            }
            // 官员刷新
            gyMembers.Clear();
            // Officers are members whose Job is not Leader and whose numeric job value is above
            // 500; gyMembers is rebuilt from scratch on each call.
            for (int i = 0; i < guildSystem.members.Count; i++)
            {
                if (guildSystem.members[i].Job != Data.GuildJobType.Leader && (int)guildSystem.members[i].Job > 500)
                {
                    gyMembers.Add(guildSystem.members[i]);
                }
            }
            // isResetPos is true when called from Show and false when called from an event.
            gyScrollView.SetListItemCount(gyMembers.Count, isResetPos);
            gyScrollView.RefreshAllShownItem();

            // 重置选中目标
            if(selectId > 0)
            {
                // A selected member who has left the guild is dropped, and the selection falls
                // back to the local player below. This guarantees that RefreshFunc and the member
                // list always see a real id.
                if(guildSystem.FindMember(selectId) == null)
                {
                    selectId = 0;
                }
            }

            if(selectId <= 0)
            {
                selectId = Game.localPlayer.id;
            }

            // Runs before the member list is refreshed; it changes only the operation menu, which
            // the list does not read.
            RefreshFunc();

            // 成员刷新
            commonScrollView.SetListItemCount(guildSystem.members.Count, isResetPos);
            commonScrollView.RefreshAllShownItem();
        }

        #endregion

        #region 高效滚动
        /// <summary>
        /// Supplies officer rows from gyMembers. These rows get no click action and no highlight.
        /// </summary>
        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0 || index >= gyMembers.Count)
            {
                return null;
            }
            var d = gyMembers[index];
            if (d == null)
            {
                return null;
            }
            LoopListViewItem2 ret = listView.NewListViewItem("MemberElem");
            MemberElem elemRow;
            if (ret.UserObjectData == null)
            {
                elemRow = new MemberElem();
                ret.UserObjectData = elemRow;
                elemRow.Init(ret.gameObject, null, 0);
            }
            else
            {
                elemRow = ret.UserObjectData as MemberElem;
            }
            elemRow.Refresh(d);

            return ret;
        }

        /// <summary>
        /// Supplies member rows straight from guildSystem.members. The row whose MemberId equals
        /// selectId is highlighted and stored as selectElem. ac1 is hooked to SelectMember only
        /// when a pooled item first gets its MemberElem2.
        /// </summary>
        private LoopListViewItem2 OnGetItemByIndex2(LoopListView2 listView, int index)
        {
            if (index < 0 || index >= guildSystem.members.Count)
            {
                return null;
            }
            var d = guildSystem.members[index];
            if (d == null)
            {
                return null;
            }
            LoopListViewItem2 ret = listView.NewListViewItem("MemberElem2");
            MemberElem2 elemRow;
            if (ret.UserObjectData == null)
            {
                elemRow = new MemberElem2();
                ret.UserObjectData = elemRow;
                elemRow.Init(ret.gameObject, null, 0);
                elemRow.ac1 = SelectMember;
            }
            else
            {
                elemRow = ret.UserObjectData as MemberElem2;
            }
            if(selectId == d.MemberId)
            {
                elemRow.Refresh(d, true);
                selectElem = elemRow;
            }
            else
            {
                elemRow.Refresh(d, false);
            }

            return ret;
        }
        #endregion

        #region 选择
        /// <summary>
        /// The element's index is stored as selectId and compared with MemberId. The menu is
        /// rebuilt at once, so the available operations follow the newly selected member.
        /// </summary>
        private void SelectMember(ItemElem item)
        {
            if (selectElem != null)
            {
                selectElem.CancleSelect();
            }
            item.SetSelect();
            selectElem = item;
            this.selectId = item.index;
            RefreshFunc();
        }

        // 选中对象
        private long selectId = 0;
        /// <summary>
        /// Used only to clear the previous highlight; it can point at a pooled row that now shows
        /// another member.
        /// </summary>
        private ItemElem selectElem;

        // 高效滚动装载官员对象
        private List<Data.GuildMember_DBComponent> gyMembers = new List<Data.GuildMember_DBComponent>();
        #endregion

        #region 按钮操作
        /// <summary>
        /// Toggles the menu. When opening, the buttons are rebuilt first; if child 0 is still
        /// inactive, no operation was added, so the menu closes again and a hint is shown.
        /// </summary>
        private void OnclickFunc()
        {
            if (funcs.gameObject.activeSelf)
            {
                funcs.gameObject.SetActive(false);
                return;
            }
            else
            {
                funcs.gameObject.SetActive(true);
                RefreshFunc();

                // AddFuncButton always fills from index 0, so an inactive first child means the
                // list of operations is empty.
                if (!funcs.GetChild(0).gameObject.activeSelf)
                {
                    funcs.gameObject.SetActive(false);
                    Helper.ShowHint("无任何可操作项!");
                    return;
                }
            }
        }

        /// <summary>
        /// Buttons are only built while the menu is visible; OnclickFunc rebuilds them when it
        /// opens it.
        /// </summary>
        private void RefreshFunc()
        {
            if (!funcs.gameObject.activeSelf)
            {
                return;
            }

            Data.GuildMember_DBComponent se = guildSystem.FindMember(selectId);

            // Permissions come from the local player's own member record: GuildLimitConfig is
            // looked up by its job's numeric value.
            Data.GuildMember_DBComponent ge = guildSystem.FindMember(Game.localPlayer.id);
            var limit = Config.ConfigManager.Instance.Get<Config.GuildLimitConfig>((int)ge.Job);
            int i = 0;
            if (limit.funcs.Contains((int)Data.GuildOpType.Delete))
            {
                AddFuncButton(i++, Data.GuildOpType.Delete);
            }
            // Delete is offered whenever allowed. Transfer, KickOut and Appoint also need a
            // selected member other than the local player. Buttons are added in that fixed order.
            // Example: a leader with themselves selected gets at most the Delete button at index
            // 0.
            if (limit.funcs.Contains((int)Data.GuildOpType.Transfer) && selectId != Game.localPlayer.id)
            {
                AddFuncButton(i++, Data.GuildOpType.Transfer);
            }
            if (limit.funcs.Contains((int)Data.GuildOpType.KickOut) && selectId != Game.localPlayer.id)
            {
                AddFuncButton(i++, Data.GuildOpType.KickOut);
            }

            if (limit.funcs.Contains((int)Data.GuildOpType.Appoint) && selectId != Game.localPlayer.id)
            {
                AddFuncButton(i++, Data.GuildOpType.Appoint);
            }
            // Hides the buttons left over from a longer earlier list, so counts that shrink
            // display correctly.
            for (; i < funcs.childCount; ++i)
            {
                funcs.GetChild(i).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Reuses the child at index or clones child 0 when the menu is too short. Old listeners
        /// are removed before the new one is added, so each click runs only the operation captured
        /// here.
        /// </summary>
        private void AddFuncButton(int index, Data.GuildOpType op)
        {
            Transform t = null;
            if (index < funcs.childCount)
            {
                t = funcs.GetChild(index);
            }
            else
            {
                t = Transform.Instantiate(funcs.GetChild(0).gameObject, funcs).transform;
            }
            t.gameObject.SetActive(true);
            t.GetComponentInChildren<UnityEngine.UI.Text>().text = Helper.GetGuildOpString(op);

            var bt = t.GetComponent<UnityEngine.UI.Button>();
            bt.onClick.RemoveAllListeners();
            bt.onClick.AddListener(() =>
            {
                ClickOp(op);
            });
        }

        /// <summary>
        /// Each operation first shows a confirmation box and runs its request only when confirmed.
        /// For Appoint, the selected member's isGy flag picks dismissal (RemoveGy) or appointment
        /// (AppointGy).
        /// </summary>
        private void ClickOp(Data.GuildOpType op)
        {
            if (op == Data.GuildOpType.Delete)
            {
                Helper.ShowMessageBox(Helper.GetGuildOpString(op), "你确定解散公会吗?", "解散", DeleteGuild);
                return;
            }
            if (op == Data.GuildOpType.Transfer)
            {
                Helper.ShowMessageBox(Helper.GetGuildOpString(op), "你确定转让会长吗?", "转让", TransferGuildHZ);
                return;
            }
            if (op == Data.GuildOpType.KickOut)
            {
                Helper.ShowMessageBox(Helper.GetGuildOpString(op), "你确定将此人踢出公会吗?", "踢出", KickOut);
                return;
            }
            if (op == Data.GuildOpType.Appoint)
            {
                var se = guildSystem.FindMember(selectId);
                if (se.isGy)
                {
                    Helper.ShowMessageBox(Helper.GetGuildOpString(op), "你确定罢免此人官位吗?", "罢免", RemoveGy);
                    return;
                }
                else
                {
                    Helper.ShowMessageBox(Helper.GetGuildOpString(op), "你确定委任此人官位吗?", "委任", AppointGy);
                    return;
                }

            }


        }

        private void OnclickLeave()
        {
            Helper.ShowMessageBox("离开公会", "确定离开公会吗?", "离开", LeaveGuild);
        }

        /// <summary>
        /// On success the guild data is cleared from GuildSystem before closing. An error code
        /// becomes a hint, and a null reply shows nothing.
        /// </summary>
        private async void LeaveGuild()
        {
            Data.C2S_LeaveGuildRequest req = new Data.C2S_LeaveGuildRequest();
            req.GuildId = Game.localPlayer.baseInfo.GuildId;
            Data.S2C_LeaveGuildResponse resp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as Data.S2C_LeaveGuildResponse;
            if (resp != null && resp.ErrorCode == 0)
            {
                guildSystem.ClearAll();
                Close();
            }
            else if (resp != null)
            {
                Helper.ShowHint(resp.ErrorCode);
            }
        }

        /// <summary>
        /// On success this only closes the panel. An error code becomes a hint.
        /// </summary>
        private async void DeleteGuild()
        {
            Data.C2S_DeleteGuildRequest req = new Data.C2S_DeleteGuildRequest();
            req.GuildId = Game.localPlayer.baseInfo.GuildId;
            Data.S2C_DeleteGuildResponse resp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as Data.S2C_DeleteGuildResponse;
            if (resp != null && resp.ErrorCode == 0)
            {
                Close();
            }
            else if (resp != null)
            {
                Helper.ShowHint(resp.ErrorCode);
            }
        }

        /// <summary>
        /// Uses selectId as it is when confirmed, and sends with Send, so no reply is awaited here.
        /// </summary>
        private void TransferGuildHZ()
        {
            Data.C2S_TransferLeaderMessage req = new Data.C2S_TransferLeaderMessage();
            req.GuildId = Game.localPlayer.baseInfo.GuildId;
            req.ToId = selectId;
            ClientNetwork.Instance.Send(req, SessionType.Gate);
        }

        /// <summary>
        /// Uses selectId as it is when confirmed, and sends with Send, so no reply is awaited here.
        /// </summary>
        private void KickOut()
        {
            Data.C2S_KickOutGuildMessage req = new Data.C2S_KickOutGuildMessage();
            req.GuildId = Game.localPlayer.baseInfo.GuildId;
            req.OutId = selectId;
            ClientNetwork.Instance.Send(req, SessionType.Gate);
        }

        /// <summary>
        /// Always appoints to the Guan5 rank, and checks that rank's current count against
        /// GuildLimitConfig maxCount for Guan5. Example: with count 3 and maxCount 3, a hint is
        /// shown and nothing is sent.
        /// </summary>
        private void AppointGy()
        {
            int count = guildSystem.GetGyCount(Data.GuildJobType.Guan5);
            var limit = Config.ConfigManager.Instance.Get<Config.GuildLimitConfig>((int)Data.GuildJobType.Guan5);
            if (count >= limit.maxCount)
            {
                Helper.ShowHint(string.Format("最多委任{0}数量{1}个!", Helper.GetGuildJobString(Data.GuildJobType.Guan5), limit.maxCount));
                return;
            }
            Data.C2S_AppointGuanYuanMessage req = new Data.C2S_AppointGuanYuanMessage();
            req.GuildId = Game.localPlayer.baseInfo.GuildId;
            req.ToId = selectId;
            req.Job = (int)Data.GuildJobType.Guan5;
            ClientNetwork.Instance.Send(req, SessionType.Gate);
        }

        /// <summary>
        /// Reuses the appointment message with Job set to Initial to take the office away.
        /// </summary>
        private void RemoveGy()
        {
            Data.C2S_AppointGuanYuanMessage req = new Data.C2S_AppointGuanYuanMessage();
            req.GuildId = Game.localPlayer.baseInfo.GuildId;
            req.ToId = selectId;
            req.Job = (int)Data.GuildJobType.Initial;
            ClientNetwork.Instance.Send(req, SessionType.Gate);
        }

        /// <summary>
        /// Opens the read-only permission table built by GuildLimitPanel.
        /// </summary>
        private void OnclickLimit()
        {
            UIManager.Instance.Show(FrameType.GuildLimitPanel);
        }

        private void OnclickAdd()
        {
            Helper.ShowHint("暂未开放!");
        }

        #endregion
    }
}
