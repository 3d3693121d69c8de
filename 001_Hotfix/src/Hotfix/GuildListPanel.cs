/*
 * Shows the guilds fetched from the server and lets the player pick one and ask to join it. Show
 * clears the selection and empties the list view. It then starts Load, an async request throttled
 * by IsCanLoad, and runs Refresh, which disables the create and join buttons while the player
 * already has a GuildId. The list view pulls rows through OnGetItemByIndex, which highlights the
 * guild whose GuildId equals selectId; clicking a row goes to SelectMember. Dragging until the
 * last row's bottom is inside the viewport calls Load again. Close disposes every cached guild
 * entry.
 */
using SuperScrollView;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix {
    public class GuildListPanel : Frame, IReferenceCollector {
        public ReferenceCollector Rc { get; set; }
        public UnityEngine.UI.Button btn_close;
        public UnityEngine.UI.Button btn_create;
        public UnityEngine.UI.Button btn_join;
        public UnityEngine.UI.Button btn_quickjoin;
        public UnityEngine.UI.InputField input_name;
        public UnityEngine.UI.Button btn_find;
        public LoopListView2 scrollView;

        public void InitData(ReferenceCollector rc) {
            Rc = rc;
            btn_close = Rc.Get<GameObject>("btn_close").GetComponent<UnityEngine.UI.Button>();
            btn_create = Rc.Get<GameObject>("btn_create").GetComponent<UnityEngine.UI.Button>();
            scrollView = Rc.Get<GameObject>("scrollView").GetComponent<LoopListView2>();
            btn_join = Rc.Get<GameObject>("btn_join").GetComponent<UnityEngine.UI.Button>();
            btn_quickjoin = Rc.Get<GameObject>("btn_quickjoin").GetComponent<UnityEngine.UI.Button>();
            input_name = Rc.Get<GameObject>("input_name").GetComponent<UnityEngine.UI.InputField>();
            btn_find = Rc.Get<GameObject>("btn_find").GetComponent<UnityEngine.UI.Button>();
        }


        public void ClearData() {
            if (btn_close != null) {
                btn_close.onClick.RemoveAllListeners();
            }
            btn_close = null;
            if (btn_create != null) {
                btn_create.onClick.RemoveAllListeners();
            }
            btn_create = null;
            scrollView = null;
            if (btn_join != null) {
                btn_join.onClick.RemoveAllListeners();
            }
            btn_join = null;
            if (btn_quickjoin != null) {
                btn_quickjoin.onClick.RemoveAllListeners();
            }
            btn_quickjoin = null;
            if (input_name != null) {
                input_name.onValueChanged.RemoveAllListeners();
            }
            input_name = null;
            if (btn_find != null) {
                btn_find.onClick.RemoveAllListeners();
            }
            btn_find = null;
        }
        #region Init

        /// <summary>
        /// Filled from each list response and disposed entry by entry in Clear, so this panel
        /// treats the entries as its own.
        /// </summary>
        private List<Data.GuildInfo_DBComponent> guilds = new List<Data.GuildInfo_DBComponent>();
        /// <summary>
        /// One request object is reused for every list call; nothing on it is changed here, so each
        /// Load sends the same request.
        /// </summary>
        private Data.C2S_GetGuildListRequest reqList = new Data.C2S_GetGuildListRequest();

        #endregion


        public override void Init() {
            base.Init();
            // The item count given here is replaced by SetListItemCount in Show and Load before
            // any guild is drawn.
            scrollView.InitListView(3, OnGetItemByIndex);
            scrollView.mOnDragingAction = OnDraging;
            btn_close.onClick.AddListener(Close);
            btn_create.onClick.AddListener(OnclickCreateGuild);
            btn_join.onClick.AddListener(OnclickJoinGuild);
            btn_quickjoin.onClick.AddListener(OnclickQuickJoinGuild);
            btn_find.onClick.AddListener(OnclickFind);
        }

        public override void Close() {
            base.Close();
            // Disposes the cached entries after closing, so the next Show starts from an empty
            // list.
            Clear();
        }

        /// <summary>
        /// Disposes each entry before emptying the list, so any row still holding one of them holds
        /// a disposed object until it is refreshed.
        /// </summary>
        public void Clear() {
            foreach (var i in guilds) {
                i.Dispose();
            }
            guilds.Clear();
        }
        public override void Show(object[] arg) {
            base.Show(arg);
            selectId = 0;
            selectElem = null;
            // Shows an empty list at once, because the Load started below finishes only after the
            // server replies.
            scrollView.SetListItemCount(0);
            scrollView.RefreshAllShownItem();

            // Load is async void and is not awaited, so Refresh runs before the guild list
            // arrives.
            Load();
            Refresh();
        }

        private void Refresh() {
            if (Game.localPlayer.baseInfo.GuildId > 0) {
                btn_create.interactable = false;
                btn_join.interactable = false;
                btn_quickjoin.interactable = false;
            } else {
                btn_create.interactable = true;
                btn_join.interactable = true;
                btn_quickjoin.interactable = true;
            }
        }

        // tick
        private long preTime = 0;
        /// <summary>
        /// True only when more than 2000 units of Game.gameTime have passed since the last request.
        /// Example: with preTime 10000, a gameTime of 11500 gives false and 12001 gives true.
        /// Because preTime starts at 0, the first call passes once gameTime exceeds 2000.
        /// </summary>
        public bool IsCanLoad() {
            return Game.gameTime - preTime > 2000;
        }
        private Data.GuildInfo_DBComponent Find(long guildId) {
            foreach (var i in guilds) {
                if (i.GuildId == guildId) {
                    return i;
                }
            }
            return null;
        }
        // 请求加载
        public async void Load() {
            // A throttled call returns silently, so a reopen within 2000 units of the last request
            // leaves the list emptied by Show.
            if (!IsCanLoad()) {
                return;
            }
            // preTime is stamped before the await, so a drag during a pending request is rejected
            // by IsCanLoad instead of sending a second call.
            preTime = Game.gameTime;
            Data.S2C_GetGuildListResponse resP = await ClientNetwork.Instance.Call(reqList, SessionType.Gate) as Data.S2C_GetGuildListResponse;
            // The old entries are disposed only after the reply, and the new ones replace them
            // rather than being appended. A failed or null reply leaves the list empty.
            Clear();
            if (resP != null && resP.ErrorCode == 0) {
                guilds.AddRange(resP.BaseInfos);
            }
            // Keeps a selected id that is still in the new list; otherwise the first guild becomes
            // selected. If the list is empty, selectId keeps its old value.
            Data.GuildInfo_DBComponent da = null;
            if (selectId > 0) {
                da = Find(selectId);
            }
            if (da == null && guilds.Count > 0) {
                selectId = guilds[0].GuildId;
            }

            // Passing false keeps the current scroll position, so a reload triggered by dragging
            // does not jump back to the top.
            scrollView.SetListItemCount(guilds.Count, false);
            scrollView.RefreshAllShownItem();
        }

        #region Scroll

        /// <summary>
        /// Callback the list view uses for each visible index; out-of-range indexes and null
        /// entries give null. A GuildElem is created and stored on a pooled item only once, and ac1
        /// is hooked to SelectMember at that time. Later reuses only call Refresh.
        /// </summary>
        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index) {
            if (index < 0 || index >= guilds.Count) {
                return null;
            }
            var d = guilds[index];
            if (d == null) {
                return null;
            }
            LoopListViewItem2 ret = listView.NewListViewItem("GuildElem");
            GuildElem elemRow;
            if (ret.UserObjectData == null) {
                elemRow = new GuildElem();
                ret.UserObjectData = elemRow;
                elemRow.Init(ret.gameObject, null, 0);
                elemRow.ac1 = SelectMember;
            } else {
                elemRow = ret.UserObjectData as GuildElem;
            }
            // Remembers the highlighted row so the next SelectMember can clear its highlight.
            if(d.GuildId == selectId) {
                elemRow.Refresh(d, true);
                selectElem = elemRow;
            } else {
                elemRow.Refresh(d, false);
            }
            return ret;
        }

        /// <summary>
        /// Reloads when the last guild row is on screen and its left-bottom corner y plus the
        /// viewport size is at least 0. Example: with ViewPortSize 600, y = -550 gives 50 and
        /// loads; y = -700 gives -100 and does not. The throttle is checked first, so continuous
        /// dragging sends at most one request per 2000 units.
        /// </summary>
        private void OnDraging() {
            if(!IsCanLoad()) {
                return;
            }
            if (scrollView.ShownItemCount == 0) {
                return;
            }
            var tItem = scrollView.GetShownItemByItemIndex(guilds.Count - 1);
            if(tItem == null) {
                return;
            }
            float pos = scrollView.GetItemCornerPosInViewPort(tItem, ItemCornerEnum.LeftBottom).y;
            if(pos + scrollView.ViewPortSize >= 0) {
                UnityEngine.Debug.LogError($"触发底部加载: y : {pos} scrollView.ViewPortSize:{scrollView.ViewPortSize}");
                Load();
            }
        }

        #endregion


        #region 选择
        /// <summary>
        /// Moves the highlight from the previous row to the clicked one. The element's index is
        /// stored as selectId, which OnGetItemByIndex compares with GuildId and OnclickJoinGuild
        /// sends as the guild to join.
        /// </summary>
        private void SelectMember(ItemElem item) {
            if (selectElem != null) {
                selectElem.CancleSelect();
            }
            item.SetSelect();
            selectElem = item;
            this.selectId = item.index;
        }

        /// <summary>
        /// 0 means nothing is selected; OnclickJoinGuild refuses any value at or below 0.
        /// </summary>
        private long selectId = 0;
        private ItemElem selectElem;

        #endregion
      
        #region 点击操作

        private void OnclickCreateGuild() {
            UIManager.Instance.Show(FrameType.GuildCreatePanel);
        }

        /// <summary>
        /// Requires a selection and enforces a rejoin cooldown of ConstConfig 71's i1 × 1000
        /// gameTime units since LeaveGuildTime. With i1 = 3600, a leave at 0 blocks joining until
        /// gameTime reaches 3,600,000. On success, GuildSystem is initialised from the reply before
        /// GuildPanel opens and this panel closes. An error code is shown as a hint, and a null
        /// reply shows nothing.
        /// </summary>
        private async void OnclickJoinGuild() {
            if(selectId <= 0) {
                Helper.ShowHint("未选择公会!");
                return;
            }
            Config.ConstConfig constC = Config.ConfigManager.Instance.Get<Config.ConstConfig>(71);
            if(Game.gameTime - Game.localPlayer.baseInfo.LeaveGuildTime < constC.i1 * 1000) {
                Helper.ShowHint(string.Format(Helper.GetStringByKey("guild_join_cd"), Helper.TimeToString(constC.i1)));
                return;
            }
            Data.C2S_JoinGuildRequest req = new Data.C2S_JoinGuildRequest();
            req.GuildId = selectId;
            Data.S2C_JoinGuildResponse resp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as Data.S2C_JoinGuildResponse;
            if (resp != null && resp.ErrorCode == 0) {
                SystemManager.Get<GuildSystem>().Init(resp.BaseInfo, resp.Detail, resp.Members);
                UIManager.Instance.Show(FrameType.GuildPanel);
                Close();
            } else if (resp != null) {
                Helper.ShowHint(resp.ErrorCode);
            }
        }

        private void OnclickQuickJoinGuild() {
            Helper.ShowHint("暂未开放!");
        }

        private void OnclickFind() {
            Helper.ShowHint("暂未开放!");
        }

        #endregion
    }
}
