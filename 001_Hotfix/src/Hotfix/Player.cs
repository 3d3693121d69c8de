/*
 * Holds the local player's client-side state and keeps it in step with the gate server.
 * LoadPlayerInfo fills the base, story and hero records from the server, syncs the game clock and
 * then starts two repeating timers that ask the server for daily and stamina refreshes. Story
 * progress, heroes, met NPCs, effects, tasks and activity records are read and changed in place on
 * those records, and many setters raise an EventDispatcher event so views can update. Most members
 * dereference baseInfo or heroData without a null check, so LoadPlayerInfo must succeed before
 * they are used. OpAttr routes one attribute read or write by config id band to this class or to
 * KnapsackSystem.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Data;
using Hotfix.Config;
using UnityEngine;

namespace Hotfix
{
    /// <summary>
    /// General argument bag passed through OpAttr and its handlers; the attribute setters in Player
    /// read their new value from i1, so callers of a set operation must supply an instance with i1
    /// filled in.
    /// </summary>
    public class FuncParam
    {
        public int RefreshType { get; set; } = 0;
        public string Val { get; set; } = "";
        public long ItemUid { get; set; } = 0;
        public int GoTo { get; set; } = 0;
        public int Type { get; set; } = 0;
        public int Params { get; set; } = 0;
        public long Uid { get; set; } = 0;
        public float f1 { get; set; } = 0;
        public int Page { get; set; } = 1;
        public long i1 { get; set; } = 0;
        public long i2 { get; set; } = 0;
        public bool Bl { get; set; } = false;
        public object o1 { get; set; }

        public FuncParam()
        {
        }

        /// <summary>
        /// Sets only i1, i2 and o1; every other property keeps its initializer, for example Page
        /// stays 1 and RefreshType stays 0.
        /// </summary>
        public FuncParam(long i1, long i2, object o1 = null)
        {
            this.i1 = i1;
            this.i2 = i2;
            this.o1 = o1;
        }

        //阵营id
        public int arrangeId { get; set; }

        //队伍顺序
        public int arrangeSortId { get; set; }

        //副本Id
        public int missionId { get; set; }
    }

    /// <summary>
    /// One instance stands for the local player; BattleHeroChange reads Game.localPlayer rather
    /// than this, so the two are expected to be the same object.
    /// </summary>
    public class Player
    {
        public long id;
        public PlayerBaseInfo_DBComponent baseInfo;
        /// <summary>
        /// Starts as an empty record so story lookups work before login; LoadPlayerInfo replaces it
        /// with the server's copy.
        /// </summary>
        public PlayerStory_DBComponent storyData = new PlayerStory_DBComponent();
        public PlayerView playerView = PlayerView.City;
        public PlayerHero_DBComponent heroData;
        private float decSendWageTime = 0;
        private float sendWageDayOfMonth = 10;
        private long preSendWageTime = 0;
        public List<int> roles = new List<int>();
        public PlayerEffect_DBComponent playerEffect;
        public List<FieldObjInfo_DBComponent> armys = new List<FieldObjInfo_DBComponent>();
        public long troopPower;
        public long heroPower;
        public long playerPower;
        public long armyPower;
        public int otherCanHelp;
        public long preReqHelpTime;

        /// <summary>
        /// Handles of the two repeating refresh timers; null means not registered, which
        /// InitRefreshTime and ClearRefreshTime use to avoid double registration.
        /// </summary>
        private IntervalTask everyDayTask = null;
        private IntervalTask tiliTask = null;

        public bool IsInCity => playerView == PlayerView.City;

        /// <summary>
        /// Reads the stored city id cast down to int; the setter writes the int back unchanged.
        /// </summary>
        public int CityId
        {
            get { return (int) baseInfo.Cityid; }
            set { baseInfo.Cityid = value; }
        }

        /// <summary>
        /// Reads the wage day from ConstConfig entry 14 and picks a random offset in the 0 to 5
        /// range from Helper.RandomVal.
        /// </summary>
        public void Init()
        {
            sendWageDayOfMonth = ConfigManager.Instance.Get<ConstConfig>(14).i1;
            decSendWageTime = Helper.RandomVal(0, 5);
        }

        /// <summary>
        /// Stops the refresh timers so a later InitRefreshTime starts from a clean state.
        /// </summary>
        public void Clear()
        {
            ClearRefreshTime();
        }

        /// <summary>
        /// Safe to call more than once: each timer is created and added only when its handle is
        /// null. The intervals are randomized, 1000 to 1300 for the daily check and 900 to 1100 for
        /// stamina, so the two checks do not fire in lockstep.
        /// </summary>
        public void InitRefreshTime()
        {
            TimeSystem timeSystem = SystemManager.Get<TimeSystem>();
            if (everyDayTask == null)
            {
                everyDayTask = new IntervalTask(Helper.RandomVal(1000, 1300), EveryDayRefresh, TimeTaskPriority.Middle);
                timeSystem.Add(everyDayTask);
            }

            if (tiliTask == null)
            {
                tiliTask = new IntervalTask(Helper.RandomVal(900, 1100), TiLiRefresh, TimeTaskPriority.Middle);
                timeSystem.Add(tiliTask);
            }
        }

        /// <summary>
        /// Removes each timer by its Id and then nulls the handle, which is what lets
        /// InitRefreshTime register a fresh timer again.
        /// </summary>
        public void ClearRefreshTime()
        {
            TimeSystem timeSystem = SystemManager.Get<TimeSystem>();
            if (everyDayTask != null)
            {
                timeSystem.Remove(everyDayTask.Id);
                everyDayTask = null;
            }

            if (tiliTask != null)
            {
                timeSystem.Remove(tiliTask.Id);
                tiliTask = null;
            }
        }

        /// <summary>
        /// Timer callback declared async void, so the timer does not wait for the server call and
        /// any exception is not returned to it. Skips everything until LoadPlayerInfo has set
        /// baseInfo.
        /// </summary>
        public async void EveryDayRefresh()
        {
            if (baseInfo == null)
            {
                return;
            }

            // A request is sent only when DifferDay2 reports a nonzero day difference between the
            // last daily refresh stamp and the current game time.
            if (TimeHelper.DifferDay2(baseInfo.DayRefresh, Game.gameTime) != 0)
            {
                C2G_RefreshRequest req = new C2G_RefreshRequest();
                req.Refresh = RefreshType.EverydayRefresh;
                await ClientNetwork.Instance.Call(req, SessionType.Gate);
            }
        }

        /// <summary>
        /// Timer callback, also async void. Asks the server for a stamina refresh only when stamina
        /// is below 100 and more than the ConstConfig 62 interval has passed since the last stamp.
        /// </summary>
        public async void TiLiRefresh()
        {
            if (baseInfo == null)
            {
                return;
            }

            ConstConfig config = ConfigManager.Instance.Get<ConstConfig>(62);
            // Worked case: with config i1 = 300 and TiliRefresh = 1000, a gameTime of 1300 does
            // not send (300 is not greater than 300) while 1301 does.
            if (baseInfo.Tili < 100 && Game.gameTime - baseInfo.TiliRefresh > config.i1)
            {
                C2G_RefreshRequest req = new C2G_RefreshRequest();
                req.Refresh = RefreshType.TiliRefresh;
                G2C_RefreshResponse rsp = await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_RefreshResponse;
                if (null != rsp && rsp.ErrorCode == 0)
                {
                    // On success only the refresh stamp is updated from the first response
                    // parameter; the stamina value itself is not changed here.
                    baseInfo.TiliRefresh = rsp.Params1[0];
                }
            }
        }

        /// <summary>
        /// Fetches the whole player record from the gate server. Returns false and leaves all
        /// fields untouched on a null or failed response; on success it replaces the base, story
        /// and hero records, syncs the clock and starts the refresh timers.
        /// </summary>
        public async Task<bool> LoadPlayerInfo()
        {
            C2G_GetPlayerInfoRequest playerInfoReq = new C2G_GetPlayerInfoRequest();

            // Captured before the call so the time spent waiting for the reply can be added to the
            // server clock below.
            long nowTime = TimeHelper.ClientNow();
            G2C_GetPlayerInfoResponse rsp = await ClientNetwork.Instance.Call(playerInfoReq, SessionType.Gate) as G2C_GetPlayerInfoResponse;

            if (null == rsp || rsp.ErrorCode != 0)
            {
                // rsp may be null here, so the null-conditional operator yields an empty error
                // code in the log instead of throwing.
                Debug.Log(string.Format("C2G_GetPlayerInfoRequest fail, errorcode {0}.", rsp?.ErrorCode));

                return false;
            }

            baseInfo = rsp.Base;
            id = baseInfo.Playerid;
            storyData = rsp.StoryData;
            heroData = rsp.HeroData;
            // Server time plus the client time that passed during the call: if the server sent
            // 1,000,000 and ClientNow advanced by 120 while waiting, gameTime becomes 1,000,120.
            Game.gameTime = rsp.GameTime + TimeHelper.ClientNow() - nowTime;
            Game.openServerTime = rsp.OpenServerTime;
            Game.preTime = TimeHelper.ClientNow();

            // Timers are started only after baseInfo is set, since both callbacks read it.
            InitRefreshTime();

            return true;
        }

        /// <summary>
        /// Looks up every story configured for this trigger type and fires the first one that can
        /// start. Configs whose trigger array has two entries also require the second entry to
        /// equal param1; all others ignore param1. Returns false when no config is registered for
        /// the trigger or none could start.
        /// </summary>
        public bool TriggerStory(StoryTriggerType trigger, int param1 = 0)
        {
            List<StoryConfig> storyConfigs = null;
            StoryConfigCategory.triggerDic.TryGetValue((int) trigger, out storyConfigs);
            if (storyConfigs == null)
            {
                return false;
            }

            foreach (var sc in storyConfigs)
            {
                if (sc.trigger.Length == 2)
                {
                    if (sc.trigger[1] != param1)
                    {
                        continue;
                    }

                    // Stops at the first story that actually triggers, so later configs in the
                    // list are not tried in the same call.
                    if (TriggerStory(sc))
                    {
                        return true;
                    }
                }
                else if (TriggerStory(sc))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false when preconditions fail or the story is already finished (a record with
        /// node 0). An existing unfinished record reopens the story panel at its saved node; with
        /// no record the server is notified first and the panel opens when it replies. Returns true
        /// in both of those cases, before the server has answered.
        /// </summary>
        private bool TriggerStory(StoryConfig sc)
        {
            if (IsMeetStoryPrecondition(sc))
            {
                var storyinfo = FindStory(sc.Id);
                if (storyinfo != null)
                {
                    if (storyinfo.StoryNodeId == 0)
                    {
                        return false;
                    }

                    // Replaces the trigger config with the config of the node the player stopped
                    // at, keyed by story id and node id, so the panel resumes mid-story.
                    sc = ConfigManager.Instance.Get<StoryConfig>(storyinfo.Storyid, storyinfo.StoryNodeId);
                    UIManager.Instance.Show(FrameType.StoryPanel, new object[] { sc }, null);
                }
                else
                {
                    NotifyServerTriggerStory(sc.Id);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// async void, so TriggerStory returns true without waiting. After ToNextStoryNode records
        /// the first node, the record is looked up again; if the server call failed no record
        /// exists and no panel is shown.
        /// </summary>
        private async void NotifyServerTriggerStory(int storyid)
        {
            await this.ToNextStoryNode(storyid, false);
            var storyinfo = FindStory(storyid);
            if (null == storyinfo)
            {
                return;
            }

            StoryConfig sc = ConfigManager.Instance.Get<StoryConfig>(storyinfo.Storyid, storyinfo.StoryNodeId);
            UIManager.Instance.Show(FrameType.StoryPanel, new object[] { sc }, null);
        }

        /// <summary>
        /// preCondition is a flat list of code/value pairs read two at a time; a null or empty list
        /// always passes. Example: [1, 101, 2, 10] requires story 101 finished and player level at
        /// least 10. Any other code is logged as an error and fails the check.
        /// </summary>
        private bool IsMeetStoryPrecondition(StoryConfig sc)
        {
            if (sc.preCondition == null || sc.preCondition.Length == 0)
            {
                return true;
            }

            for (int i = 0; i < sc.preCondition.Length; ++i)
            {
                switch (sc.preCondition[i])
                {
                    case 1:
                        //完成剧情
                        if (!IsFinishStory(sc.preCondition[i + 1]))
                        {
                            return false;
                        }

                        // Skips the value half of the pair so the loop lands on the next condition
                        // code.
                        i++;
                        break;
                    case 2:
                        //等级达到
                        if (baseInfo.Lv < sc.preCondition[i + 1])
                        {
                            return false;
                        }

                        i++;
                        break;
                    default:
                        Debug.LogError(string.Format("代码没有实现剧情前置条件:{0}", sc.preCondition[i]));
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Linear search of the story records; returns the first record with the id or null when
        /// none exists.
        /// </summary>
        public StoryInfo FindStory(int storyid)
        {
            foreach (var item in storyData.Storys)
            {
                if (item.Storyid == storyid)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// A story counts as finished only when its record exists and its node id is 0; a missing
        /// record means not finished.
        /// </summary>
        private bool IsFinishStory(int storyid)
        {
            foreach (var item in storyData.Storys)
            {
                if (item.Storyid == storyid)
                {
                    return item.StoryNodeId == 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Updates the node of an existing record or appends a new record when the story was never
        /// seen, so each story id keeps at most one record when only this method adds them.
        /// </summary>
        public void FinishStory(int storyId, int storyNodeId)
        {
            foreach (var item in storyData.Storys)
            {
                if (item.Storyid == storyId)
                {
                    item.StoryNodeId = storyNodeId;
                    return;
                }
            }

            StoryInfo newItem = new StoryInfo();
            newItem.Storyid = storyId;
            newItem.StoryNodeId = storyNodeId;

            storyData.Storys.Add(newItem);
        }

        /// <summary>
        /// A single request instance reused by every ToNextStoryNode call; its fields are rewritten
        /// each time before sending.
        /// </summary>
        C2G_FinishStoryRequest toNextStoryNodeReq = new C2G_FinishStoryRequest();

        /// <summary>
        /// Advances a story by one step. With baseInfo set the server decides the next node and
        /// this method only records the reply. Without baseInfo the step is worked out locally from
        /// StoryConfig, where node 0 marks a finished story.
        /// </summary>
        public async Task ToNextStoryNode(int storyId, bool isSkip)
        {
            if (baseInfo != null)
            {
                toNextStoryNodeReq.StoryId = storyId;
                toNextStoryNodeReq.IsSkip = isSkip;
                G2C_FinishStoryResponse rsp = await ClientNetwork.Instance.Call(toNextStoryNodeReq, SessionType.Gate) as G2C_FinishStoryResponse;
                // On a null or failed reply nothing local is changed, so the story stays at its
                // previous node.
                if (null == rsp || rsp.ErrorCode != 0)
                {
                    return;
                }

                // The reply can carry NPC identities met during the story; they are appended to
                // the met list before the node is stored.
                heroData.MeetNpcs.AddRange(rsp.Identitys);
                FinishStory(rsp.StoryId, rsp.StoryNodeId);
            }
            else
            {
                var storyinfo = FindStory(storyId);
                if (storyinfo == null)
                {
                    storyinfo = new StoryInfo();
                    storyinfo.Storyid = storyId;
                    // Local path: a story with no record starts at node 1.
                    storyinfo.StoryNodeId = 1;

                    storyData.Storys.Add(storyinfo);
                }
                else
                {
                    // Node 0 means finished, so further advances are ignored.
                    if (storyinfo.StoryNodeId == 0)
                    {
                        return;
                    }

                    // 下一剧情节点
                    if (isSkip)
                    {
                        // Skip walk starting from the current node's config. A node without the
                        // skip flag becomes the stop point; a skippable node with a trigger event
                        // stops on the node right after it; other skippable nodes are passed over.
                        // Running past the last node marks the story finished with 0.
                        var nextConfig = ConfigManager.Instance.Get<StoryConfig>(storyinfo.Storyid, storyinfo.StoryNodeId);
                        while (true)
                        {
                            if (!nextConfig.skip)
                            {
                                storyinfo.StoryNodeId = nextConfig.Id2;
                                break;
                            }

                            if (nextConfig.triggerEvent != null && nextConfig.triggerEvent.Length > 0)
                            {
                                nextConfig =
                                    ConfigManager.Instance.Get<StoryConfig>(nextConfig.Id, nextConfig.Id2 + 1);
                                if (null == nextConfig)
                                {
                                    storyinfo.StoryNodeId = 0;
                                    break;
                                }

                                // Example: current node 3 skippable with no event, node 4
                                // skippable with an event, node 5 exists; the walk passes 3,
                                // reaches 4 and stops on 5.
                                storyinfo.StoryNodeId = nextConfig.Id2;
                                break;
                            }

                            nextConfig = ConfigManager.Instance.Get<StoryConfig>(nextConfig.Id, nextConfig.Id2 + 1);
                            if (null == nextConfig)
                            {
                                storyinfo.StoryNodeId = 0;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Normal advance: node n moves to n+1 when a config exists for that node,
                        // otherwise the story is marked finished. Example: at node 2 with no
                        // config for node 3, the node becomes 0.
                        var t1 = ConfigManager.Instance.Get<StoryConfig>(storyinfo.Storyid, storyinfo.StoryNodeId + 1);
                        if (t1 == null)
                        {
                            storyinfo.StoryNodeId = 0;
                        }
                        else
                        {
                            storyinfo.StoryNodeId = storyinfo.StoryNodeId + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when the stored guidance id is 0.
        /// </summary>
        public bool TriggerGuidance()
        {
            return baseInfo.GuidanceId == 0;
        }

        /// <summary>
        /// Returns null when hero data is not loaded yet, unlike the other hero lookups, which
        /// assume it is.
        /// </summary>
        public NpcIdentity FindNpcIdentity(int npcid, int index)
        {
            if (null == heroData)
            {
                return null;
            }

            foreach (var item in heroData.MeetNpcs)
            {
                if (item.Cid == npcid && item.Index == index)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Linear search of owned heroes by config id.
        /// </summary>
        public bool IsOwnHero(int cid)
        {
            foreach (var item in heroData.Heros)
            {
                if (item.Cid == cid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares each entry with ==, so the result depends on how NpcIdentity defines equality
        /// for the value passed in.
        /// </summary>
        public bool IsMeetNpc(NpcIdentity identity)
        {
            foreach (var item in heroData.MeetNpcs)
            {
                if (item == identity)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsAttentNpc(int npcid)
        {
            foreach (var item in heroData.AttentNpcs)
            {
                if (item == npcid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares the long argument against each hero's Cid, so it finds a hero by config id, not
        /// by a unique instance id.
        /// </summary>
        public HeroInfo FindHero(long id)
        {
            foreach (var item in heroData.Heros)
            {
                if (item.Cid == id)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Silently does nothing when the NPC with that id and index has not been met.
        /// </summary>
        public void SetMeetNpcFeeling(int npcid, int index, int feeling)
        {
            var npc = FindNpcIdentity(npcid, index);
            if (npc == null)
            {
                return;
            }

            npc.Feeling = feeling;
        }

        public void AddHero(HeroInfo hero)
        {
            heroData.Heros.Add(hero);
        }

        /// <summary>
        /// Removes only the first match and returns at once; continuing the foreach after Remove
        /// would make the list enumerator throw.
        /// </summary>
        public void RemoveMeetNpc(int npcid, int index)
        {
            foreach (var item in heroData.MeetNpcs)
            {
                if (item.Cid == npcid && item.Index == index)
                {
                    heroData.MeetNpcs.Remove(item);
                    return;
                }
            }
        }

        /// <summary>
        /// Adds without checking, so the same NPC id can appear more than once; RemoveAttent drops
        /// only one occurrence.
        /// </summary>
        public void AddAttent(int npcid)
        {
            heroData.AttentNpcs.Add(npcid);
        }

        public void RemoveAttent(int npcid)
        {
            heroData.AttentNpcs.Remove(npcid);
        }

        public void SetHeroExp(HeroInfo hero, int val)
        {
            hero.Exp = val;
        }

        public void SetMeetNpcFeeling(NpcIdentity identity, int val)
        {
            identity.Feeling = val;
        }

        /// <summary>
        /// Each of these base setters writes the field and then queues a PlayerBaseInfoChange
        /// event; a level change also plays sound 3003.
        /// </summary>
        public void SetPlayerLv(int lv)
        {
            baseInfo.Lv = lv;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerBaseInfoChange), true);
            Helper.PlaySound(3003);
        }

        public void SetPlayerExp(int exp)
        {
            baseInfo.Exp = exp;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerBaseInfoChange), true);
        }

        public void SetPlayerTiLi(int tili)
        {
            baseInfo.Tili = tili;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerBaseInfoChange), true);
        }

        public void SetPlayerVip(int vip)
        {
            baseInfo.Vip = vip;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerBaseInfoChange), true);
        }

        /// <summary>
        /// 操作属性
        /// </summary>
        public long OpAttr(long uid, int cid, AttributeType attrType, AttrOp op = AttrOp.GetVal, FuncParam param = null)
        {
            long result = 0;
            if (cid < 10000 && cid > 0)
            {
                // Example: cid 5 is treated as (AttributeType)5 and handled by OpPlayerAttr.
                result = OpPlayerAttr(uid, (AttributeType) cid, op, param);
            }
            else if ((cid < 20000 && cid >= 10000))
            {
                result = SystemManager.Get<KnapsackSystem>().OpItem(cid, attrType, op, param);
            }
            else if ((cid < 30000 && cid >= 20000))
            {
            }
            else if ((cid < 40000 && cid >= 30000))
            {
            }
            else if ((cid < 50000 && cid >= 40000))
            {
            }
            else if ((cid < 60000 && cid >= 50000))
            {
            }
            else if ((cid < 70000 && cid >= 60000))
            {
                result = SystemManager.Get<KnapsackSystem>().OpGoods(cid, attrType, op, param);
            }
            else if ((cid < 80000 && cid >= 70000))
            {
                result = SystemManager.Get<KnapsackSystem>().OpItem(cid, attrType, op, param);
            }
            else if ((cid < 90000 && cid >= 80000))
            {
                result = SystemManager.Get<KnapsackSystem>().OpItem(cid, attrType, op, param);
            }
            else if ((cid < 100000 && cid >= 90000))
            {
            }
            else if (cid < 110000 && cid >= 100000)
            {
            }
            else if (cid < 140000 && cid >= 130000)
            {
                // The skill book, hero and activity shop bands act for their side effects and
                // leave result at 0.
                SystemManager.Get<KnapsackSystem>().OpSkillBook(cid, attrType, op, param);
            }
            else if (cid < 150000 && cid >= 140000)
            {
                OpPlayerHero(cid, attrType, op, param);
            }
            else if (cid < 170000 && cid >= 160000)
            {
                SystemManager.Get<KnapsackSystem>().OpActivityShop(cid, attrType, op, param);
            }
            else if (cid < 240000 && cid >= 230000)
            {
                result = SystemManager.Get<KnapsackSystem>().OpSkillChip(cid, attrType, op, param);
            }
            else if (cid < 250000 && cid >= 240000)
            {
                result = SystemManager.Get<KnapsackSystem>().OpHeroChip(cid, attrType, op, param);
            }

            return result;
        }

        /// <summary>
        /// For GetVal the result carries the value; for SetOp the new value comes from param.i1, so
        /// param must not be null on a set. Attributes without a matching case, or with an op the
        /// case does not handle, return 0. In most cases any op other than SetOp is treated as a
        /// read.
        /// </summary>
        private long OpPlayerAttr(long uid, AttributeType attrType, AttrOp op, FuncParam param)
        {
            long result = 0;
            switch (attrType)
            {
                case AttributeType.GuildFr:
                {
                    if (op == AttrOp.GetVal)
                    {
                        // Guild values are read only when the player belongs to a guild, a guild
                        // id above 0; otherwise they stay 0.
                        if (baseInfo.GuildId > 0)
                        {
                            var guildInfo = SystemManager.Get<GuildSystem>().base_info;
                            result = guildInfo != null ? (long) (guildInfo.CurFr) : 0;
                        }
                    }
                }
                    break;
                case AttributeType.GuildGx:
                {
                    if (op == AttrOp.GetVal)
                    {
                        if (baseInfo.GuildId > 0)
                        {
                            // Looks the player up in the guild member list by id; a player not
                            // found there reads as 0.
                            var member = SystemManager.Get<GuildSystem>().FindMember(this.id);
                            result = member != null ? (long) (member.CurGx) : 0;
                        }
                    }
                }
                    break;
                case AttributeType.GuildHuoYue:
                {
                    if (op == AttrOp.GetVal)
                    {
                        if (baseInfo.GuildId > 0)
                        {
                            var member = SystemManager.Get<GuildSystem>().FindMember(this.id);
                            result = member != null ? (long) (member.CurHy) : 0;
                        }
                    }
                }
                    break;
                case AttributeType.GuildId:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.GuildId = param.i1;
                    }
                }
                    break;
                case AttributeType.LeaveGuildTime:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.LeaveGuildTime = param.i1;
                    }
                }
                    break;
                case AttributeType.PsBuyCount:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.PsBuyCount = (int) param.i1;
                    }
                    else
                    {
                        result = (long) (baseInfo.PsBuyCount);
                    }
                }
                    break;

                case AttributeType.Level:
                {
                    if (op == AttrOp.SetOp)
                    {
                        // Level, experience, stamina and VIP go through their Set methods so the
                        // base info change event is raised, unlike the plain field writes in other
                        // cases.
                        this.SetPlayerLv((int) param.i1);
                    }
                    else
                    {
                        result = (long) (baseInfo.Lv);
                    }
                }
                    break;
                case AttributeType.Exp:
                {
                    if (op == AttrOp.SetOp)
                    {
                        this.SetPlayerExp((int) param.i1);
                    }
                    else
                    {
                        result = (long) (baseInfo.Exp);
                    }
                }
                    break;
                case AttributeType.TiLi:
                {
                    if (op == AttrOp.SetOp)
                    {
                        this.SetPlayerTiLi((int) param.i1);
                    }
                    else
                    {
                        result = (long) (baseInfo.Tili);
                    }
                }
                    break;
                case AttributeType.TiLiRefreshTime:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.TiliRefresh = param.i1;
                    }
                    else
                    {
                        result = baseInfo.TiliRefresh;
                    }
                }
                    break;
                case AttributeType.Vip:
                {
                    if (op == AttrOp.SetOp)
                    {
                        this.SetPlayerVip((int) param.i1);
                    }
                    else
                    {
                        result = (long) (baseInfo.Vip);
                    }
                }
                    break;
                case AttributeType.Gold:
                {
                    if (op == AttrOp.SetOp)
                    {
                        SetGold(param.i1);
                    }
                    else
                    {
                        result = baseInfo.Gold;
                    }
                }
                    break;
                case AttributeType.Diamond:
                {
                    if (op == AttrOp.SetOp)
                    {
                        SetDiamond(param.i1);
                    }
                    else
                    {
                        result = baseInfo.Diamond;
                    }
                }
                    break;
                case AttributeType.BeibaoSize:
                {
                    if (op == AttrOp.SetOp)
                    {
                        SystemManager.Get<KnapsackSystem>().SetBeibaoSize((int) param.i1);
                    }
                }
                    break;
                case AttributeType.DayRefresh:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.DayRefresh = param.i1;
                    }
                    else
                    {
                        result = baseInfo.DayRefresh;
                    }
                }
                    break;
                case AttributeType.HeroFree:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.HeroFree = (int) param.i1;
                    }
                    else
                    {
                        result = (int) (baseInfo.HeroFree);
                    }
                }
                    break;
                case AttributeType.HeroFreeTime:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.HeroFreeTime = param.i1;
                    }
                    else
                    {
                        result = baseInfo.HeroFreeTime;
                    }
                }
                    break;
                case AttributeType.SkillFree:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.SkillFree = (int) param.i1;
                    }
                    else
                    {
                        result = (int) (baseInfo.SkillFree);
                    }
                }
                    break;
                case AttributeType.SkillFreeTime:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.SkillFreeTime = param.i1;
                    }
                    else
                    {
                        result = baseInfo.SkillFreeTime;
                    }
                }
                    break;
                case AttributeType.LevelId:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.CurLevelId = (int) param.i1;
                    }
                    else
                    {
                        result = (int) (baseInfo.CurLevelId);
                    }
                }
                    break;
                case AttributeType.LayerId:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.CurLayerId = (int) param.i1;
                    }
                    else
                    {
                        result = (int) (baseInfo.CurLayerId);
                    }
                }
                    break;
                case AttributeType.IsPass:
                {
                    if (op == AttrOp.SetOp)
                    {
                        // Only an i1 of exactly 1 sets the pass flag; any other value, including
                        // 2, clears it.
                        baseInfo.IsPass = param.i1 == 1 ? true : false;
                    }
                }
                    break;
                case AttributeType.ChipBoxTime:
                    // The six box time and count cases each queue an EveryDayBoxChange event after
                    // a set.
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.ChipBoxTime = param.i1;
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.EveryDayBoxChange), true);
                    }
                    else
                    {
                        result = baseInfo.ChipBoxTime;
                    }

                    break;
                case AttributeType.ChipBoxCount:
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.ChipBoxCount = (int) param.i1;
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.EveryDayBoxChange), true);
                    }
                    else
                    {
                        result = baseInfo.ChipBoxCount;
                    }

                    break;
                case AttributeType.DiamondBoxTime:
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.DiamondBoxTime = param.i1;
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.EveryDayBoxChange), true);
                    }
                    else
                    {
                        result = baseInfo.DiamondBoxTime;
                    }

                    break;
                case AttributeType.DiamondBoxCount:
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.DiamondBoxCount = (int) param.i1;
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.EveryDayBoxChange), true);
                    }
                    else
                    {
                        result = baseInfo.DiamondBoxCount;
                    }

                    break;
                case AttributeType.GoldBoxTime:
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.GoldBoxTime = param.i1;
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.EveryDayBoxChange), true);
                    }
                    else
                    {
                        result = baseInfo.GoldBoxTime;
                    }

                    break;
                case AttributeType.GoldBoxCount:
                {
                    if (op == AttrOp.SetOp)
                    {
                        baseInfo.GoldBoxCount = (int) param.i1;
                        EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.EveryDayBoxChange), true);
                    }
                    else
                    {
                        result = baseInfo.GoldBoxCount;
                    }

                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies a hero change by hero config id: Exp and Level write values from param.i1 and do
        /// nothing when the hero is not owned; Count adds the hero if missing. Other attribute
        /// types are ignored.
        /// </summary>
        private void OpPlayerHero(int cid, AttributeType attrType, AttrOp op, FuncParam param)
        {
            switch (attrType)
            {
                case AttributeType.Exp:
                    SetHeroExp(cid, (int) (param.i1));
                    break;
                case AttributeType.Count:
                    SetHero(cid);
                    break;
                case AttributeType.Level:
                    SetHeroLv(cid, (int) (param.i1));
                    break;
            }
        }

        /// <summary>
        /// Gold raises GoldChange while diamonds raise PlayerAssetChange, so listeners must
        /// subscribe to the matching event.
        /// </summary>
        public void SetGold(long val)
        {
            baseInfo.Gold = val;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.GoldChange), true);
        }

        public void SetDiamond(long val)
        {
            baseInfo.Diamond = val;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.PlayerAssetChange), true);
        }

        /// <summary>
        /// Same search as the long overload but with an int id; calls with an int argument bind
        /// here.
        /// </summary>
        public HeroInfo FindHero(int cid)
        {
            foreach (var item in heroData.Heros)
            {
                if (item.Cid == cid)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds a hero at level 1 only when none with that config id is owned, so repeated calls
        /// never duplicate it; the HeroChange event fires only when one is added.
        /// </summary>
        public void SetHero(int cid)
        {
            var find = FindHero(cid);
            if (find != null)
            {
                return;
            }

            find = new HeroInfo();
            find.Cid = cid;
            find.Lv = 1;

            heroData.Heros.Add(find);
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HeroChange), true);
        }

        public void SetHeroLv(int cid, int val)
        {
            var find = FindHero(cid);
            if (find == null)
            {
                return;
            }

            find.Lv = val;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HeroChange), true);
        }

        /// <summary>
        /// Unlike SetHeroLv this raises no HeroChange event.
        /// </summary>
        public void SetHeroExp(int cid, int val)
        {
            var find = FindHero(cid);
            if (find == null)
            {
                return;
            }

            find.Exp = val;
        }

        /// <summary>
        /// Sends the whole current battle hero list of Game.localPlayer to the server. async void,
        /// so callers continue before the reply. Only when the reply's error code equals 10 is the
        /// local list replaced with the server's hero ids.
        /// </summary>
        public async void BattleHeroChange()
        {
            var req = new C2G_HeroGoToBattleRequest();
            req.HeroIds.AddRange(Game.localPlayer.heroData.BattleHeros);
            G2C_HeroGoToBattleResponse rsp =
                await ClientNetwork.Instance.Call(req, SessionType.Gate) as G2C_HeroGoToBattleResponse;

            if (null != rsp && 10 == rsp.ErrorCode)
            {
                RefreshBattleHero(rsp.HeroIds);
            }
        }

        /// <summary>
        /// Local list is changed and announced first, then the server sync runs in the background;
        /// a reply with code 10 can later overwrite the list and announce again.
        /// </summary>
        public void AddBattleHero(int heroId)
        {
            heroData.BattleHeros.Add(heroId);
            EventDispatcher.Instance.Run(new EventPackage(EventIdType.BattleHeroChange));

            BattleHeroChange();
        }

        public void RemoveBattleHero(int heroId)
        {
            heroData.BattleHeros.Remove(heroId);
            EventDispatcher.Instance.Run(new EventPackage(EventIdType.BattleHeroChange));

            BattleHeroChange();
        }

        /// <summary>
        /// Clears before copying so the result matches the given list exactly, keeping its order
        /// and any duplicates.
        /// </summary>
        public void RefreshBattleHero(IList<int> battleHeros)
        {
            heroData.BattleHeros.Clear();
            heroData.BattleHeros.AddRange(battleHeros);
            EventDispatcher.Instance.Run(new EventPackage(EventIdType.BattleHeroChange));
        }

        public bool IsBattleHero(int heroId)
        {
            return heroData.BattleHeros.Contains(heroId);
        }

        /// <summary>
        /// Resolves a source's effect list from config: building ids from 110000 up to but not
        /// including 119999 read BuildConfig effect1, technology ids from 120000 up to but not
        /// including 129999 read TechnologyConfig num, both keyed by Cid and Param1 as the level.
        /// Any other id gives 0.
        /// </summary>
        private int GetEffect(EffectSource source, int effectType)
        {
            if (source.Cid >= 110000 && source.Cid < 119999)
            {
                var config = ConfigManager.Instance.Get<BuildConfig>(source.Cid, source.Param1);
                return GetEffect(config.effect1, effectType);
            }

            if (source.Cid >= 120000 && source.Cid < 129999)
            {
                var config = ConfigManager.Instance.Get<TechnologyConfig>(source.Cid, source.Param1);
                return GetEffect(config.num, effectType);
            }

            return 0;
        }

        /// <summary>
        /// The array is a flat list of type/value pairs. Returns the value of the first pair whose
        /// type matches, so a later duplicate type is ignored; no match, a null array or an odd
        /// trailing entry gives 0. Example: [3, 50, 7, 20] with type 7 returns 20.
        /// </summary>
        private int GetEffect(int[] effects, int effectType)
        {
            if (effects == null)
            {
                return 0;
            }

            int result = 0;
            for (int i = 1; i < effects.Length; i += 2)
            {
                if (effects[i - 1] == effectType)
                {
                    return effects[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Total of one effect type across all registered sources; 0 when no effect component is
        /// set.
        /// </summary>
        public int GetEffect(EffectType effectType)
        {
            int result = 0;

            if (playerEffect != null)
            {
                var etype = (int) effectType;

                foreach (var item in playerEffect.Effects)
                {
                    result += GetEffect(item, etype);
                }
            }

            return result;
        }
        
        /// <summary>
        /// Same sum limited to sources with the given config id, so several instances of one
        /// building add up.
        /// </summary>
        public int GetEffectByCid(EffectType effectType,int cid)
        {
            int result = 0;

            if (playerEffect != null)
            {
                var etype = (int)effectType;

                foreach (var item in playerEffect.Effects)
                {
                    if (item.Cid == cid)
                    {
                        result += GetEffect(item, etype);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes and disposes only the first source matching both uid and cid. Unlike the getters
        /// it dereferences playerEffect without a null check.
        /// </summary>
        public void RemoveEffect(long uid, int cid)
        {
            EffectSource remove = null;
            for (int i = 0; i < playerEffect.Effects.Count; i++)
            {
                remove = playerEffect.Effects[i];
                if (remove.Uid == uid && remove.Cid == cid)
                {
                    playerEffect.Effects.RemoveAt(i);
                    remove.Dispose();
                    return;
                }
            }
        }

        /// <summary>
        /// Removing first keeps at most one source per uid and cid pair, so an upgraded source
        /// replaces the old one instead of being counted twice.
        /// </summary>
        public void SetEffect(EffectSource source)
        {
            RemoveEffect(source.Uid, source.Cid);
            playerEffect.Effects.Add(source);
        }

        /// <summary>
        /// Replaces the task with the same Uid in place, disposing the old instance and keeping its
        /// list position, or appends a new one; either way a TaskRefresh event is queued.
        /// </summary>
        public void RefreshTask(TaskInfo taskInfo)
        {
            for (int i = 0; i < storyData.Tasks.Count; i++)
            {
                if (storyData.Tasks[i].Uid == taskInfo.Uid)
                {
                    storyData.Tasks[i].Dispose();
                    storyData.Tasks[i] = taskInfo;
                    EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.TaskRefresh), true);
                    return;
                }
            }

            storyData.Tasks.Add(taskInfo);
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.TaskRefresh), true);
        }

        /// <summary>
        /// Disposes the task before removing it; an unknown uid changes nothing and raises no
        /// event.
        /// </summary>
        public void RemoveTask(long uid)
        {
            for (int i = 0; i < storyData.Tasks.Count; i++)
            {
                if (storyData.Tasks[i].Uid == uid)
                {
                    storyData.Tasks[i].Dispose();
                    storyData.Tasks.RemoveAt(i);
                    EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.TaskRefresh), true);
                    return;
                }
            }
        }

        /// <summary>
        /// 得到任务
        /// </summary>
        public void GetTask(TaskType taskType, int state, List<TaskInfo> tasks)
        {
            foreach (var item in storyData.Tasks)
            {
                if (item.taskType == taskType && ((int) item.State & state) > 0)
                {
                    tasks.Add(item);
                }
            }
        }

        public TaskInfo FindTask(long uid)
        {
            foreach (var item in storyData.Tasks)
            {
                if (item.Uid == uid)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 取得刷新次数
        /// </summary>
        /// <param name="taskType">任务类型</param>
        public int GetTaskCountInRefresh(TaskType taskType, int state)
        {
            int count = 0;
            foreach (var item in storyData.Tasks)
            {
                if (item.taskType == taskType && ((int) item.State & state) > 0 && item.IsInTime)
                {
                    if ((item.State == TaskState.TaskEnd))
                    {
                        count = count + item.FinishCount;
                    }
                    else
                    {
                        ++count;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Scans every record with that task id. Any one in progress, or finished and still in
        /// time, blocks acceptance; no records at all means it can be accepted.
        /// </summary>
        public bool IsCanAcceptTask(int taskId)
        {
            foreach (var item in storyData.Tasks)
            {
                if (item.Id == taskId)
                {
                    if (item.State == TaskState.TaskDoing)
                    {
                        return false;
                    }
                    else if (item.IsFinish && item.IsInTime)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the first record with that task id whose state shares a bit with the mask, or
        /// null.
        /// </summary>
        public TaskInfo FindTaskByCid(int taskId, int state)
        {
            foreach (var item in storyData.Tasks)
            {
                if (item.Id == taskId && ((int)item.State & state) > 0)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Activity records are keyed by type; returns the first record of that type or null.
        /// </summary>
        public ActivityRecord FindActivityRecord(ActivityType activityType)
        {
            foreach (var item in storyData.Activitys)
            {
                if (item.AcType == (int) activityType)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the record of the same activity type in place or appends it, then queues
        /// ActivityRecordRefresh carrying the type.
        /// </summary>
        public void RefreshActivityRecord(ActivityRecord activityRecord)
        {
            for (int i = 0; i < storyData.Activitys.Count; i++)
            {
                if (storyData.Activitys[i].AcType == activityRecord.AcType)
                {
                    storyData.Activitys[i] = activityRecord;
                    EventDispatcher.Instance.DelayRun(
                        new EventPackage(EventIdType.ActivityRecordRefresh, activityRecord.AcType), false);
                    return;
                }
            }

            storyData.Activitys.Add(activityRecord);
            EventDispatcher.Instance.DelayRun(
                new EventPackage(EventIdType.ActivityRecordRefresh, activityRecord.AcType), false);
        }

        /// <summary>
        /// 得出手续费
        /// </summary>
        public double GetTax()
        {
            if (baseInfo.Lv >= 5)
            {
                return 0;
            }
            else
            {
                var config = ConfigManager.Instance.Get<ConstConfig>(25);
                if (baseInfo.Lv < 3)
                {
                    return config.i1 * 0.01;
                }
                else
                {
                    return config.i1 * 0.01 * 0.5;
                }
            }
        }
    }
}
