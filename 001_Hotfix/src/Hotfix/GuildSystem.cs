/*
 * Holds the local player's guild state: base info, the detail object with shops, help requests and
 * tasks, and a member list. Load clears everything, then asks the gate session for the guild's
 * data if the player has a guild, and passes the reply to Init. Init stores that data, recounts
 * open help requests and registers two TimeSystem tasks the first time: one that asks for a guild
 * task refresh and one that refreshes the player's activity time. OpAttr sends attribute updates
 * to helpers that edit the detail object, and most of them return early while detail is null.
 * Changes are announced through EventDispatcher.DelayRun.
 */
using Data;
using Hotfix.Config;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Hotfix
{
    public class GuildSystem : GameSystem
    {
        /// <summary>
        /// Kept ordered by RefreshMember, by jieji and then Gx, both descending.
        /// </summary>
        public List<GuildMember_DBComponent> members = new List<GuildMember_DBComponent>();
        public GuildInfo_DBComponent base_info;
        public GuildDetail_DBComponent detail;
        /// <summary>
        /// The handles are kept so ClearAll can remove both tasks from TimeSystem by Id.
        /// </summary>
        private TimerTask guildTask;
        private IntervalTask onlineTask;
        /// <summary>
        /// Setting the timer fields back to null lets the next Init register fresh tasks, since
        /// Init creates a task only while its field is null.
        /// </summary>
        public void ClearAll()
        {
            using (List<GuildMember_DBComponent>.Enumerator enumerator = this.members.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GuildMember_DBComponent current = enumerator.Current;
                    current.Dispose();
                }
            }
            this.members.Clear();
            if (this.base_info != null)
            {
                this.base_info.Dispose();
                this.base_info = null;
            }
            if (this.detail != null)
            {
                this.detail.Dispose();
                this.detail = null;
            }
            if (this.guildTask != null)
            {
                SystemManager.Get<TimeSystem>().Remove(this.guildTask.Id);
                this.guildTask = null;
            }
            if (this.onlineTask != null)
            {
                SystemManager.Get<TimeSystem>().Remove(this.onlineTask.Id);
                this.onlineTask = null;
            }
        }
        public override async Task<bool> Load()
        {
            // State is cleared first, so a player who left a guild, or a failed request, leaves no
            // data from the previous guild behind.
            this.ClearAll();
            if (Game.localPlayer.baseInfo.GuildId > 0L)
            {
                C2S_GetGuildInfoRequest req = new C2S_GetGuildInfoRequest();
                req.GuildId = Game.localPlayer.baseInfo.GuildId;
                S2C_GetGuildInfoResponse resp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as S2C_GetGuildInfoResponse;
                if (resp == null || resp.ErrorCode != 0)
                {
                    // On a null reply or a nonzero ErrorCode the state stays cleared and false is
                    // returned. A player without a guild gets true with empty state.
                    return false;
                }
                this.Init(resp.BaseInfo, resp.Detail, resp.Members);
            }
            return true;
        }
        /// <summary>
        /// Order matters here: detail must be assigned before RefreshCanHelpNumber, which reads
        /// detail.HuZhus. The timers are created only while their fields are null, so calling Init
        /// again adds no duplicate tasks.
        /// </summary>
        public void Init(GuildInfo_DBComponent info, GuildDetail_DBComponent detial, IList<GuildMember_DBComponent> newMembers)
        {
            this.RefreshBaseInfo(info);
            this.detail = detial;
            this.RefreshMember(newMembers);
            this.RefreshCanHelpNumber();
            if (this.guildTask == null)
            {
                ConstConfig constConfig = ConfigManager.Instance.Get<ConstConfig>(76);
                // The first delay argument comes from entry 76 of ConstConfig, element a1[1].
                this.guildTask = new TimerTask(constConfig.a1[1], 0, 0, new TimeSystem.TimeCallback(this.RefreshGuildTask), TimeTaskPriority.Middle);
                SystemManager.Get<TimeSystem>().Add(this.guildTask);
            }
            if (this.onlineTask == null)
            {
                this.onlineTask = new IntervalTask(3000L, new TimeSystem.TimeCallback(this.RefreshGuildOnline), TimeTaskPriority.Max);
                SystemManager.Get<TimeSystem>().Add(this.onlineTask);
            }
        }
        /// <summary>
        /// result is never changed, so every branch returns 0. The payload arrives as param.o1 cast
        /// to IList&lt;long&gt;, and each attribute type accepts only certain ops.
        /// </summary>
        public long OpAttr(long uid, int cid, AttributeType attrType, AttrOp op, FuncParam param)
        {
            long result = 0L;
            switch (attrType)
            {
                case AttributeType.GuildFtask:
                    {
                        IList<long> list = param.o1 as IList<long>;
                        if (list != null && this.detail != null && op == AttrOp.SetOp)
                        {
                            // cid is used as the task id and the first list element as its accept
                            // count.
                            this.RefreshSendTask(cid, (int)list[0]);
                            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildFaBuTaskRefresh, 0L, 0L, null, null), true);
                        }
                        break;
                    }
                case AttributeType.GuildPtask:
                    if (this.detail != null)
                    {
                        IList<long> list2 = param.o1 as IList<long>;
                        if (list2 != null)
                        {
                            if (op == AttrOp.AddOp)
                            {
                                foreach (long item in list2)
                                {
                                    this.AddPoolTask((int)item);
                                }
                            }
                            else
                            {
                                if (op == AttrOp.DelOp)
                                {
                                    foreach (long item2 in list2)
                                    {
                                        this.DelPoolTask((int)item2);
                                    }
                                }
                            }
                            // Posted whenever the list is present, even for an op other than AddOp
                            // or DelOp.
                            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildPoolTaskRefresh, 0L, 0L, null, null), true);
                        }
                    }
                    break;
                case AttributeType.ClearGuildPtask:
                    this.ClearPoolTask();
                    break;
                case AttributeType.ClearGuildFtask:
                    this.ClearSendTask();
                    break;
                case AttributeType.GuildAction:
                    if (this.detail != null && op == AttrOp.SetOp)
                    {
                        IList<long> list3 = param.o1 as IList<long>;
                        // The first list element becomes the guild's action points.
                        this.detail.AcPoint = (int)list3[0];
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildBaseInfoRefresh, 0L, 0L, null, null), true);
                    }
                    break;
                case AttributeType.GuildHelp:
                    if (this.detail != null)
                    {
                        IList<long> list4 = param.o1 as IList<long>;
                        if (list4 != null && op == AttrOp.DelOp)
                        {
                            // With DelOp, the list holds the Uids of the help requests to remove.
                            this.RemoveHuZhu(list4);
                        }
                    }
                    break;
                case AttributeType.GuildHelpMember:
                    if (this.detail != null)
                    {
                        IList<long> list5 = param.o1 as IList<long>;
                        if (list5 != null && op == AttrOp.AddOp)
                        {
                            // Here uid is the member who helped, and the list holds the help
                            // request Uids.
                            this.AddHuZhuMember(uid, list5);
                        }
                    }
                    break;
                case AttributeType.GuildShopItem:
                    if (this.detail != null)
                    {
                        IList<long> list6 = param.o1 as IList<long>;
                        if (list6 != null && op == AttrOp.SetOp)
                        {
                            // uid is cast to int and used as the shop id, cid as the item id, and
                            // the first list element as the new count.
                            this.SetGuildShopItem((int)uid, cid, (int)list6[0]);
                        }
                    }
                    break;
                default:
                    // Logs that this attribute type has no handler in GuildSystem.
                    Debug.LogError("GuildSystem 未添加属性(" + attrType.ToString() + ")处理!");
                    break;
            }
            return result;
        }
        /// <summary>
        /// Reads detail.Shops directly, so detail must not be null. Returns the first shop with a
        /// matching ShopId, or null.
        /// </summary>
        public GuildStore FindShop(int shopId)
        {
            using (IEnumerator<GuildStore> enumerator = this.detail.Shops.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GuildStore current = enumerator.Current;
                    if (current.ShopId == shopId)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns 0 both when the shop or item is missing and when its count is zero.
        /// </summary>
        public int GetGuildShopItemCount(int shopId, int itemId)
        {
            GuildStore guildStore = this.FindShop(shopId);
            if (guildStore == null)
            {
                return 0;
            }
            GuildStoreItem guildStoreItem = guildStore.Find(itemId);
            if (guildStoreItem != null)
            {
                return guildStoreItem.Count;
            }
            return 0;
        }
        /// <summary>
        /// Creates whatever is missing. For example, SetGuildShopItem(2, 100, 5) with no shop 2
        /// adds shop 2 holding one item with Cid 100 and Count 5, and a second call with count 4
        /// only updates that item.
        /// </summary>
        public void SetGuildShopItem(int shopId, int itemId, int count)
        {
            GuildStore guildStore = this.FindShop(shopId);
            if (guildStore == null)
            {
                guildStore = new GuildStore();
                guildStore.ShopId = shopId;
                this.detail.Shops.Add(guildStore);
            }
            GuildStoreItem guildStoreItem = guildStore.Find(itemId);
            if (guildStoreItem == null)
            {
                guildStoreItem = new GuildStoreItem();
                guildStoreItem.Cid = itemId;
                guildStore.Sell.Add(guildStoreItem);
            }
            guildStoreItem.Count = count;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildShopItemRefresh, 0L, 0L, null, null), true);
        }
        /// <summary>
        /// Called by guildTask. The reply is not read. The pooled request is returned with
        /// ProtocolDispatcher.Back only after the call completes.
        /// </summary>
        public async void RefreshGuildTask()
        {
            if (Game.localPlayer.baseInfo.GuildId > 0L)
            {
                C2G_RefreshRequest req = ProtocolDispatcher.Take<C2G_RefreshRequest>();
                req.Refresh = RefreshType.GuildTaskRefresh;
                await ClientNetwork.Instance.Call(req, SessionType.Gate);
                ProtocolDispatcher.Back(req);
            }
        }
        /// <summary>
        /// Runs on each onlineTask tick but sends a request only when the local member's HyTime is
        /// older than entry 88's i1 times 1000 in gameTime units. With i1 = 60 the threshold is
        /// 60000, so a gap of 59999 sends nothing and 60001 sends. HyTime is updated only on
        /// success, so a failed request is tried again on a later tick.
        /// </summary>
        public async void RefreshGuildOnline()
        {
            if (Game.localPlayer.baseInfo.GuildId > 0L)
            {
                GuildMember_DBComponent dBComponent = this.FindMember(Game.localPlayer.id);
                if (dBComponent != null)
                {
                    ConstConfig cfg = ConfigManager.Instance.Get<ConstConfig>(88);
                    if (Game.gameTime - dBComponent.HyTime > cfg.i1 * 1000L)
                    {
                        C2S_GuildOnlineRefreshRequest req = ProtocolDispatcher.Take<C2S_GuildOnlineRefreshRequest>();
                        req.GuildId = Game.localPlayer.baseInfo.GuildId;
                        S2C_GuildOnlineRefreshResponse resp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as S2C_GuildOnlineRefreshResponse;
                        if (resp != null && resp.ErrorCode == 0)
                        {
                            dBComponent.HyTime = resp.Time;
                        }
                        ProtocolDispatcher.Back(req);
                    }
                }
            }
        }
        public void ClearPoolTask()
        {
            if (this.detail == null)
            {
                return;
            }
            this.detail.PoolTasks.Clear();
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildPoolTaskRefresh, 0L, 0L, null, null), true);
        }
        /// <summary>
        /// Appends without checking for duplicates, then recounts the requests the local player can
        /// still help with.
        /// </summary>
        public void AddHuZhu(IList<GuildHuZhu> huzhus)
        {
            if (this.detail == null)
            {
                return;
            }
            this.detail.HuZhus.AddRange(huzhus);
            this.RefreshCanHelpNumber();
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildHuZhuRefresh, 0L, 0L, null, null), true);
        }
        /// <summary>
        /// Removes only the first request with a matching Uid. It neither checks detail nor
        /// recounts, and the list overload below does both once for the whole batch.
        /// </summary>
        public void RemoveHuZhu(long uid)
        {
            for (int i = 0; i < this.detail.HuZhus.Count; i++)
            {
                GuildHuZhu guildHuZhu = this.detail.HuZhus[i];
                if (guildHuZhu.Uid == uid)
                {
                    this.detail.HuZhus.RemoveAt(i);
                    break;
                }
            }
        }
        public void RemoveHuZhu(IList<long> huzhus)
        {
            if (this.detail == null)
            {
                return;
            }
            using (IEnumerator<long> enumerator = huzhus.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    this.RemoveHuZhu(current);
                }
            }
            this.RefreshCanHelpNumber();
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildHuZhuRefresh, 0L, 0L, null, null), true);
        }
        /// <summary>
        /// Requires detail to be non-null. Returns the first request with a matching Uid, or null.
        /// </summary>
        public GuildHuZhu FindHuZhu(long uid)
        {
            using (IEnumerator<GuildHuZhu> enumerator = this.detail.HuZhus.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GuildHuZhu current = enumerator.Current;
                    if (current.Uid == uid)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uids that match no request are skipped.
        /// </summary>
        public void AddHuZhuMember(long memberId, IList<long> huzhus)
        {
            if (this.detail == null)
            {
                return;
            }
            GuildHuZhu guildHuZhu = null;
            using (IEnumerator<long> enumerator = huzhus.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long current = enumerator.Current;
                    guildHuZhu = this.FindHuZhu(current);
                    if (guildHuZhu != null)
                    {
                        guildHuZhu.Members.Add(memberId);
                    }
                }
            }
            // Only the local player's own entry in Members changes the count computed by
            // RefreshCanHelpNumber, so other members' help needs no recount.
            if (memberId == Game.localPlayer.id)
            {
                this.RefreshCanHelpNumber();
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildHuZhuRefresh, 0L, 0L, null, null), true);
        }
        /// <summary>
        /// Counts the requests that were not made by the local player, have not passed EndTime, and
        /// do not yet list the local player among their helpers. For example, if one request is the
        /// player's own, one has expired and one is open without the player, the count is 1. The
        /// value reflects gameTime at the moment of the call. detail must be non-null.
        /// </summary>
        public void RefreshCanHelpNumber()
        {
            Game.localPlayer.otherCanHelp = 0;
            using (IEnumerator<GuildHuZhu> enumerator = this.detail.HuZhus.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GuildHuZhu current = enumerator.Current;
                    if (current.MemberId != Game.localPlayer.id && current.EndTime >= Game.gameTime && !current.Members.Contains(Game.localPlayer.id))
                    {
                        Game.localPlayer.otherCanHelp++;
                    }
                }
            }
        }
        /// <summary>
        /// Ignores an id already in the pool, so each task id appears there once.
        /// </summary>
        public void AddPoolTask(int taskId)
        {
            if (this.detail.PoolTasks.Contains(taskId))
            {
                return;
            }
            this.detail.PoolTasks.Add(taskId);
        }
        public void DelPoolTask(int taskId)
        {
            this.detail.PoolTasks.Remove(taskId);
        }
        public GuildTask FindSendTask(int taskId)
        {
            using (IEnumerator<GuildTask> enumerator = this.detail.SendTasks.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GuildTask current = enumerator.Current;
                    if (current.TaskId == taskId)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Find-or-create by task id, then the accept count is overwritten. No event is raised
        /// here, and OpAttr posts GuildFaBuTaskRefresh after calling it.
        /// </summary>
        public void RefreshSendTask(int taskId, int acceptCount)
        {
            if (this.detail == null)
            {
                return;
            }
            GuildTask guildTask = this.FindSendTask(taskId);
            if (guildTask == null)
            {
                guildTask = new GuildTask();
                this.detail.SendTasks.Add(guildTask);
            }
            guildTask.TaskId = taskId;
            guildTask.ApCount = acceptCount;
        }
        public void ClearSendTask()
        {
            if (this.detail == null)
            {
                return;
            }
            this.detail.SendTasks.Clear();
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildFaBuTaskRefresh, 0L, 0L, null, null), true);
        }
        /// <summary>
        /// Disposes the member before removing it, and stops after the first match.
        /// </summary>
        public void RemoveMember(long memberId)
        {
            for (int i = 0; i < this.members.Count; i++)
            {
                GuildMember_DBComponent guildMember_DBComponent = this.members[i];
                if (guildMember_DBComponent.MemberId == memberId)
                {
                    this.members[i].Dispose();
                    this.members.RemoveAt(i);
                    break;
                }
            }
        }
        public GuildMember_DBComponent FindMember(long memberId)
        {
            for (int i = 0; i < this.members.Count; i++)
            {
                GuildMember_DBComponent guildMember_DBComponent = this.members[i];
                if (guildMember_DBComponent.MemberId == memberId)
                {
                    return this.members[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Returns -1 when no member has that id.
        /// </summary>
        public int FindMemberIndex(long memberId)
        {
            for (int i = 0; i < this.members.Count; i++)
            {
                GuildMember_DBComponent guildMember_DBComponent = this.members[i];
                if (guildMember_DBComponent.MemberId == memberId)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Counts members whose Job equals the given job. It is 0 for an empty list.
        /// </summary>
        public int GetGyCount(GuildJobType job)
        {
            int num = 0;
            for (int i = 0; i < this.members.Count; i++)
            {
                if (this.members[i].Job == job)
                {
                    num++;
                }
            }
            return num;
        }
        /// <summary>
        /// Any previous info is disposed before the new one is stored, so this object takes
        /// ownership of info.
        /// </summary>
        public void RefreshBaseInfo(GuildInfo_DBComponent info)
        {
            if (this.base_info != null)
            {
                this.base_info.Dispose();
            }
            this.base_info = info;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildBaseInfoRefresh, 0L, 0L, null, null), true);
        }
        /// <summary>
        /// A null or empty list returns at once and raises no events.
        /// </summary>
        public void RefreshMember(IList<GuildMember_DBComponent> newMembers)
        {
            if (newMembers == null || newMembers.Count <= 0)
            {
                return;
            }
            using (IEnumerator<GuildMember_DBComponent> enumerator = newMembers.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GuildMember_DBComponent current = enumerator.Current;
                    // Existing entries for the incoming ids are removed and disposed first, so a
                    // refreshed member is not listed twice.
                    this.RemoveMember(current.MemberId);
                }
            }
            GuildMember_DBComponent guildMember_DBComponent = null;
            int num = 0;
            bool flag = false;
            int i = 0;
            while (i < newMembers.Count)
            {
                guildMember_DBComponent = newMembers[i];
                guildMember_DBComponent.Init();
                num = 0;
                while (num < this.members.Count)
                {
                    // Steps past members who rank at least as high: a higher jieji, or an equal
                    // jieji with a Gx no lower. The new member is inserted before the first one
                    // ranking lower, and ties go after the existing members. For example, for
                    // [(3,50),(2,80),(2,10)] as (jieji,Gx), the new member (2,40) passes indexes 0
                    // and 1 and is inserted at 2.
                    if (this.members[num].jieji >= guildMember_DBComponent.jieji && (this.members[num].jieji != guildMember_DBComponent.jieji || this.members[num].Gx >= guildMember_DBComponent.Gx))
                    {
                        num++;
                        continue;
                    }

                    this.members.Insert(num, guildMember_DBComponent);
                    break;
                }
                // After an insert, Count has grown past num, so only a scan that reached the end
                // appends here.
                if (num >= this.members.Count)
                {
                    this.members.Add(guildMember_DBComponent);
                }
                if (guildMember_DBComponent.MemberId == Game.localPlayer.id)
                {
                    flag = true;
                }
                i++;
            }
            // GuildLocalMemberRefresh is posted only when the local player's own record was in the
            // batch, while GuildMemberRefresh is posted for every non-empty batch.
            if (flag)
            {
                EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildLocalMemberRefresh, 0L, 0L, null, null), true);
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GuildMemberRefresh, 0L, 0L, null, null), true);
        }
        /// <summary>
        /// Reads the member capacity for the guild's level from GuildLvConfig, so base_info must be
        /// non-null.
        /// </summary>
        public int GetTotalCount()
        {
            return ConfigManager.Instance.Get<GuildLvConfig>(this.base_info.Lv).memberCount;
        }
    }
}
