/*
 * Runs one configured battle skill for a Character, from loading its config to ending its effects.
 * Init builds this skill's data, any child skills and a list of timed events sorted by time. A
 * Start overload records the target, position and direction, starts the cooldown and applies the
 * start-phase buffs. An instant skill then fires every event in the same call; otherwise Update
 * moves a time counter forward each frame and fires each event once its TriggerTime is reached.
 * Events drive attacks, projectiles, dashes, sounds, effects and traps, and the events share
 * curEvent, skillTarget, skillPos and skillDir. SkillEnd stops the sounds and effects the cast
 * recorded and removes the buffs marked for removal when the skill ends.
 */
using System;
using System.Collections.Generic;
using ET;
using UnityEngine;

namespace Hotfix.Battle
{
    /// <summary>
    /// Most members read data.cf, so Init must run before anything else is used. Dispose resets the
    /// fields to their defaults.
    /// </summary>
    public class Skill : Disposer
    {
        /// <summary>
        /// 优先级
        /// </summary>
        public int priority;

        /// <summary>
        /// 技能索引 ，同一技能从1开始
        /// </summary>
        public int skillIndex;

        /// <summary>
        /// 技能释放组
        /// </summary>
        public int group;

        /// <summary>
        /// true 技能激活 ,通过被动技能触发(打开锁)
        /// </summary>
        public bool isActivating;

        /// <summary>
        /// 冷却时间  ms
        /// </summary>
        public long cd;

        /// <summary>
        /// 释放者
        /// </summary>
        public Character owner;

        /// <summary>
        /// 已过去时间
        /// </summary>
        public long passTime;

        /// <summary>
        /// 技能事件通过时间
        /// </summary>
        public long eventTime;

        /// <summary>
        /// 技能持续时间
        /// </summary>
        public long continuousTime;

        /// <summary>
        /// 技能是否正在执行
        /// </summary>
        public bool isExecuting;

        /// <summary>
        /// 当前事件索引
        /// </summary>
        public int eventIndex;

        /// <summary>
        /// 技能释放位置
        /// </summary>
        public Vector3 skillPos;

        /// <summary>
        /// 技能释放方向
        /// </summary>
        public Vector3 skillDir;

        /// <summary>
        /// 技能选择的目标
        /// </summary>
        public Character skillTarget;

        /// <summary>
        /// Filled by LoadSkillEvent in ascending TriggerTime order. It stays null when the config
        /// has no TriggerEventID, and then no event ever fires.
        /// </summary>
        public List<global::Hotfix.Config.SkillEventConfig> skillEvents;
        /// <summary>
        /// Cursor at eventIndex within skillEvents. It is null once every event has been consumed,
        /// and that null is what stops the event loops in Start and UpdateExecute.
        /// </summary>
        public global::Hotfix.Config.SkillEventConfig curEvent;

        /// <summary>
        /// 技能实际数据 包含特殊技能
        /// </summary>
        public SkillData data;

        /// <summary>
        /// 技能触发者
        /// </summary>
        public Entity tirggerEntity;

        /// <summary>
        /// 子技能列表
        /// </summary>
        public List<Skill> childs = new List<Skill>();

        /// <summary>
        /// 当前技能触发的声音
        /// </summary>
        public List<int> sounds = new List<int>();

        /// <summary>
        /// 当前技能使用的特效
        /// </summary>
        public List<long> fxs = new List<long>();

        /// <summary>
        /// 连续触发次数
        /// </summary>
        private int continuousCount;

        /// <summary>
        /// 使用次数
        /// </summary>
        public int useCount;

        /// <summary>
        /// 技能使用结束后，需要移除的buff
        /// </summary>
        private Dictionary<long, Character> endRemoveBuffs = new Dictionary<long, Character>();

        /// <summary>
        /// Forwards the config Id, so it needs data from Init.
        /// </summary>
        public int skillId
        {
            get { return data.cf.Id; }
        }

        public int childIndex
        {
            get { return data.cf.Id2; }
        }

        /// <summary>
        /// Attack range used by IsInHitRange and by the Dir teleport in HandleDashEvent.
        /// </summary>
        public int useDis
        {
            get
            {
                // Only normal attacks (PuGong) with a positive range attribute are widened. Every
                // other skill uses the configured distance as it is.
                if (data.cf.skillType == (int) SkillType.PuGong)
                {
                    if (owner.curAttrs[(int) AttrType.range] > 0)
                    {
                        // Works out to useDis * (1 + range * percentShrink), cut to an int. For
                        // example, useDis 300 with range * percentShrink of 0.5 gives 300 * 0.5 +
                        // 300 = 450.
                        return (int) (owner.curAttrs[(int) AttrType.range] * Helper.percentShrink * data.cf.useDis +
                                      data.cf.useDis);
                    }
                }

                return data.cf.useDis;
            }
        }

        public UseType useType
        {
            get { return (UseType) data.cf.useType; }
        }

        public AtkType atkType
        {
            get { return (AtkType) data.cf.atkType; }
        }

        public SkillType skillType
        {
            get { return (SkillType) data.cf.skillType; }
        }

        /// <summary>
        /// 是否是循环技能
        /// </summary>
        public bool isLoop
        {
            // Both an animation action and a continuous setting are needed. isContinuous checks
            // only the second of these.
            get { return data.cf.action != null && data.cf.continuous != null; }
        }

        /// <summary>
        /// 目标死亡时是否结束技能
        /// </summary>
        public bool isTargetDieEnd
        {
            // endType is read as bit flags. Bit value 1 ends the skill when its target dies
            // (checked in UpdateExecute). Bit value 2 makes the skill look for a new target
            // (UpdateExecute, ResetTarget, HandleAttackEvent). endType 3 turns on both.
            get { return data.cf.endType > 0 && (data.cf.endType & 1) > 0; }
        }

        /// <summary>
        /// 是否是父技能
        /// </summary>
        public bool IsParent
        {
            // A parent has Id2 equal to 1. FindChild matches children on the same Id2 field.
            get { return data.cf.Id2 == 1; }
        }

        public bool isMoveCast
        {
            get { return data.cf.isMoveCast; }
        }
        
        /// <summary>
        /// 是否是连续技能
        /// </summary>
        public bool isContinuous
        {
            get { return data.cf.continuous != null; }
        }

        public override void Dispose()
        {
            // A second Dispose call returns here, so the children and data are not disposed twice.
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();
            // Children are disposed here, but the childs list itself is kept.
            foreach (Skill skill in childs)
            {
                skill.Dispose();
            }

            isActivating = false;
            cd = 0;
            priority = 0;
            skillIndex = 0;
            group = 0;
            owner = null;
            passTime = 0;
            eventTime = 0;
            continuousTime = 0;
            isExecuting = false;
            eventIndex = 0;
            skillTarget = null;
            // skillEvents is null when the config had no event table, so it is checked before
            // Clear.
            if (skillEvents != null)
            {
                skillEvents.Clear();
            }

            curEvent = null;
            // Called with no null check, so Dispose expects Init to have created data.
            data.Dispose();
            sounds.Clear();
            fxs.Clear();
            tirggerEntity = null;
            useCount = 0;
            continuousCount = 0;
        }

        /// <summary>
        /// 释放技能
        /// </summary>
        /// <param name="skill">技能ID</param>
        /// <param name="lv">技能等级</param>
        /// <param name="character">持有这</param>
        /// <param name="skillIndex">技能索引</param>
        /// <param name="priority">优先级</param>
        public void Init(int skill, int lv, Character character, int skillIndex, int priority, int group)
        {
            // Loads every config row for this skill id. A row with key 1 or less becomes this
            // skill's own data. Every other row becomes a child skill that can be found later by
            // FindChild.
            Dictionary<int, global::Hotfix.Config.SkillConfig> d =
                global::Hotfix.Config.ConfigManager.Instance.GetDic<global::Hotfix.Config.SkillConfig>(skill);

            this.skillIndex = skillIndex;
            this.priority = priority;
            this.group = group;
            // owner is set before the loop because CreateChildSkill copies it into each child.
            owner = character;
            useCount = 0;

            foreach (var pair in d)
            {
                // If the table holds more than one key of 1 or less, each one runs Init again, and
                // the last row enumerated supplies data.
                if (pair.Key <= 1)
                {
                    Init(pair.Value, lv);
                }
                else
                {
                    CreateChildSkill(pair.Value, lv);
                }
            }
        }

        /// <summary>
        /// Child skills get the owner and their own data and events. Their index, priority and
        /// group stay 0, and they run only when TriggerChildSkill starts them.
        /// </summary>
        private void CreateChildSkill(global::Hotfix.Config.SkillConfig cf, int lv)
        {
            Skill skill = new Skill();
            skill.owner = owner;
            skill.Init(cf, lv);
            childs.Add(skill);
        }

        /// <summary>
        /// 释放技能，内部方法
        /// </summary>
        public void Init(global::Hotfix.Config.SkillConfig cf, int lv)
        {
            // Each call creates a new SkillData, so calling Init again replaces the level data and
            // reloads the events.
            data = new SkillData();
            data.Init(cf, lv);

            LoadSkillEvent();
        }

        /// <summary>
        /// 加载技能动画事件
        /// </summary>
        public void LoadSkillEvent()
        {
            // A TriggerEventID of 0 means the skill has no timed events. An Instant skill like
            // this ends as soon as it starts.
            if (data.cf.TriggerEventID == 0)
            {
                return;
            }

            Dictionary<int, global::Hotfix.Config.SkillEventConfig> d =
                global::Hotfix.Config.ConfigManager.Instance.GetDic<global::Hotfix.Config.SkillEventConfig>(data
                    .cf.TriggerEventID);
            if (d == null)
            {
                Debug.LogError(string.Format("{0} not found in AnimationEvents", data.cf.TriggerEventID));
                return;
            }

            // A new list is built on every load, so events from an earlier load are not kept.
            skillEvents = new List<global::Hotfix.Config.SkillEventConfig>();
            foreach (global::Hotfix.Config.SkillEventConfig cf in d.Values)
            {
                // Insertion sort: each event goes in front of the first one with a strictly larger
                // time. Events with equal times therefore stay in the order they were enumerated.
                // For example, times 200, 100, 200 end up as 100, 200, 200.
                int index = 0;
                for (; index < skillEvents.Count; index++)
                {
                    if (skillEvents[index].TriggerTime > cf.TriggerTime)
                    {
                        break;
                    }
                }

                skillEvents.Insert(index, cf);
            }
        }

        /// <summary>
        /// 刷新技能等级
        /// </summary>
        /// <param name="lv"></param>
        public void RefreshSkillLv(int lv)
        {
            foreach (var skillBuff in data.buffDatas)
            {
            }

            data.Refresh(lv);

            foreach (var skillBuff in data.buffDatas)
            {
            }
        }

        /// <summary>
        ///  开始执行
        /// </summary>
        /// <param name="target"></param>
        public void Start(Character target, Entity tirggerEntity)
        {
            // For Pos and Dir skills, the target's current position is copied. When the target is
            // the trigger entity itself, the trigger's forward vector is used, because target
            // minus trigger would be the zero vector. Target skills keep whatever skillPos and
            // skillDir they already had.
            skillTarget = target;
            this.tirggerEntity = tirggerEntity;
            if (data.cf.useType == (int) UseType.Pos || data.cf.useType == (int) UseType.Dir)
            {
                skillPos = target.Position;
                skillDir = target == tirggerEntity ? tirggerEntity.Forward : target.Position - tirggerEntity.Position;
            }

            Start();
        }

        public void Start(Vector3 targetPos, Entity tirggerEntity)
        {
            // The direction is left unnormalized, and it is zero when targetPos equals the trigger
            // entity's position.
            skillPos = targetPos;
            skillTarget = null;
            this.tirggerEntity = tirggerEntity;
            skillDir = targetPos - tirggerEntity.Position;
            Start();
        }

        /// <summary>
        /// 根据index 寻找一个子技能
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Skill FindChild(int index)
        {
            // Linear search that returns the first child whose Id2 equals index. It returns null
            // when there is no match.
            if (childs == null)
            {
                return null;
            }

            foreach (Skill skill in childs)
            {
                if (skill.data.cf.Id2 == index)
                {
                    return skill;
                }
            }

            return null;
        }

        public void TriggerChildSkill(int index, Character target, Entity tirggerEntity)
        {
            // An index with no matching child does nothing at all.
            Skill childSkill = FindChild(index);
            if (childSkill != null)
            {
                // Only Target-type children are checked against the target rules and IsCanUse
                // (cooldown, use limit and trigger chance) before they start. Other types start
                // without those checks.
                if (childSkill.data.cf.useType == (int) UseType.Target)
                {
                    if (childSkill.TargetFitSkill(target) != TriggerSkillResult.Success)
                    {
                        return;
                    }
                    
                    if (childSkill.IsCanUse() != TriggerSkillResult.Success)
                    {
                        return;
                    }

                    // Children that select their own camp are always cast on the owner, whatever
                    // target was passed in.
                    if (childSkill.data.cf.SelectCamp == (int) SelectCampType.Self)
                    {
                        childSkill.Start(owner, tirggerEntity);
                        return;
                    }

                    if (target != null)
                    {
                        childSkill.Start(target, tirggerEntity);
                    }
                    else
                    {
                        Debug.LogError(string.Format("TriggerChildSkill {0} {1} fail!", childSkill.data.cf.Id,
                            childSkill.data.cf.Id2));
                    }
                }
                else
                {
                    if (target != null)
                    {
                        childSkill.Start(target, tirggerEntity);
                        return;
                    }

                    // With no target, Pos and Dir children aim from the trigger entity's position
                    // along its forward vector.
                    if (childSkill.useType == UseType.Pos || childSkill.useType == UseType.Dir)
                    {
                        childSkill.skillPos = tirggerEntity.Position;
                        childSkill.skillTarget = null;
                        childSkill.tirggerEntity = tirggerEntity;
                        childSkill.skillDir = tirggerEntity.Forward;
                        childSkill.Start();
                    }
                    else
                    {
                        Debug.LogError(string.Format("TriggerChildSkill {0} {1} fail!", childSkill.data.cf.Id,
                            childSkill.data.cf.Id2));
                    }
                }
            }
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        private void Start()
        {
            // The cooldown starts when the skill is cast, not when it ends, so it counts down
            // while the skill is still running.
            StartCD();

            isExecuting = true;
            passTime = 0;
            eventTime = 0;
            continuousTime = 0;
            continuousCount = 0;
            // useCount only counts when countLimit is positive, so skills with no limit never add
            // up uses.
            if (data.cf.countLimit > 0)
            {
                useCount++;
            }

            // Start-phase buffs are applied before the event cursor is reset and before any event
            // fires.
            TriggerBuff(TriggerPhaseType.Start, skillTarget);
            ResetEvent();
            if (data.cf.Instant)
            {
                // Instant skills ignore TriggerTime and fire every event in order within this
                // call, then end right away.
                while (curEvent != null)
                {
                    HandleCurEvent();
                    SetNextEvent();
                }

                SkillEnd();
            }
            else
            {
                // Non-instant skills only start their animation here. Their events fire later
                // through Update.
                PlayAnimation();
            }
        }

        /// <summary>
        /// 帧逻辑
        /// </summary>
        public void Update()
        {
            // The state is read before UpdateExecute can end the skill. A skill that was executing
            // gets its cooldown decremented here; an idle one had it decremented inside
            // UpdateExecute. Either way the cooldown drops once per frame, including the frame in
            // which the skill ends.
            bool executing = isExecuting;
            UpdateExecute();

            if (executing)
            {
                UpdateCD();
            }
        }

        /// <summary>
        /// 更新技能执行
        /// </summary>
        public void UpdateExecute()
        {
            if (isExecuting)
            {
                // Ending on target death applies only to Target-type skills with endType bit value
                // 1.
                if (data.cf.useType == (int) UseType.Target && isTargetDieEnd)
                {
                    if (skillTarget == null || skillTarget.IsDeath)
                    {
                        SkillBreak();
                        return;
                    }
                }

                // With endType bit value 2, a lost or dead target is replaced by
                // owner.FindSkillTarget. The skill breaks only when no replacement exists, and the
                // owner turns to face the new target.
                if ((data.cf.endType & 2) > 0)
                {
                    if (skillTarget == null || skillTarget.IsDeath)
                    {
                        Character target = owner.FindSkillTarget(this);
                        if (target == null)
                        {
                            SkillBreak();
                            return;
                        }

                        skillTarget = target;
                        skillPos = target.Position;
                        skillDir = target == tirggerEntity
                            ? tirggerEntity.Forward
                            : target.Position - tirggerEntity.Position;
                        owner.SetForward(skillDir.normalized);
                    }
                }

                // Each frame adds logicTime plus the attack-speed bonus from TimeUp. For example,
                // logicTime 33 with a bonus of 16 moves both counters forward by 49.
                long timeUp = Helper.logicTime + TimeUp();
                passTime += timeUp;
                eventTime += timeUp;

                // Several events can fire in one frame when more than one has come due. Events
                // with equal times always fire together.
                while (curEvent != null && eventTime >= curEvent.TriggerTime)
                {
                    HandleCurEvent();
                    SetNextEvent();
                }

                // The skill ends when passTime is strictly greater than TotalTime. A TotalTime of
                // 0 sets no time limit here.
                if (data.cf.TotalTime > 0 && passTime > data.cf.TotalTime)
                {
                    SkillEnd();
                    return;
                }

                if (data.cf.continuous != null)
                {
                    continuousTime += timeUp;
                    // continuous[0] equal to 1 turns on repeating, and continuous[1] is the
                    // period. When the period elapses, the event cursor and eventTime restart and
                    // continuousCount rises. passTime is not reset, so TotalTime still limits the
                    // whole loop. With a period of 1000 and a TotalTime of 3500, cycles restart at
                    // 1000, 2000 and 3000, and the skill ends once passTime goes past 3500.
                    if (data.cf.continuous[0] == 1 && data.cf.continuous[1] <= continuousTime)
                    {
                        continuousTime = 0;
                        eventTime = 0;
                        continuousCount++;
                        ResetEvent();
                    }
                }
            }
            else
            {
                // An idle skill still counts down its cooldown through this path.
                UpdateCD();
            }
        }

        /// <summary>
        /// 更新技能CD时间
        /// </summary>
        public void UpdateCD()
        {
            // cd can drop below zero. IsCanUse only blocks while cd is positive, and StartCD
            // overwrites the value on the next cast.
            if (cd > 0)
            {
                cd -= Helper.logicTime;
            }
        }

        /// <summary>
        /// Extra time per frame for normal attacks: logicTime * attackDelay * percentShrink. It is
        /// 0 for other skill types or when attackDelay is not positive.
        /// </summary>
        public long TimeUp()
        {
            if (skillType == SkillType.PuGong)
            {
                long value = owner.curAttrs[(int) AttrType.attackDelay];
                if (value > 0)
                {
                    return (long) (Helper.logicTime * value * Helper.percentShrink);
                }
            }

            return 0;
        }

        /// <summary>
        /// 开始计算CD
        /// </summary>
        public void StartCD()
        {
            // With no base cooldown, cd is left as it is.
            if (data.CD <= 0)
            {
                return;
            }

            long value = 0;
            // Normal attacks are shortened by attackDelay. Every other skill is shortened by
            // skillCD.
            value = data.cf.skillType == (int)SkillType.PuGong
                ? owner.curAttrs[(int)AttrType.attackDelay]
                : owner.curAttrs[(int) AttrType.skillCD];
            if (value > 0)
            {
                // A reduction of percentZoom or more removes the cooldown entirely.
                if (value >= Helper.percentZoom)
                {
                    cd = 0;
                }
                else
                {
                    // The cooldown shrinks linearly with the reduction. For example, CD 2000 with
                    // (percentZoom - value) * percentShrink equal to 0.75 gives 1500.
                    cd = (long) (data.CD * (Helper.percentZoom - value) * Helper.percentShrink);
                }
            }
            else
            {
                cd = data.CD;
            }

            if (cd < 0)
            {
                cd = 0;
            }
        }

        /// <summary>
        /// 获取攻击速度
        /// </summary>
        public float GetAimationSpeed()
        {
            // Uses the same factor as TimeUp, 1 + attackDelay * percentShrink. The animation
            // therefore speeds up at the same rate as event time in UpdateExecute.
            if (skillType == SkillType.PuGong)
            {
                long value = owner.curAttrs[(int) AttrType.attackDelay];
                if (value > 0)
                {
                    return 1f + value * (float) Helper.percentShrink;
                }
            }

            return 1f;
        }

        public void ResetEvent()
        {
            // Set to -1 so that SetNextEvent moves it to 0, the earliest event.
            eventIndex = -1;
            SetNextEvent();
        }

        /// <summary>
        /// 本技能影响到的Buff
        /// </summary>
        /// <param name="target"></param>
        public void TriggerBuff(TriggerPhaseType triggerPhase, Character target)
        {
            // Applies every buff whose TriggerPhase matches the given phase, with target as the
            // skill's target. Start passes skillTarget and HitHandle passes each target that was
            // hit.
            if (data.buffDatas == null || data.buffDatas.Count <= 0)
            {
                return;
            }
            
            for (int i = 0; i < data.buffDatas.Count; i++)
            {
                if (data.buffDatas[i].cf.TriggerPhase == (int) triggerPhase)
                {
                    CreateBuff(data.buffDatas[i], target);
                }
            }
        }

        /// <param name="buffData">添加的Buff数据</param>
        /// <param name="target">技能释放目标</param>
        public void CreateBuff(BuffData buffData, Character target)
        {
            Buff addBuff = null;
            Character c = null;
            // A HitProbability of 0 or less always applies. Otherwise a roll of 0 to 10000 must
            // not exceed it. The roll happens before the target checks.
            if (buffData.HitProbability <= 0 ||
                BattleManager.Instance.GetRandom0To10000() <= buffData.HitProbability)
            {
                // SelectTarget 1 puts the buff on the owner. Any other value needs a target: 2
                // rejects the owner's camp, 4 rejects other camps, and any other value skips the
                // camp check. The target category is then checked.
                if (buffData.cf.SelectTarget == 1)
                {
                    c = owner;
                }
                else
                {
                    if (target == null)
                    {
                        return;
                    }

                    if (buffData.cf.SelectTarget == 2 && target.camp == owner.camp)
                    {
                        return;
                    }

                    if (buffData.cf.SelectTarget == 4 && target.camp != owner.camp)
                    {
                        return;
                    }

                    if (!Helper.IsFitTargetType(target, buffData.cf.TargetCategory))
                    {
                        return;
                    }

                    c = target;
                }

                // Debuffs are skipped when the receiver has a positive baseEffect[9].
                if (buffData.cf.isDebuff && c.baseEffect[9] > 0)
                {
                    return;
                }

                if (c.IsCanAddBuff(buffData))
                {
                    addBuff = ObjectPoolManager.Take<Buff>();
                    addBuff.Init(BattleManager.Instance.GetId(), c, owner, buffData, this);
                    c.AddBuff(addBuff);
                    // Buffs listed in removeBuffs are recorded by buff id together with their
                    // receiver, so that RemoveBuffSkillEnd can take them off when the skill ends.
                    if (data.cf.removeBuffs != null && data.cf.removeBuffs.Contains(buffData.cf.Id))
                    {
                        endRemoveBuffs[addBuff.id] = c;
                    }
                }
            }
        }

        /// <summary>
        /// Only used with endType bit value 2. Unlike the check in UpdateExecute, this always
        /// searches again even if the current target is alive. It returns false only when no target
        /// is found; without the flag it returns true and changes nothing.
        /// </summary>
        private bool ResetTarget()
        {
            if ((data.cf.endType & 2) > 0)
            {
                Character target = owner.FindSkillTarget(this);
                if (target == null)
                {
                    return false;
                }
                
                skillTarget = target;
                skillPos = target.Position;
                skillDir = target == tirggerEntity ? tirggerEntity.Forward : target.Position - tirggerEntity.Position;
                owner.SetForward(skillDir.normalized);
                return true;
            }

            return true;
        }

        public void HandleCurEvent()
        {
            // Events that are not marked repeat fire only in the first cycle of a continuous
            // skill, while continuousCount is still 0.
            if (!curEvent.isRepeat && continuousCount > 0)
            {
                return;
            }

            // Events with an empty type are ignored.
            if (string.IsNullOrEmpty(curEvent.EventType))
            {
                return;
            }

            switch (curEvent.EventType)
            {
                case "atk":
                    HandleAttackEvent(skillTarget, tirggerEntity);
                    break;
                case "bullet":
                    CreateFlyObj();
                    break;
                case "dash":
                    HandleDashEvent();
                    break;
                case "sound":
                    PlaySound();
                    break;
                case "fx":
                    PlayFX();
                    break;
                case "trap":
                    // Param1 is the trap id. The trap is placed at the trigger entity.
                    ReleaseTrap(curEvent.Param1);
                    break;
                default:
                    Debug.LogError(string.Format("技能{0} 不存在事件 {1}", data.cf.Id, curEvent.EventType));
                    break;
            }
        }

        public void HandleAttackEvent(Character target, Entity source)
        {
            // If the skill looks for new targets and none is left, it ends instead of attacking.
            if (!ResetTarget())
            {
                SkillEnd();
                return;
            }

            // The caller read skillTarget before ResetTarget replaced it. So when the owner is the
            // source and the target passed in is missing or dead, the new skillTarget is used
            // instead.
            if (owner == source && (data.cf.endType & 2) > 0 && (target == null || target.IsDeath))
            {
                target = skillTarget;
            }

            Vector3 attackPos = Vector3.zero;
            Vector3 attackDir = Vector3.zero;
            // When the owner attacks, the aim comes from the skill's use type. When another source
            // attacks, such as a projectile or trap, the aim comes from that source's position and
            // its heading toward the target.
            if (owner == source)
            {
                if (data.cf.useType == (int) UseType.Dir || data.cf.useType == (int) UseType.Pos)
                {
                    attackPos = skillPos;
                    attackDir = source.Forward;
                }
                else if (data.cf.useType == (int) UseType.Target)
                {
                    // Target-type attacks by the owner need a non-null target at this point.
                    attackPos = target.Position;
                    attackDir = new Vector3(target.Position.x - source.Position.x, 0,
                        target.Position.z - source.Position.z).normalized;
                }
            }
            else
            {
                attackPos = source.Position;
                if (target != null)
                {
                    attackDir = new Vector3(target.Position.x - source.Position.x, 0,
                        target.Position.z - source.Position.z).normalized;
                }
                else
                {
                    attackDir = source.Forward;
                }
            }

            // A list taken from the pool. It goes back to the pool at the end of the method on
            // every path that reaches it.
            List<Character> hitChars = ListPoolManager.Take<Character>();
            AtkType at = (AtkType)data.cf.atkType;
            switch (at)
            {
                // 单体
                case AtkType.Single:
                    // 此处无敌对目标时返回
                    if (target == null)
                    {
                        break;
                    }

                    // The range check applies only to Target-type attacks by the owner on someone
                    // other than the owner. Projectile and other sources hit the target with no
                    // range check.
                    if (data.cf.useType == (int) UseType.Target && owner == source && target != owner)
                    {
                        if (!IsInHitRange(target))
                        {
                            break;
                        }

                        hitChars.Add(target);
                    }
                    else
                    {
                        hitChars.Add(target);
                    }

                    break;
                // 群体
                case AtkType.AOE:
                    Vector3 atkAreaCenter = attackPos;
                    Vector2 atkDir = new Vector2(attackDir.x, attackDir.z);
                    if (data.cf.aoeOffset != null)
                    {
                        // aoeOffset moves the area center relative to the flat attack direction.
                        atkAreaCenter = MathHelper.ToOffsetPos(attackPos, atkDir, data.cf.aoeOffset);
                    }

                    FindTargetManager.FindTargets(data.cf.areaShape, BattleManager.Instance, owner, hitChars,
                        atkAreaCenter, atkDir, data.cf.TargetCategory, data.cf.AoeCamp);
                    break;
                // 无伤害
                case AtkType.None:
                    break;
                default:
                    Debug.LogError(String.Format("Unkonwn AtkType: {0}", data.cf.atkType));
                    break;
            }

            // Traps, the hit effect and the hit sound happen only when something was hit, when the
            // skill deals no damage, or when the source is a projectile. A miss by the owner
            // produces none of them.
            if (at == AtkType.None || hitChars.Count > 0 || source is FlyEntity)
            {
                if (hitChars.Count > 0)
                {
                    for (int i = 0; i < hitChars.Count; i++)
                    {
                        // 打击结算
                        HitHandle(hitChars[i], source);
                        // 打击连锁特效
                        HitEffect(hitChars[i], source);
                    }
                }

                //产生陷阱物件
                if (data.cf.TrapIDs != null && data.cf.TrapIDs.Length > 0)
                {
                    Vector3 pos = attackPos;
                    if (data.cf.TrapOffset != null)
                    {
                        pos = MathHelper.ToOffsetPos(attackPos, new Vector2(attackDir.x, attackDir.z),
                            data.cf.TrapOffset);
                    }

                    // Every listed trap spawns at the same point, which is shifted by TrapOffset
                    // when one is set.
                    for (int i = 0; i < data.cf.TrapIDs.Length; i++)
                    {
                        CreateTrapObject(data.cf.TrapIDs[i], this, pos, attackDir, target);
                    }
                }

                // 打击特效
                if (data.cf.HitFx > 0)
                {
                    BattleManager.Instance.CreateFx(data.cf.HitFx, attackPos, Vector3.forward, target, source);
                }

                // 打击音效
                if (data.cf.HitSound > 0)
                {
                    BattleManager.Instance.PlaySound(data.cf.HitSound, source.Position);
                }
            }

            ListPoolManager.Back(hitChars);
        }

        /// <summary>
        /// 检查连锁特效结算
        /// </summary>
        /// <param name="target">当前目标</param>
        /// <param name="source">技能来源</param>
        public void HitEffect(Character target, Entity source)
        {
            // 基本信息检查
            if (data.cf.hitEffect == null || data.cf.hitEffect[0] != 1)
            {
                return;
            }

            // 取出参数
            int jumpCount = data.cf.hitEffect.Length > 2 ? data.cf.hitEffect[2] : 0;

            // Already-hit characters are excluded from the search, so the chain never strikes the
            // same one twice. The first target was already hit by the caller.
            List<Character> alreadyChar = ListPoolManager.Take<Character>();
            alreadyChar.Add(target);

            // Each search starts from the most recent target. A jump count of 3 hits three more
            // characters (3 to 2, 2 to 1, 1 to 0, then stop). A jump count of 0 keeps chaining
            // until FindNear finds no one.
            while (jumpCount >= 0)
            {
                // 从当前点寻找目标
                Character next = BattleManager.Instance.FindNear(
                    (int)SelectCampType.MySide,
                    target,
                    data.cf.hitEffect[1],
                    data.cf.TargetCategory,
                    alreadyChar);

                // 没有找到目标则退出
                if (next == null)
                {
                    break;
                }

                // 获得一个新目标之后对其进行伤害计算
                HitHandle(next, source);

                if (data.cf.hitEffectFx > 0)
                {
                    // The chain effect links the previous target to the new one before the chain
                    // moves on.
                    BattleManager.Instance.CreateFx(data.cf.hitEffectFx, target, next);
                }

                alreadyChar.Add(next);

                target = next;

                if (jumpCount > 0)
                {
                    jumpCount--;

                    // 无限造成伤害的接口暂时闲置
                    if (jumpCount == 0)
                    {
                        break;
                    }
                }
            }

            ListPoolManager.Back(alreadyChar);
        }

        public bool IsInHitRange(Character target)
        {
            int addDis = useDis;
            // A use distance of 0 or less means unlimited range.
            if (addDis <= 0)
            {
                return true;
            }

            // useDis is scaled by dis001 into world units and compared against the owner's
            // distance to the target.
            return MathHelper.Less(owner.Distance(target), addDis * Helper.dis001);
        }

        public void HandleDashEvent()
        {
            // For a Role owner, every living, movable character in PlayerInputManager.characters
            // dashes along skillDir. Any skill it is casting is interrupted first, and an optional
            // trap (Param3) spawns at its position.
            if (owner.characterType == CharacterType.Role)
            {
                foreach (Character role in PlayerInputManager.characters)
                {
                    if (role.IsDeath || role.baseEffect[(int) BaseEffectType.NotMove] > 0)
                    {
                        continue;
                    }

                    if (role.IsDoingSkill())
                    {
                        role.curSkill.SkillBreak();
                    }

                    role.SetForward(skillDir.normalized);
                    role.SetDash(curEvent.Param1, curEvent.Param2, skillDir.normalized, this);
                    if (curEvent.Param3 > 0)
                    {
                        CreateTrapObject(curEvent.Param3, this, role.Position, skillDir.normalized, role);
                    }
                }
            }
            else
            {
                // Param1 of 0 or less means an instant teleport. Otherwise Param1 starts a dash.
                if (curEvent.Param1 <= 0)
                {
                    //瞬移
                    if (useType == UseType.Target)
                    {
                        // The owner moves toward the target and stops where their radii touch. If
                        // they already overlap (dis of 0 or less), the owner does not move.
                        Vector3 move = skillTarget.Position - owner.Position;
                        float dis = move.magnitude;
                        dis = dis - skillTarget.curRadius - owner.curRadius;
                        if (dis > 0)
                        {
                            Vector3 pos = move.normalized * dis + owner.Position;
                            
                            UnityEngine.AI.NavMeshHit hitResult;
                            // NavMesh.Raycast returns true when the navmesh blocks the path from
                            // the target to the landing point. The owner is then placed at the
                            // blocking point instead.
                            if (UnityEngine.AI.NavMesh.Raycast(skillTarget.Position, pos, out hitResult, -1))
                            {
                                owner.SetPos(hitResult.position);
                                return;
                            }
                            
                            owner.SetPos(move.normalized * dis + owner.Position);
                        }
                    }
                    else if (useType == UseType.Pos)
                    {
                        owner.SetPos(skillPos);
                    }
                    else if (useType == UseType.Dir)
                    {
                        // A Dir teleport moves the owner the full use distance along skillDir.
                        owner.SetPos(skillDir.normalized * useDis * Helper.dis001 + owner.Position);
                    }
                }
                else
                {
                    //移动
                    if (useType == UseType.Target)
                    {
                        owner.SetDash(curEvent.Param1, this, skillTarget);
                    }
                    else if (useType == UseType.Pos)
                    {
                        owner.SetDash(curEvent.Param1, skillPos, this);
                    }
                    else if (useType == UseType.Dir)
                    {
                        owner.SetDash(curEvent.Param1, curEvent.Param2, skillDir.normalized, this);
                    }

                    if (curEvent.Param3 > 0)
                    {
                        // Only the dash branch spawns the Param3 trap, and it is placed at the
                        // trigger entity through ReleaseTrap.
                        ReleaseTrap(curEvent.Param3);
                    }
                }
            }
        }

        public void PlaySound()
        {
            // Param1 is the sound id. When Param2 is positive, the sound is recorded so that
            // StopSound can cut it off when the skill ends.
            if (curEvent.Param1 <= 0)
            {
                return;
            }

            owner.PlaySound(curEvent.Param1);
            if (curEvent.Param2 > 0)
            {
                sounds.Add(curEvent.Param1);
            }
        }

        public void PlayAnimation()
        {
            if (data.cf.action != null)
            {
                owner.PlayAnimation(data.cf.action);
            }
        }

        /// <summary>
        /// Param1 is the effect id. Param2 0 places the effect by use type, Param2 1 attaches it
        /// from the trigger entity to the target, and any other value creates nothing. Pos-type
        /// skills place the effect at the trigger entity, not at skillPos.
        /// </summary>
        public void PlayFX()
        {
            if (curEvent.Param1 <= 0)
            {
                return;
            }

            int id = curEvent.Param1;
            long uid = 0;
            if (curEvent.Param2 == 0)
            {
                if (data.cf.useType == (int) UseType.Target)
                {
                    uid = BattleManager.Instance.CreateFx(id, skillTarget, tirggerEntity, this);
                }
                else if (data.cf.useType == (int) UseType.Dir)
                {
                    uid = BattleManager.Instance.CreateFx(id, skillPos, skillDir);
                }
                else if (data.cf.useType == (int) UseType.Pos)
                {
                    uid = BattleManager.Instance.CreateFx(id, tirggerEntity.Position, skillDir);
                }
            }
            else if (curEvent.Param2 == 1)
            {
                uid = BattleManager.Instance.CreateFx(id, tirggerEntity, skillTarget, this);
            }

            // Only effects that were created and have Param3 set are recorded, so StopFx removes
            // them when the skill ends.
            if (uid > 0 && curEvent.Param3 > 0)
            {
                fxs.Add(uid);
            }
        }

        private void ReleaseTrap(int trapId)
        {
            // The trap is placed at the trigger entity's position, faces the trigger's forward
            // vector, and has the owner as its target.
            CreateTrapObject(trapId, this, tirggerEntity.Position, tirggerEntity.Forward, owner);
        }

        /// <summary>
        /// Takes a trap entity from the pool and initializes it with a new battle id. It is also
        /// called for dash traps and for each of the skill's TrapIDs.
        /// </summary>
        public TrapEntity CreateTrapObject(int trapId, Skill sourceSkill, Vector3 pos, Vector3 dir, Character target)
        {
            var entity = ObjectPoolManager.Take<TrapEntity>();
            entity.Init(BattleManager.Instance.GetId(), trapId, sourceSkill, pos, dir, target);
            return entity;
        }

        private void CreateFlyObj()
        {
            // Follows the same new-target rule as HandleAttackEvent, so the skill ends if no
            // target remains.
            if (!ResetTarget())
            {
                SkillEnd();
                return;
            }

            // Target-type projectiles are aimed at the target's current position, and the owner
            // turns to face it.
            if (data.cf.useType == (int) UseType.Target)
            {
                skillDir = (skillTarget.Position - owner.Position).normalized;
                skillPos = skillTarget.Position;
                owner.SetForward(skillDir);
            }

            global::Hotfix.Config.ConfigManager.Instance.Get<global::Hotfix.Config.FlyConfig>(curEvent.Param1);

            // Param2 chooses how projectiles are released. Param1 is the projectile config id
            // passed to each FlyEntity.
            CastType castType = (CastType) curEvent.Param2;
            switch (castType)
            {
                case CastType.Cast:
                    CreateSingleCast();
                    break;
                case CastType.Multiple:
                    CreateMultipleCast();
                    break;
                case CastType.Divided:
                    CreateDividedCast();
                    break;
                case CastType.Scatter:
                    CreateScatterCast();
                    break;
                default:
                    Debug.LogError(String.Format("Unkonwn CastType: {0}", castType));
                    break;
            }
        }

        /// <summary>
        /// 单向统一发射
        /// </summary>
        private void CreateSingleCast()
        {
            FlyEntity flyEntity = ObjectPoolManager.Take<FlyEntity>();
            Vector3 flyDir = skillDir;
            // Param3 turns the flat direction by that angle through MathHelper.Deflection. A
            // Param3 of 0 or less fires straight along skillDir.
            if (curEvent.Param3 > 0)
            {
                Vector2 d = MathHelper.Deflection(new Vector2(skillDir.x, skillDir.z), curEvent.Param3);
                flyDir = new Vector3(d.x, 0, d.y).normalized;
            }

            flyEntity.Init(BattleManager.Instance.GetId(), curEvent.Param1, this, FlyObjBornPos(), skillTarget,
                skillPos, flyDir);
        }

        /// <summary>
        /// 多段统一发射
        /// </summary>
        private void CreateMultipleCast()
        {
        }

        /// <summary>
        /// 多点分散发射
        /// </summary>
        private void CreateDividedCast()
        {
        }

        /// <summary>
        /// 散开发射
        /// </summary>
        private void CreateScatterCast()
        {
            // Spreads num projectiles evenly around skillDir, angle apart. With angle 10 and num 3
            // the turns are 10, 0 and -10. With num 4 they are 15, 5, -5 and -15. These
            // projectiles get no target and a zero position, and fly only along their own
            // direction.
            int angle = curEvent.Param3; //初始角度
            int num = curEvent.Param4; //发射数量

            if (num < 1)
            {
                return;
            }

            Vector2 dir = new Vector2(skillDir.x, skillDir.z);
            float offsetAngel = (num - 1) * angle * 0.5f;
            for (int i = 0; i < num; i++)
            {
                Vector2 orientation = MathHelper.Deflection(dir, offsetAngel - angle * i);
                ObjectPoolManager.Take<FlyEntity>().Init(BattleManager.Instance.GetId(), curEvent.Param1, this,
                    FlyObjBornPos(), null, Vector3.zero, new Vector3(orientation.x, 0, orientation.y).normalized);
            }
        }

        public Vector3 FlyObjBornPos()
        {
            // array1 holds a local offset [x, y, z] in dis001 units, scaled by owner.Scale. x and
            // z are rotated by the owner's facing, and y is added to the height. array1 needs at
            // least three elements.
            float offsetAngle = MathHelper.VectorToAngle(new Vector2(owner.Forward.x, owner.Forward.z), Vector2.up);
            Vector2 pos = new Vector2(curEvent.array1[0] * Helper.dis001 * owner.Scale,
                curEvent.array1[2] * Helper.dis001 * owner.Scale);
            Vector2 emitPos = MathHelper.RotatePos(offsetAngle, pos);
            return new Vector3(owner.Position.x + emitPos.x, owner.Position.y + curEvent.array1[1] * Helper.dis001 * owner.Scale, owner.Position.z + emitPos.y);
        }

        #region 命中事件

        private void HitHandle(Character target, Entity source)
        {
            // Dead targets are skipped, so a chain or AOE that reaches a corpse has no effect on
            // it.
            if (target.IsDeath)
            {
                return;
            }

            bool atkToTarget = true;
            // Only Damage and Lethal skills deal damage here. For other property types atkToTarget
            // stays true, so displacement and hit buffs still apply.
            if (data.cf.PropertyType == (int) SkillPropertyType.Damage ||
                data.cf.PropertyType == (int) SkillPropertyType.Lethal)
            {
                // The damage path runs unless both Unbreakable and baseEffect[5] are positive.
                // Either of the two AttackedNotDamage abilities can still cancel the hit.
                if (target.baseEffect[(int) BaseEffectType.Unbreakable] <= 0 ||
                    target.baseEffect[5] <= 0)
                {
                    if (target.TriggerAbility_EveryOne(AbilityType.AttackedNotDamage_EveryOne, target))
                    {
                        atkToTarget = false;
                    }

                    if (target.TriggerAbility(AbilityType.AttackedNotDamage_Self, target))
                    {
                        atkToTarget = false;
                    }

                    if (atkToTarget)
                    {
                        // DamageCalculations returns false only when a DeathNotDamage ability
                        // stopped a killing blow. That also blocks the displacement and hit buffs
                        // below.
                        atkToTarget = DamageCalculations(target, source);
                        // 击杀怪物后可能会触发次级爆炸类技能
                        if (target.IsDeath && target.monsterType == MonsterType.Common)
                        {
                            // explosion_gl is a chance out of 10000, and it applies only to common
                            // monsters that can explode.
                            if (data.cf.explosion_gl > 0 && target.IsExplosion &&
                                BattleManager.Instance.GetRandom0To10000() < data.cf.explosion_gl)
                            {
                                target.Explosion();
                            }

                            // A kill that did not explode may knock the body back. ConstConfig 92
                            // supplies the chance (i1), the random range between a1[0] and a1[1],
                            // and the second knockback argument (i2).
                            if (target.isExplosion == false)
                            {
                                // 击杀怪物后可能产生击退效果
                                global::Hotfix.Config.ConstConfig sconstConfig =
                                    global::Hotfix.Config.ConfigManager.Instance
                                        .Get<global::Hotfix.Config.ConstConfig>(92);

                                if (BattleManager.Instance.GetRandom0To10000() < sconstConfig.i1)
                                {
                                    int range = (BattleManager.Instance.GetRandom(sconstConfig.a1[0], sconstConfig.a1[1]));
                                    target.SetHitBack(
                                        new Vector2(target.Position.x - source.Position.x,
                                            target.Position.z - source.Position.z), range, sconstConfig.i2);
                                }
                            }
                        }
                    }
                }
            }

            //技能造成伤害可死亡
            if (!target.IsDeath & atkToTarget)
            {
                // Displacement is a flat array of type entries. A HitBack or HitFly entry takes
                // the next two values as its arguments and skips past them; any other type moves
                // on by one. For example, a HitBack entry followed by 300 and 200 pushes the
                // target directly away from the source using those two values.
                if (data.cf.Displacement != null &&
                    Helper.IsFitTargetType(target, 0, data.cf.DisplacementTargetLevel))
                {
                    DisplacementType dType = DisplacementType.None;
                    for (int i = 0; i < data.cf.Displacement.Length; i++)
                    {
                        dType = (DisplacementType) data.cf.Displacement[i];
                        if (dType == DisplacementType.HitBack)
                        {
                            target.SetHitBack(
                                new Vector2(target.Position.x - source.Position.x,
                                    target.Position.z - source.Position.z), data.cf.Displacement[i + 1],
                                data.cf.Displacement[i + 2]);
                            i += 2;
                        }
                        else if (dType == DisplacementType.HitFly)
                        {
                            target.SetHitFly(data.cf.Displacement[i + 1], data.cf.Displacement[i + 2]);
                            i += 2;
                        }
                    }
                }

                // Hit-phase buffs go only to targets that survived a hit that was not cancelled.
                TriggerBuff(TriggerPhaseType.Hit, target);
            }
        }

        /// <summary>
        /// 伤害计算
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public bool DamageCalculations(Character target, Entity source)
        {
            // Unbreakable targets take no damage, but the method returns true, so displacement and
            // hit buffs still apply.
            if (target.baseEffect[(int) BaseEffectType.Unbreakable] > 0)
            {
                return true;
            }

            long damage = 0;
            long atk = owner.curAttrs[(int) AttrType.atk];
            long def = target.curAttrs[(int) AttrType.def];
            float percent = 1;
            long criticalHitChance = owner.curAttrs[(int) AttrType.criticalHitChance];
            long explosiveChance = owner.curAttrs[(int) AttrType.explosiveChance];
            int r = 0;
            DamageType damageType = DamageType.CommonDamage;
            if (data.cf.PropertyType == (int) SkillPropertyType.Lethal)
            {
                // Lethal skills deal the target's current hp and skip crits, variance, absorb and
                // shields.
                damage = target.hp;
                Debug.Log(string.Format("{0} 触发致命一击!", owner.cid));
            }
            else
            {
                bool isCrit = false;
                if (criticalHitChance > 0 || explosiveChance > 0)
                {
                    // One roll of 0 to 10000 decides both results. Below criticalHitChance gives a
                    // crit (x2). Below criticalHitChance + explosiveChance gives a headshot (x4),
                    // and a headshot makes a second executeChance roll that, if it succeeds, deals
                    // the target's full hp.
                    r = BattleManager.Instance.GetRandom0To10000();
                    if (r < criticalHitChance)
                    {
                        percent = 2f;
                        damageType = DamageType.CritDamage;
                    }
                    else if (r < criticalHitChance + explosiveChance)
                    {
                        percent = 4f;
                        damageType = DamageType.HeadShotDamage;
                        long exeChance = owner.curAttrs[(int) AttrType.executeChance];
                        if (exeChance > 0)
                        {
                            r = BattleManager.Instance.GetRandom0To10000();
                            if (r < exeChance)
                            {
                                isCrit = true;
                                Debug.Log(String.Format("{0} 爆头瞬杀 {1}", owner.cid, target.cid));
                            }
                        }
                    }
                }

                if (!isCrit)
                {
                    // For example, PhyBasicValue 50, atk 200 with Phy_XS * percentShrink of 1.5,
                    // and def 100 give 50 + 300 - 100 = 250, which a crit doubles to 500. A result
                    // of 0 or less deals nothing and still counts as a hit.
                    damage = (long) ((data.PhyBasicValue + (atk * data.Phy_XS * Helper.percentShrink - def)) * percent);
                    if (damage <= 0)
                    {
                        return true;
                    }

                    // The damage is then scaled by a random factor of roughly 85% to 115%. A roll
                    // of 1000 leaves 500 as 500.
                    r = BattleManager.Instance.GetRandom(850, 1150);
                    damage = (long) (damage * r * 0.001f);
                    if (damage <= 0)
                    {
                        return true;
                    }

                    // AbsorbPercent sends a share of the damage before shields to
                    // owner.SkillAbsorb.
                    if (data.cf.AbsorbPercent > 0)
                    {
                        long val = (long) (damage * data.cf.AbsorbPercent * Helper.percentShrink);
                        owner.SkillAbsorb(val);
                    }

                    // Each shield in turn passes on the damage it leaves, so later shields see
                    // what earlier ones let through.
                    for (int i = 0; i < target.shields.Count; i++)
                    {
                        damage = target.shields[i].ShieldEffect(damage);
                    }
                }
                else
                {
                    damage = target.hp;
                }
            }

            // A DeathNotDamage ability on the target cancels any hit that would take it to 0 hp or
            // below.
            if (damage >= target.hp && target.TriggerAbility(AbilityType.DeathNotDamage, target))
            {
                return false;
            }

            //************************ 产生伤害计算 
            if (damage > 0)
            {
                //爆头提示
                if (damageType == DamageType.HeadShotDamage)
                {
                    // Headshots show an extra effect whose id comes from ConstConfig 93 field i1,
                    // at the target's position.
                    global::Hotfix.Config.ConstConfig sconstConfig =
                        global::Hotfix.Config.ConfigManager.Instance.Get<global::Hotfix.Config.ConstConfig>(93);
                    BattleManager.Instance.CreateFx(sconstConfig.i1, target.Position, source.Forward, target, source);
                }

                target.SkillDamage(damage, owner, damageType);
            }

            return true;
        }

        #endregion

        /// <summary>
        /// 技能是否可用
        /// </summary>
        /// <returns></returns>
        public TriggerSkillResult IsCanUse()
        {
            // The checks run in order: cooldown, then the use limit, then the random trigger
            // chance. The random roll is consumed only when trigger_gl is positive and the first
            // two checks pass.
            if (cd > 0)
            {
                return TriggerSkillResult.CD;
            }

            if (data.cf.countLimit > 0 && useCount >= data.cf.countLimit)
            {
                return TriggerSkillResult.LimitCount;
            }

            // trigger_gl is a chance out of 10000. The skill fails when the roll is above it.
            if (data.trigger_gl > 0 && BattleManager.Instance.GetRandom0To10000() > data.trigger_gl)
            {
                return TriggerSkillResult.Fail;
            }

            return TriggerSkillResult.Success;
        }

        public TriggerSkillResult TargetFitSkill(Character target)
        {
            if (target == null)
            {
                return TriggerSkillResult.NotTarget;
            }

            // 可以释放尸体
            if (target.IsDeath && data.cf.TargetConditionType != 4)
            {
                return TriggerSkillResult.TargetNotFit;
            }

            // The target is rejected if it cannot be selected, is the wrong category, or is in a
            // camp SelectCamp does not allow against the owner.
            if (target.baseEffect[(int) BaseEffectType.NotBeSelected] > 0 ||
                !Helper.IsFitTargetType(target, data.cf.TargetCategory) ||
                !Helper.IsFitSelectCamp(data.cf.SelectCamp, owner, target))
            {
                return TriggerSkillResult.TargetNotFit;
            }

            return TriggerSkillResult.Success;
        }

        public void StopSound()
        {
            if (sounds.Count <= 0)
            {
                return;
            }

            // Only sounds that PlaySound recorded (Param2 positive) are stopped, and then the
            // record is cleared.
            foreach (int value in sounds)
            {
                owner.StopSound(value);
            }

            sounds.Clear();
        }

        public void StopFx()
        {
            if (fxs.Count <= 0)
            {
                return;
            }

            // Removes only effects that PlayFX recorded (Param3 positive), then clears the record.
            foreach (long uid in fxs)
            {
                BattleManager.Instance.RemoveFx(uid);
            }

            fxs.Clear();
        }

        private void RemoveBuffSkillEnd()
        {
            if (endRemoveBuffs.Count > 0)
            {
                // Each buff is removed by its id from the character it was added to, so buffs put
                // on different characters are all cleaned up.
                foreach (KeyValuePair<long, Character> pair in endRemoveBuffs)
                {
                    pair.Value.RemoveBuffByUid(pair.Key);
                }

                endRemoveBuffs.Clear();
            }
        }

        public void SkillEnd()
        {
            // Safe to call more than once. Only the first call after Start stops sounds, effects
            // and the animation and removes the end-of-skill buffs.
            if (!isExecuting)
            {
                return;
            }

            isExecuting = false;
            StopSound();
            StopFx();

            // Only skills that started an animation stop the owner's current one.
            if (data.cf.action != null)
            {
                owner.StopCurAnimation();
            }

            RemoveBuffSkillEnd();
        }

        public void SkillBreak()
        {
            // Does exactly what SkillEnd does. It is called on interruptions such as target loss
            // or being cut off by a dash.
            SkillEnd();
        }

        public void SetNextEvent()
        {
            eventIndex++;
            // Moves to the next event in time order. curEvent becomes null past the last event or
            // when the skill has no events.
            curEvent = (skillEvents != null && eventIndex < skillEvents.Count) ? skillEvents[eventIndex] : null;
        }
    }
}
