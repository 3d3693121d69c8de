/*
 * Runs one battle unit from spawn to removal: attributes, hp, movement, skills, buffs, base-effect
 * flags and a staged death sequence. An Init overload loads level and skill config, builds
 * attributes, takes a pooled controller and registers the unit with BattleManager and
 * PlayerInputManager. Each tick, FixedUpdate runs skills, buffs, forced displacement, movement and
 * the death sequence in that order, and AIUpdate runs either a behavior tree or the built-in
 * CommonAI. Damage and heal methods change hp and queue events, and SetDeath starts the death
 * stages that RemoveDec plays out. Dispose clears every field so the pooled object can be reused.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.AI;
using Hotfix;
using Hotfix.Config;
using Hotfix.Level;

namespace Hotfix.Battle
{
    public class Character : Entity
    {
        /// <summary>
        /// Only the config-driven Init overload sets this; InitHero leaves it null, which is why
        /// Init's AI setup and SetDeath's drop check test it for null before use.
        /// </summary>
        public Config.CharacterConfig cf;
        /// <summary>
        /// Level config that supplies radius, height, model, skill groups and the original
        /// attributes; lv and cid read their values from it.
        /// </summary>
        public Config.CharacterLevelConfig lvCf;
        public CharacterType characterType;
        public long[] originalAttrs = new long[16];   //原始属性
        public long[] curAttrs = new long[16];   //当前属性
        /// <summary>
        /// The four attribute arrays hold 16 slots indexed by AttrType, and BuildCruAttribute
        /// combines the other three into curAttrs.
        /// </summary>
        public long[] valAttrs = new long[16];   //附加值属性
        public long[] percentAttrs = new long[16];   //权重属性
        public Vector3 targetPos;
        public State state;
        public Character target;
        public Character lockTarget;
        /// <summary>
        /// Current hit points; the heal methods clamp it to maxHp and the damage methods floor it
        /// at 0 before starting death.
        /// </summary>
        public long hp;//生命

        public Dash dash;
        public PassiveDisplacement passiveDisplacement;

        public List<Skill> skills = new List<Skill>();
        public Skill curSkill;
        public Skill puGong;
        public bool isPlayerCtrl = false;
        /// <summary>
        /// Maps each passive trigger type to the skills that carry that trigger bit; a skill with
        /// several bits sits in several lists.
        /// </summary>
        public Dictionary<SkillTriggerType, List<Skill>> passivitySkillDic = new Dictionary<SkillTriggerType, List<Skill>>();
        /// <summary>
        /// Auto-triggered skills kept in descending priority order by LoadSkill, so CommonAI and
        /// SelectSkillFromAuto try the highest priority first.
        /// </summary>
        public List<Skill> autoSkills = new List<Skill>();

        /// <summary>
        /// Spawn position, used by Resurrection to respawn and by the track and patrol range checks
        /// as their centre.
        /// </summary>
        public Vector3 initPos;
        public List<Buff> buffs = new List<Buff>();
        /// <summary>
        /// Index of the buff UpdateBuff is currently updating, or int.MinValue when no update loop
        /// is running; RemoveBuff uses it to keep the loop from skipping entries.
        /// </summary>
        public int buffIndex = int.MinValue;
        public bool isExplosion;          // is explosion dead 
        public List<Shield> shields = new List<Shield>();
        public List<Ability> abilitys = new List<Ability>();


        /// <summary>
        /// Stacking counters indexed by BaseEffectType: each SetBaseEffect adds one and each
        /// RemoveBaseEffect subtracts one, and an effect is active while its counter is above zero.
        /// </summary>
        public int[] baseEffect = new int[15];

        public CharacterController characterCtrl
        {
            get
            {
                return (CharacterController)controller;
            }
        }
        public long maxHp
        {
            get
            {
                // Max hp is simply the current Hp attribute, so buffs that change Hp change the
                // cap too.
                return curAttrs[(int)AttrType.Hp];
            }
        }
        public int bloodWaterId;
        /// <summary>
        /// corpseTime and deathActionTime are durations in the same units as death_time, which
        /// RemoveDec advances by Helper.logicTime each tick.
        /// </summary>
        public int corpseTime;          //  remaining corpse time
        public int deathActionTime;     //death action time
        public int star;

        public MonsterType monsterType
        {
            get
            {
                // Non-monsters always report None, so this is safe to read for heroes whose cf is
                // null.
                if (characterType != CharacterType.Monster) return MonsterType.None;
                return (MonsterType)cf.typeLv;
            }
        }
        public bool isRescued;
        public long death_time;
        /// <summary>
        /// The point halfway up the body, used as a centre point instead of the feet.
        /// </summary>
        public Vector3 CenterPos { get { return new Vector3(Position.x, Position.y + curHeight * 0.5f, Position.z); } }
        public Vector3 CenterOffset { get { return new Vector3(0f, curHeight * 0.5f, 0f); } }
        public float speed
        {
            get
            {
                // The Speed attribute is an integer and is scaled by Helper.dis001 to give a world
                // speed.
                return curAttrs[(int)AttrType.Speed] * Helper.dis001;
            }
        }
        public int lv
        {
            get
            {
                return lvCf.Id2;
            }
        }
        public int cid
        {
            get
            {
                return lvCf.Id;
            }
        }
        public bool isHit;
        public behaviac.CharacterAgent aiAgent = new behaviac.CharacterAgent();
        public bool isCommonAI;
        /// <summary>
        /// Stage of the death sequence run by RemoveDec: 0 death action, 1 corpse remains, 2
        /// sinking, 3 hide or destroy; int.MaxValue means the sequence is finished and nothing more
        /// runs.
        /// </summary>
        public int deathShow = 0;
        public bool isDestroy;
        public override float Radius
        {
            get
            {
                return lvCf.radius * ConstDefine.dis001;
            }
        }
        public override float Height
        {
            get
            {
                return lvCf.height * ConstDefine.dis001;
            }
        }
        public virtual bool IsDeath { get { return state == State.Death; } }
        public bool isCtlMove;
        public bool isChase;
        public bool isDir;
        public Vector3 chaseDir;
        public Character chaseTarget;
        /// <summary>
        /// True only when the level config allows it and the unit is a Common monster; heroes
        /// always get false because monsterType is None for them.
        /// </summary>
        public bool IsExplosion { get { return lvCf.isExplosioned && monsterType == MonsterType.Common; } }
        public bool IsRunning;
        public bool IsForward;
        Vector3 m_Target;
        public Vector3 ctlDir;
        float m_Limit;
        Vector3 ctl_target;
        public long decMoveTime;
        public NavMeshHit navMeshHit;
        public Vector3 prePos;
        public Vector3 moveDir;
        public long findTargetTime;
        Character findTarget;
        public long atkTime;
        public string curAni = string.Empty;
        /// <summary>
        /// Returns the unit to a blank state for pooling: Destroy runs first so the unit leaves the
        /// battle and its controller is released, and then every flag, array and reference is
        /// reset.
        /// </summary>
        public override void Dispose()
        {
            if (IsDisposed) return;
            base.Dispose();

            Destroy();
            // Destroy sets isDestroy to true; clearing it here lets the pooled object run Destroy
            // again after its next Init.
            isDestroy = false;
            // Walks backwards so that buffs removing themselves during Dispose do not shift the
            // entries still to visit.
            for (int i = buffs.Count - 1; i >= 0; --i)
            {
                buffs[i].Dispose();
            }
            buffIndex = int.MinValue;
            if (passiveDisplacement != null) passiveDisplacement.Dispose();
            if (dash != null) dash.Dispose();
            aiAgent.btunloadall();
            aiAgent.Clear();
            shields.Clear();
            abilitys.Clear();
            // Zeroed attributes matter on reuse: the first BuildCruAttribute after Init sees an
            // old Hp of 0 and so fills hp to the new maximum.
            ResetArray(originalAttrs);
            ResetArray(curAttrs);
            ResetArray(valAttrs);
            ResetArray(percentAttrs);
            ResetArray(baseEffect);
            cf = null;
            lvCf = null;
            curAni = string.Empty;
            isExplosion = false;
            bloodWaterId = 0;
            corpseTime = 0;
            deathActionTime = 0;
            star = 0;
            isRescued = false;
            death_time = 0;
            isHit = false;
            isCommonAI = false;
            deathShow = 0;
            hp = 0;
            isPlayerCtrl = false;
            isCtlMove = false;
            IsRunning = false;
            IsForward = false;
            isChase = false;
            chaseTarget = null;
            isDir = false;
        }
        /// <summary>
        /// Sets up a team unit from cid and level; the unit whose cid equals playerCharacterId
        /// becomes the Player and is not player-controlled, while every other cid becomes a
        /// player-controlled Hero added to PlayerInputManager.characters.
        /// </summary>
        public void InitHero(long id, int cid, int lv, int star,int camp, Vector3 pos, Vector3 dir)
        {
            this.id = id;
            this.star = star;
            this.characterType = cid == PlayerInputManager.playerCharacterId ? CharacterType.Player : CharacterType.Hero;
            isPlayerCtrl = cid != PlayerInputManager.playerCharacterId;
            this.lvCf = Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.CharacterLevelConfig>(cid, lv);
            if (lvCf == null)
            {
                // After this error Init still runs and reads lvCf, so a missing level row does not
                // stop initialisation here.
                Debug.LogError(string.Format("不存在角色{0} level:{1}在CharacterLevelConfig表.", cid, lv));
            }
            Init(camp, pos, dir);

            if (cid == PlayerInputManager.playerCharacterId) PlayerInputManager.playerCharacter = this;
            else PlayerInputManager.characters.Add(this);
            BattleManager.Instance.AddCharacter(this);
            // In isGuaJi mode every hero gets six extra base-effect counters that block negative
            // effects, displacement, movement and all three damage kinds.
            if (BattleManager.Instance.isGuaJi)
            {
                SetBaseEffect(BaseEffectType.NotNegativeEffect, null);
                SetBaseEffect(BaseEffectType.NotPassiveDisplacement, null);
                SetBaseEffect(BaseEffectType.NotMove, null);
                SetBaseEffect(BaseEffectType.NotPhysicsDamage, null);
                SetBaseEffect(BaseEffectType.NotMagicDamage, null);
                SetBaseEffect(BaseEffectType.NotBuffDamage, null);
            }
        }
        /// <summary>
        /// Config-driven setup for monsters, traps, boxes and similar units: the type comes from
        /// cf.ctype and the level row from cf.cId and cf.lv, not from caller arguments.
        /// </summary>
        public void Init(long id, int cid, int camp, Vector3 pos, Vector3 dir)
        {
            this.id = id;

            this.cf = Hotfix.Config.ConfigManager.Instance.Get<CharacterConfig>(cid);
            if (cf == null)
            {
                Debug.LogError(string.Format("不存在角色{0} CharacterConfig表.", cid));
            }

            this.characterType = (CharacterType)cf.ctype;
            isPlayerCtrl = false;

            this.lvCf = Hotfix.Config.ConfigManager.Instance.Get<CharacterLevelConfig>(cf.cId, cf.lv);
            if (lvCf == null)
            {
                Debug.LogError(string.Format("不存在角色{0} level:{1}在CharacterLevelConfig表.", cf.cId, cf.lv));
            }
            Init(camp, pos, dir);
        }
        /// <summary>
        /// Shared setup whose order matters: original attributes need lvCf, BuildCruAttribute fills
        /// hp from them, LoadSkill needs lv, and the controller must exist before RefreshSpeed or
        /// animation calls can reach it.
        /// </summary>
        void Init(int camp, Vector3 pos, Vector3 dir)
        {
            SetCamp(camp);
            Helper.BuildOriginalAttribute(originalAttrs, lvCf);
            // Speed is also refreshed inside this call, but RefreshSpeed does nothing while
            // controller is null, so the explicit RefreshSpeed below is the one that reaches the
            // controller.
            BuildCruAttribute();
            LoadSkill();
            SetPos(pos, true);
            SetForward(dir);
            controller = ObjectPoolManager.Take<CharacterController>();
            characterCtrl.Init(this, cid.ToString());
            controller.LoadModel(lvCf.model, LoadLevel.Mid);
            if (characterType == CharacterType.Trap)
            {
                // Traps also record the map grid cell under their spawn position.
                this.grid = RandomMapTool.ToGrid(Position);
            }
            this.initPos = pos;

            RefreshSpeed();

            state = State.Idle;
            // Traps and the Player get NotBeSelected; boxes get NotBuff, NotPassiveDisplacement
            // and NotMove; each call adds one to that counter.
            if (characterType == CharacterType.Trap || characterType == CharacterType.Player)
            {
                SetBaseEffect(BaseEffectType.NotBeSelected, null);
            }
            else if (characterType == CharacterType.Box)
            {
                this.SetBaseEffect(BaseEffectType.NotBuff, null);
                this.SetBaseEffect(BaseEffectType.NotPassiveDisplacement, null);
                this.SetBaseEffect(BaseEffectType.NotMove, null);
            }

            // Born passives fire only after LoadSkill has filled passivitySkillDic, otherwise the
            // lookup would find nothing.
            TriggerPassivitySkills(SkillTriggerType.Born, default(FuncParam));
            this.aiAgent.owner = this;

            // A non-empty AI name loads and selects that behavior tree; otherwise, which includes
            // heroes with a null cf, the agent is deactivated and SmartBehavior falls back to
            // CommonAI.
            if (cf != null && !string.IsNullOrEmpty(cf.AI))
            {
                isCommonAI = false;
                aiAgent.btload(cf.AI);
                aiAgent.btsetcurrent(cf.AI);
            }
            else
            {
                isCommonAI = true;
                aiAgent.SetActive(false);
            }

            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.CreateCharacter, 0, 0, this));
        }
        /// <summary>
        /// Snapshots this hero for a battle record; HpPercent is in millionths of maxHp.
        /// </summary>
        public Data.BattleHeroRecord CreateRecordInfo()
        {
            Data.BattleHeroRecord rc = new Data.BattleHeroRecord();
            rc.Cid = cid;
            rc.Lv = lv;
            rc.Star = star;
            // For example hp 250 of maxHp 1000 gives 0.25 * 1000000 = 250000, the same scale
            // SetHpPercent reads back.
            rc.HpPercent = (int)((float)hp / maxHp * 1000000f);
            rc.IsRescued = isRescued;
            return rc;
        }
        public void ResetArray(long[] array)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                array[i] = 0;
            }
        }
        public void ResetArray(int[] array)
        {
            for (int i = 0; i < array.Length; ++i)
            {
                array[i] = 0;
            }
        }
        /// <summary>
        /// The per-tick order means skills and buffs act before movement, and the death sequence
        /// advances last with whatever position displacement left.
        /// </summary>
        public override void FixedUpdate()
        {
            UpdateSkill();
            UpdateBuff();
            UpdateDisplacement();
            UpdateMove();
            RemoveDec();
        }
        public void AIUpdate()
        {
            SmartBehavior();
        }
        /// <summary>
        /// Advances the death sequence one stage step per tick; it is paused while any forced
        /// displacement is active so a unit killed mid-air lands first.
        /// </summary>
        public void RemoveDec()
        {
            if (state == State.Death)
            {
                if (passiveDisplacement != null && passiveDisplacement.displacementType > 0)
                {
                    return;
                }
                this.death_time += Helper.logicTime;
                switch (deathShow)
                {
                    case 0:
                        DeathAction();
                        break;
                    case 1:
                        DeathRemain();
                        break;
                    case 2:
                        DeathDown();
                        break;
                    case 3:
                        // A player-controlled unit that has not been rescued is hidden and the
                        // sequence stops, but the object is not destroyed.
                        if (this.isPlayerCtrl && !this.isRescued)
                        {
                            deathShow = int.MaxValue;
                            Hide();
                        }
                        else if (death_time > 3000)
                        {
                            deathShow = int.MaxValue;
                            Destroy();
                        }
                        else Hide();
                        break;
                }

            }
        }
        /// <summary>
        /// Stage 0: waits until death_time reaches deathActionTime, then moves on.
        /// </summary>
        public void DeathAction()
        {
            if (death_time >= deathActionTime)
            {
                FinishDeathAction();
            }
        }
        /// <summary>
        /// Fires AfterDie passives and resets the stage timer so stage 1 measures corpse time from
        /// zero.
        /// </summary>
        public void FinishDeathAction()
        {
            TriggerPassivitySkills(SkillTriggerType.AfterDie, default(FuncParam));
            death_time = 0;
            deathShow = 1;
        }
        /// <summary>
        /// Stage 1: after corpseTime, picks a floor effect id by size from the constant config
        /// entry with id 97 and spawns it on the NavMesh under the unit.
        /// </summary>
        public void DeathRemain()
        {
            if (death_time >= corpseTime)
            {
                death_time = 0;
                deathShow = 2;
                var cf= Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.ConstConfig>(97);
                // The list is read as triples of radius limit, height limit and effect id, and the
                // first triple whose limits are both above this unit's size wins. With six entries
                // only i = 3 runs, so only the first triple is tested and the last entry serves as
                // the fallback below.
                for (int i = 3; i < cf.a1.Count; i += 3)
                {
                    if (lvCf.radius < cf.a1[i - 3] && lvCf.height < cf.a1[i - 2])
                    {
                        bloodWaterId = (int)cf.a1[i - 1];
                        break;
                    }
                }
                // bloodWaterId is cleared in SetDeath, so this fallback runs whenever no triple
                // matched.
                if (bloodWaterId <= 0)
                {
                    bloodWaterId = (int)cf.a1[cf.a1.Count - 1];
                }
                if (bloodWaterId > 0)
                {
                    // The ray goes from y 1 down to y -1 to find the NavMesh surface; if it hits
                    // nothing the effect is placed at y 0.1 under the unit.
                    if (NavMesh.Raycast(new Vector3(Position.x, 1f, Position.z), new Vector3(Position.x, -1f, Position.z), out navMeshHit, -1))
                        BattleManager.Instance.CreateFx(bloodWaterId, navMeshHit.position, Vector3.forward);
                    else
                        BattleManager.Instance.CreateFx(bloodWaterId, new Vector3(Position.x, 0.1f, Position.z), Vector3.forward);
                }
            }
        }
        /// <summary>
        /// Stage 2: sinks the unit at 3 units per second of logic time until it is two radii below
        /// zero, then goes to stage 3 with a fresh timer.
        /// </summary>
        public void DeathDown()
        {
            if (Position.y > -curRadius * 2f)
            {
                SetPos(Position + Vector3.down * 3f * Helper.logicTimeFloat);
            }
            else
            {
                this.death_time = 0;
                deathShow = 3;
            }
        }
        /// <summary>
        /// Removes the unit from the battle once; the isDestroy guard makes repeat calls from
        /// RemoveDec, SetHpPercent and ImmediatelyDestory harmless.
        /// </summary>
        void Destroy()
        {
            if (this.isDestroy) return;

            this.isDestroy = true;
            state = State.Death;
            // The delete event is raised while the controller and skill lists are still intact,
            // before they are released below.
            EventDispatcher.Instance.Run(new EventPackage(EventIdType.DeleteCharacter, 0, 0, this));
            if (controller != null)
            {
                controller.Dispose();
                controller = null;
            }
            skills.Clear();
            passivitySkillDic.Clear();
            autoSkills.Clear();
            curSkill = null;
            puGong = null;
            target = null;
            lockTarget = null;
            BattleManager.Instance.RemoveCharacter(this);
            if (isPlayerCtrl)
            {
                PlayerInputManager.characters.Remove(this);
            }
            // The player character is not in PlayerInputManager.characters, so it is cleared
            // through this separate check.
            if (PlayerInputManager.playerCharacter == this) PlayerInputManager.playerCharacter = null;
        }

        public void StartMove()
        {
            if (this.IsDeath) return;
            this.isCtlMove = true;
        }
        public void EndMove()
        {
            if (this.IsDeath) return;
            StopMove();
        }
        /// <summary>
        /// Joystick input: a zero vector is ignored and keeps the previous direction, and the
        /// animation refreshes only on the step from idle to running.
        /// </summary>
        public void Move(Vector2 dir)
        {
            if (IsDeath || !IsCanMove()) return;

            m_Target = new Vector3(dir.x, 0, dir.y);
            if (m_Target != Vector3.zero)
            {
                this.ctlDir = m_Target.normalized;
                isCtlMove = true;
                bool oir = IsRunning;
                IsRunning = true;
                if (!oir) RefreshAnimation();
            }
        }
        /// <summary>
        /// Non-Player units copy position back from the NavMesh agent, then either continue a dash
        /// or run chase and rotation logic. The Player branch instead places the Player at the
        /// survivor watchpoint and chooses PlayerInputManager.focusTarget for the squad.
        /// </summary>
        public void UpdateMove()
        {
            if (characterType != CharacterType.Player)
            {
                if (controller != null && this.characterCtrl.agent.enabled)
                {
                    position = controller.transform.position;
                    forward = controller.transform.forward;
                }
                if (dash != null && dash.isDoing)
                {
                    UpdateDash();
                }
                else
                {
                    if (IsCanMove())
                    {
                        UpdateDirMove();
                        RefreshRotation();
                    }
                    else StopMove();

                    // Running ends once the agent has reached its stopping distance, unless the
                    // joystick or a chase is still driving movement.
                    if (!isCtlMove && !isChase && IsRunning
                        && !characterCtrl.agent.pathPending
                        && characterCtrl.agent.remainingDistance <= characterCtrl.agent.stoppingDistance)
                    {
                        IsRunning = false;
                    }
                }
            }
            else
            {
                SetPos(BattleManager.CptSurvivorWatchpoint(), true);
                float maxDis = float.MinValue;

                float srqDis = 0;
                Character nonChase = null;
                PlayerInputManager.focusTarget = nonChase;
                Character furthest = null;
                float furthestSqr = float.MinValue;
                // Picks the living unit farthest from the Player among units that are not chasing,
                // and also the farthest living unit overall as a fallback when every unit is
                // chasing.
                foreach (var cha in PlayerInputManager.characters)
                {
                    if (!cha.IsDeath)
                    {
                        srqDis = SrqDistance(cha);
                        if (!cha.isChase && srqDis > maxDis)
                        {
                            maxDis = srqDis;
                            nonChase = cha;
                        }

                        if (srqDis > furthestSqr)
                        {
                            furthestSqr = srqDis;
                            furthest = cha;
                        }
                    }
                }
                if (nonChase == null && furthest != null)
                {
                    nonChase = furthest;
                }
                PlayerInputManager.focusTarget = nonChase;
                if (nonChase != null)
                {
                    // Projects a point ahead of the Player by the farthest non-chasing distance,
                    // then focuses on the non-chasing unit nearest that point; if none exists, the
                    // focus stays on the fallback.
                    Vector3 forwardPos = position + forward * Mathf.Sqrt(maxDis);

                    maxDis = float.MaxValue;
                    foreach (var cha in PlayerInputManager.characters)
                    {
                        if (!cha.IsDeath && !cha.isChase)
                        {
                            srqDis = cha.SqrDistance(forwardPos);
                            if (srqDis < maxDis)
                            {
                                maxDis = srqDis;
                                PlayerInputManager.focusTarget = cha;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps player-controlled units near the focus target using hysteresis: a chase starts
        /// when the distance goes above m_Limit and ends when it drops to 0.8 * m_Limit or less.
        /// With m_Limit 5, a chase starts above 5 and stops at 4.
        /// </summary>
        public void UpdateDirMove()
        {
            if (!isPlayerCtrl) return;

            if (!IsCanMove())
            {
                chaseTarget = null;
                isChase = false;
            }
            else
            {
                var target = PlayerInputManager.focusTarget;
                if (target != null && target != this)
                {
                    chaseDir = target.Position - Position;
                    // The limit depends on how many squad members survive and on their largest
                    // radius, so a larger squad can spread wider before chasing.
                    m_Limit = BattleManager.CptLimit(PlayerInputManager.SurviveCount(), PlayerInputManager.MaxRadius());
                    float magnitude = chaseDir.magnitude;
                    if (magnitude > (isChase ? m_Limit * 0.8f : m_Limit))
                    {
                        // A new focus target restarts the chase and paths straight to it.
                        if (target != chaseTarget)
                        {
                            if (isChase) Debug.LogError(string.Format("{0}开始追逐", cid));
                            isChase = true;
                            chaseTarget = target;
                            MoveTo(target.Position);
                        }
                        else
                        {
                            if (isChase)
                            {
                                this.decMoveTime += Helper.logicTime;
                                // While chasing, the path is renewed at most once every 100 units
                                // of accumulated logic time, or as soon as the agent reaches its
                                // current destination, because the target keeps moving.
                                if (this.decMoveTime > 100 ||
                                  (!characterCtrl.agent.pathPending && characterCtrl.agent.remainingDistance <= characterCtrl.agent.stoppingDistance))
                                {
                                    // Inside the limit but blocked by a hero within radius plus
                                    // 0.3 ahead, the chase ends early instead of pushing into a
                                    // teammate.
                                    if (magnitude < m_Limit &&
                                        Physics.Raycast(Position, chaseDir.normalized, curRadius + 0.3f, Helper.GetHeroLayer()))
                                    {
                                        chaseTarget = null;
                                        isChase = false;
                                        this.characterCtrl.StopMove();
                                        // The manual move flags are cleared only when the joystick
                                        // is not also driving movement.
                                        if (this.isCtlMove == false) this.StopMove();
                                        Debug.LogError(string.Format("{0}停止追逐 射线检测", cid));
                                    }
                                    else
                                    {
                                        this.decMoveTime = 0;
                                        MoveTo(target.Position);
                                    }
                                }
                            }
                            else
                            {
                                isChase = true;
                                this.decMoveTime = 0;
                                MoveTo(target.Position);
                                Debug.LogError(string.Format("{0}开始追逐", cid));
                            }
                        }
                    }
                    else
                    {
                        if (isChase)
                        {
                            chaseTarget = null;
                            isChase = false;
                            this.characterCtrl.StopMove();
                            if (this.isCtlMove == false) this.StopMove();
                            Debug.LogError(string.Format("{0}停止追逐", cid));
                        }
                    }
                }
                else
                {
                    if (isChase)
                    {
                        chaseTarget = null;
                        isChase = false;
                        this.characterCtrl.StopMove();
                        if (this.isCtlMove == false) this.StopMove();
                    }
                }
            }
        }
        /// <summary>
        /// Chooses facing for player-controlled units: face the puGong target while that skill
        /// runs, else face the nearest valid puGong target, else let the agent rotate and face the
        /// joystick direction during manual movement. puGong is read without a null check, so such
        /// units need a puGong skill loaded.
        /// </summary>
        public void RefreshRotation()
        {
            if (!isPlayerCtrl) return;
            if (IsDeath) return;

            if (puGong.isExecuting && puGong.skillTarget != null)
            {
                SetForward((puGong.skillTarget.Position - Position).normalized);
                characterCtrl.agent.updateRotation = false;
            }
            else
            {
                var target = FindPuGongTarget();
                if (target == null)
                {
                    characterCtrl.agent.updateRotation = true;
                    if (isCtlMove && !isChase)
                    {
                        SetForward(ctlDir);
                    }
                }
                else
                {
                    SetForward((target.Position - Position).normalized);
                    characterCtrl.agent.updateRotation = false;
                }
            }

            // IsForward is true when the movement since prePos points along the facing, that is,
            // when the dot product with Forward is positive.
            if (isCtlMove || isChase)
            {
                var dir = Position - prePos;

                if (dir != Vector3.zero)
                {
                    IsForward = Vector3.Dot(dir.normalized, this.Forward) > 0;
                }
            }
        }
        /// <summary>
        /// Target-locked dashes move straight at the target until the gap between their edges
        /// reaches zero; timed dashes move by the speed vector until dashTime runs out. In both
        /// cases a NavMesh raycast keeps the unit on the mesh.
        /// </summary>
        public void UpdateDash()
        {
            if (dash.isDoing)
            {
                if (dash.tareget != null)
                {
                    var dir = dash.tareget.Position - Position;
                    if (dir.magnitude - curRadius - dash.tareget.curRadius <= 0)
                    {
                        // On arrival the ray runs from the target back to this unit, so a blocked
                        // line leaves the unit at the NavMesh edge nearest the target.
                        if (NavMesh.Raycast(dash.tareget.Position, Position, out navMeshHit, -1)) SetPos(navMeshHit.position);
                        dash.End();
                    }
                    else SetPos(Position + dir.normalized * dash.lockTaregetSpeed * Helper.logicTimeFloat);
                }
                else
                {
                    dash.dashTime -= Helper.logicTime;
                    if (dash.dashTime <= 0)
                    {
                        dash.End();
                        return;
                    }

                    var pos = Position + dash.speed * Helper.logicTimeFloat;
                    // NavMesh.Raycast returns true when the mesh blocks the line, so the unit
                    // stops at the hit point instead of leaving the mesh.
                    if (NavMesh.Raycast(Position, pos, out navMeshHit, -1)) SetPos(navMeshHit.position);
                    else SetPos(pos);
                }
            }
        }
        /// <summary>
        /// Repeated orders to nearly the same spot while running are ignored. An open straight line
        /// moves directly along moveDir (isDir); a blocked one hands the path to the agent.
        /// </summary>
        public void MoveTo(Vector3 pos)
        {
            if ((IsRunning && IsSameTargetPos(pos))) return;
            if (IsCanMove())
            {
                targetPos = pos;
                IsRunning = true;
                characterCtrl.agent.updatePosition = true;
                RefreshSpeed();
                if (NavMesh.Raycast(Position, pos, out navMeshHit, -1))
                {
                    characterCtrl.MoveTo(pos);
                    isDir = false;
                }
                else
                {
                    isDir = true;
                    this.moveDir = (targetPos - Position).normalized;
                    SetForward(this.moveDir);
                    // Any path still left on the agent is stopped so the agent does not pull
                    // against the direct movement.
                    if (characterCtrl.agent.pathPending || characterCtrl.agent.remainingDistance > characterCtrl.agent.stoppingDistance) characterCtrl.StopMove();
                }
                RefreshAnimation();
            }
        }
        /// <summary>
        /// isCtlMove is always cleared, but the controller and animation are touched only if the
        /// unit was running, so repeat calls do no extra work.
        /// </summary>
        public void StopMove()
        {
            var i = IsRunning;
            IsRunning = false;
            isCtlMove = false;
            if (i)
            {
                characterCtrl.StopMove();
                RefreshAnimation();
            }
        }
        /// <summary>
        /// Targets count as the same when their squared distance is below Helper.stopDistanceSqr.
        /// </summary>
        public bool IsSameTargetPos(Vector3 pos)
        {
            return MathHelper.Less((targetPos - pos).sqrMagnitude, Helper.stopDistanceSqr);
        }
        /// <summary>
        /// Applies forced motion from passiveDisplacement; displacementType is a bit set, so
        /// hit-fly (Up) and knock-back (Back) can run together in one tick.
        /// </summary>
        public virtual void UpdateDisplacement()
        {
            if (passiveDisplacement != null && passiveDisplacement.displacementType > 0)
            {
                if ((passiveDisplacement.displacementType & (int)DisplacementType.Up) > 0)
                {
                    // Hit-fly ends once the unit is at or below 0.1 height.
                    if (Position.y <= 0.1f)
                    {
                        passiveDisplacement.ResetUp();
                    }
                    else
                    {
                        // The unit rises while upTimeHalf stays above zero and falls at the same
                        // vertical speed afterwards; a fall below 0 is clamped to 0 so the Up
                        // branch ends on the next tick.
                        if (passiveDisplacement.upTimeHalf <= 0)
                        {
                            SetPos(Position + new Vector3(0, -passiveDisplacement.speed.y * Helper.logicTimeFloat, 0));
                            if (Position.y < 0) SetPos(new Vector3(Position.x, 0, Position.z));
                        }
                        else
                        {
                            passiveDisplacement.upTimeHalf -= Helper.logicTime;
                            SetPos(Position + new Vector3(0, passiveDisplacement.speed.y * Helper.logicTimeFloat, 0));
                        }
                    }
                }
                if ((passiveDisplacement.displacementType & (int)DisplacementType.Back) > 0)
                {
                    // Knock-back moves horizontally until backTime is used up, and is stopped at
                    // the NavMesh edge by the raycast.
                    passiveDisplacement.backTime -= Helper.logicTime;
                    if (passiveDisplacement.backTime <= 0)
                    {
                        passiveDisplacement.ResetBack();
                    }
                    else
                    {
                        var pos = Position + new Vector3(passiveDisplacement.speed.x * Helper.logicTimeFloat, 0, passiveDisplacement.speed.z * Helper.logicTimeFloat);
                        if (NavMesh.Raycast(Position, pos, out navMeshHit, -1)) SetPos(navMeshHit.position);
                        else SetPos(pos);
                    }
                }
            }
        }
        /// <summary>
        /// Starts hit-fly only for positive height and time and when no NotHitFly counter is
        /// active; the displacement object is created on first use and reused after that.
        /// </summary>
        public void SetHitFly(int height, int upTime)
        {
            if (height > 0 && upTime > 0 && baseEffect[(int)BaseEffectType.NotHitFly] <= 0)
            {
                if (passiveDisplacement == null)
                {
                    passiveDisplacement = new PassiveDisplacement();
                    passiveDisplacement.Init(this);
                }
                passiveDisplacement.SetUp(height, upTime);
            }
        }
        /// <summary>
        /// Knock-back checks the same NotHitFly counter, and only dis needs to be positive.
        /// </summary>
        public void SetHitBack(Vector2 dir, int dis, int backTime)
        {
            if (dis > 0 && baseEffect[(int)BaseEffectType.NotHitFly] <= 0)
            {
                if (passiveDisplacement == null)
                {
                    passiveDisplacement = new PassiveDisplacement();
                    passiveDisplacement.Init(this);
                }
                passiveDisplacement.SetBack(dir, dis, backTime);
            }
        }
        /// <summary>
        /// Dash that homes on a target; dashTime 0 makes UpdateDash take the target branch until
        /// contact.
        /// </summary>
        public void SetDash(int speed, Skill skill, Character target)
        {
            if (dash == null)
            {
                dash = new Dash();
                dash.self = this;
            }
            dash.lockTaregetSpeed = speed * Helper.dis001;
            dash.dashTime = 0;
            dash.tareget = target;
            dash.skill = skill;
            dash.Start();
        }
        /// <summary>
        /// Timed dash along dir; speed is scaled by dis001 and stored as a velocity vector.
        /// </summary>
        public void SetDash(int speed, int dashTime, Vector3 dir, Skill skill)
        {
            if (dash == null)
            {
                dash = new Dash();
                dash.self = this;
            }
            dash.speed = dir * speed * Helper.dis001;
            dash.dashTime = dashTime;
            dash.tareget = null;
            dash.skill = skill;
            dash.Start();
        }
        /// <summary>
        /// Dash to a point: the duration is distance / speed, scaled by Helper.timeZoom into logic
        /// time units, so for example a distance of 4 at a scaled speed of 8 gives 0.5 * timeZoom.
        /// </summary>
        public void SetDash(int speed, Vector3 pos, Skill skill)
        {
            if (dash == null)
            {
                dash = new Dash();
                dash.self = this;
            }
            var dir = pos - Position;
            dash.speed = dir.normalized * speed * Helper.dis001;
            dash.dashTime = (long)(dir.magnitude / (speed * Helper.dis001) * Helper.timeZoom);
            dash.tareget = null;
            dash.skill = skill;
            dash.Start();
        }
        /// <summary>
        /// Rebuilds all 16 attribute slots in index order.
        /// </summary>
        public void BuildCruAttribute()
        {
            for (int i = 0; i < 16; ++i)
            {
                BuildCruAttribute((AttrType)i);
            }
        }
        /// <summary>
        /// Current value = original + original * (percent + star bonus) * percentShrink + flat
        /// value. With original 1000, percent 500 and flat 20, that is 1000 + 1000 * 500 *
        /// percentShrink + 20.
        /// </summary>
        public void BuildCruAttribute(AttrType attrType)
        {
            int index = (int)attrType;
            long orginVal = originalAttrs[index];
            long oldVal = curAttrs[index];
            long percent = (long)percentAttrs[index];
            percent += Helper.GetStarPercent(star, attrType);
            curAttrs[index] = orginVal + (long)(orginVal * percent * Helper.percentShrink) + valAttrs[index];
            if (attrType == AttrType.AtkSpeed || attrType == AttrType.SkillCD)
            {
                // AtkSpeed and SkillCD are capped at i1 of the constant config entry with id 102.
                var maxVal = Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.ConstConfig>(102);
                if (maxVal.i1 < curAttrs[index]) curAttrs[index] = maxVal.i1;
            }
            else if (attrType == AttrType.Speed)
            {
                RefreshSpeed();
            }
            else if (attrType == AttrType.Scale)
            {
                SetScale((float)(curAttrs[index] * Helper.percentShrink));
            }
            else if (attrType == AttrType.Hp)
            {
                // When max hp rises, hp rises by the same amount, and when it falls, hp is
                // clamped. For example max 1000 to 1200 with hp 800 gives 1000, and max 1000 to
                // 900 with hp 950 gives 900; a fresh unit goes from 0 to full this way.
                long add = curAttrs[index] - oldVal;
                if (add > 0)
                {
                    hp += add;
                }
                if (hp > curAttrs[index]) hp = curAttrs[index];
            }
        }
        /// <summary>
        /// Buffs add and later subtract the same flat value, so the order in which they are applied
        /// or removed does not change the result.
        /// </summary>
        public void ChangeAttributeByVal(AttrType attrType, int val, bool isAdd)
        {
            if (isAdd) valAttrs[(int)attrType] += val;
            else valAttrs[(int)attrType] -= val;
            BuildCruAttribute(attrType);
        }
        public void ChangeAttributeByPercent(AttrType attrType, int percent, bool isAdd)
        {
            if (isAdd) percentAttrs[(int)attrType] += percent;
            else percentAttrs[(int)attrType] -= percent;
            BuildCruAttribute(attrType);
        }
        /// <summary>
        /// Raising the star changes the star percent bonus inside BuildCruAttribute, so every
        /// attribute is rebuilt and hp gains any increase in maximum.
        /// </summary>
        public void UpStar()
        {
            star += 1;
            BuildCruAttribute();
            PlayerInputManager.UpStar(this);
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.StarRefresh, 0, 0, this));
            var cf= Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.ConstConfig>(110);
            BattleManager.Instance.CreateFx(cf.i1, this, null, null);
        }
        /// <summary>
        /// A chasing unit moves at three times its speed attribute; does nothing before a
        /// controller exists.
        /// </summary>
        public void RefreshSpeed()
        {
            if (controller != null)
                characterCtrl.SetSpeed(isChase ? speed * 3 : speed);
        }
        /// <summary>
        /// The percent applies to max hp: percent * maxHp * percentShrink, then the fixed-damage
        /// path handles reductions and death.
        /// </summary>
        public void BuffPercentDamage(Buff buff, long percent)
        {
            var val = (long)(curAttrs[(int)AttrType.Hp] * percent * Helper.percentShrink);
            BuffValDamage(buff, val);
        }
        /// <summary>
        /// The NotBuffDamage flag cancels the damage; otherwise the physics or magic reduction
        /// chosen by the buff's attrType shrinks it, hp is subtracted, and at zero the buff owner
        /// is credited with the kill.
        /// </summary>
        public void BuffValDamage(Buff buff, long val)
        {
            if (val <= 0) return;
            if (baseEffect[(int)BaseEffectType.NotBuffDamage] > 0)
                return;
            long txVal = 0;
            if (buff.data.cf.attrType == 1) txVal = curAttrs[(int)AttrType.ReducePhysicsDamage];
            else if (buff.data.cf.attrType == 2) txVal = curAttrs[(int)AttrType.ReduceMagicDamage];
            // For example val 200 with reduction tx removes 200 * tx * percentShrink; the HpDel
            // event carries the reduced value.
            if (txVal > 0) val -= (long)(val * txVal * Helper.percentShrink);
            hp -= val;
            if (hp <= 0)
            {
                hp = 0;
                SetDeath(buff.Owner);
                // Killing a monster with a buff cast by a player-controlled unit calls AddAngle
                // once.
                if (characterType == CharacterType.Monster)
                {
                    if (buff.Caster.isPlayerCtrl)
                    {
                        BattleManager.Instance.AddAngle(DamageType.CommonDamage);
                    }
                }
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpDel,val,(int)DamageType.CommonDamage,this));
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpRefresh, 0, 0, this));
        }
        public void BuffPercentCure(Buff buff, long percent)
        {
            var val = (long)(curAttrs[(int)AttrType.Hp] * percent * Helper.percentShrink);
            BuffValCure(buff, val);
        }
        /// <summary>
        /// Heals are clamped to maxHp, but the HpAdd event still reports the full requested amount.
        /// </summary>
        public void BuffValCure(Buff buff, long val)
        {
            if (val <= 0) return;
            hp += val;
            if (hp > curAttrs[(int)AttrType.Hp]) hp = curAttrs[(int)AttrType.Hp];
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpAdd,val,(int)DamageType.Therapy,this));
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpRefresh, 0, 0, this));
        }
        public void SkillAbsorb(long val)
        {
            if (val <= 0) return;
            hp += val;
            if (hp > curAttrs[(int)AttrType.Hp]) hp = curAttrs[(int)AttrType.Hp];
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpAdd, val, (int)DamageType.Therapy, this));
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpRefresh, 0, 0, this));
        }
        public void SkillCure(long val)
        {
            if (val <= 0) return;
            hp += val;
            if (hp > curAttrs[(int)AttrType.Hp]) hp = curAttrs[(int)AttrType.Hp];
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpAdd, val, (int)DamageType.Therapy, this));
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpRefresh, 0, 0, this));
        }
        /// <summary>
        /// Damage from source may make the behavior tree switch its follow target to the attacker
        /// before hp is reduced. At zero hp a monster killed by a player-controlled source calls
        /// AddAngle, and then SetDeath runs.
        /// </summary>
        public void SkillDamage(long val,Character source, DamageType damageType)
        {
            if(val <= 0) return;
            if (aiAgent.IsActive())
            {
                if (aiAgent.IsSwtichTarget(source.aiAgent))
                {
                    aiAgent.SetFollowTarget(source.aiAgent);
                }
            }
            hp -= val;
            if (hp <= 0)
            {
                hp = 0;
                if (characterType == CharacterType.Monster)
                {
                    if (source.isPlayerCtrl)
                    {
                        BattleManager.Instance.AddAngle(DamageType.CommonDamage);
                    }
                }
                SetDeath(source);
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpDel, val, (int)damageType, this));
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.HpRefresh, 0, 0, this));
        }
        /// <summary>
        /// Restores hp from a millionths value such as CreateRecordInfo stores; the player
        /// character is skipped. For example 500000 with maxHp 1000 gives 500.
        /// </summary>
        public void SetHpPercent(int percent)
        {
            if (cid == PlayerInputManager.playerCharacterId) return;
            hp = (long)(percent * 0.000001 * maxHp);
            // A positive percent that rounds to zero, such as 1 with maxHp 1000 giving 0.001, is
            // raised to 1 so the unit stays alive.
            if (percent > 0 && hp <= 0) hp = 1;
            // Zero hp kills without SetDeath, so no passives, drops or kill counts fire;
            // player-controlled units are only hidden, while others are destroyed at once.
            if (hp <= 0)
            {
                state = State.Death;
                hp = 0;
                deathShow = int.MaxValue;
                if (isPlayerCtrl)
                {
                    EventDispatcher.Instance.Run(new EventPackage(EventIdType.DeleteCharacter, 0, 0, this));
                    Hide();
                }
                else
                {
                    Destroy();
                }
            }
        }
        /// <summary>
        /// Dead units do nothing; otherwise the built-in CommonAI or the loaded behavior tree runs.
        /// </summary>
        public void SmartBehavior()
        {
            if (IsDeath) return;
            if (isCommonAI)
            {
                CommonAI();
                return;
            }
            aiAgent.btexec();
        }
        /// <summary>
        /// Roughly every 150 units of logic time, tries the auto skills in priority order and casts
        /// the first usable one that finds a target.
        /// </summary>
        void CommonAI()
        {
            this.findTargetTime += Helper.logicTime;
            if (this.findTargetTime > 150)
            {
                this.findTargetTime = 0;
                findTarget = null;
                for (int i = 0; i < this.autoSkills.Count; ++i)
                {
                    var skill = this.autoSkills[i];
                    if (skill.isActivating && IsCanUseSkill(skill) == TriggerSkillResult.Success)
                    {
                        findTarget = FindSkillTarget(skill);
                        if (findTarget != null)
                        {
                            UseSkill(skill, findTarget);
                            break;
                        }
                    }
                }
            }
        }
        Character FindPuGongTarget()
        {
            if (this.puGong == null) return null;
            return FindSkillTarget(puGong);
        }
        public void UpdateSkill()
        {
            foreach (var skill in skills)
            {
                skill.Update();
            }
        }
        /// <summary>
        /// Each skill group of the level config is loaded at the skill level derived from lv, and
        /// its array index becomes the skill index.
        /// </summary>
        public void LoadSkill()
        {
            if (lvCf.skills == null || lvCf.skills.Length == 0) return;
            int level = Helper.GetSkillLv(lv);
            for (int i = 0; i < lvCf.skills.Length; ++i)
            {
                LoadSkill(lvCf.skills[i], level, i);
            }
        }
        /// <summary>
        /// Creates each skill of the group and files it by trigger type: 0 and Normal go only into
        /// skills, Auto also goes into the sorted autoSkills list, and every other value is treated
        /// as trigger bits and goes into each matching passive list.
        /// </summary>
        public void LoadSkill(int skillid, int level, int skillIndex)
        {
            var skillGroupDic = Hotfix.Config.ConfigManager.Instance.GetDic<Hotfix.Config.SkillGroupConfig>(skillid);
            if (skillGroupDic != null)
            {
                foreach (var kv in skillGroupDic)
                {
                    Skill skill = null;
                    skill = CreateSkill(kv.Value, level, skillIndex);
                    if (skill != null)
                    {
                        if (skill.data.cf.TriggerType != 0 && skill.data.cf.TriggerType != (int)SkillTriggerType.Normal)
                        {
                            if (skill.data.cf.TriggerType == (int)SkillTriggerType.Auto)
                            {
                                // An active PuGong auto skill becomes puGong; a later one
                                // overwrites an earlier one.
                                if (skill.data.cf.skillType == (int)SkillType.PuGong && skill.isActivating)
                                {
                                    puGong = skill;
                                }
                                // Inserts before the first skill with lower priority, which keeps
                                // descending order and keeps load order among equal priorities.
                                // For example priorities 5,3 plus a new 3 give 5,3,3.
                                int j = 0;
                                for (; j < autoSkills.Count; ++j)
                                {
                                    if (autoSkills[j].priority < skill.priority)
                                    {
                                        break;
                                    }
                                }
                                autoSkills.Insert(j, skill);
                            }
                            else
                            {
                                List<Skill> skillList = null;
                                // For example TriggerType Born|Die lands in both the Born and the
                                // Die lists; an enum member of value 0 can never match.
                                foreach (var triggerType in Enum.GetValues(typeof(SkillTriggerType)))
                                {
                                    if (((int)triggerType & skill.data.cf.TriggerType) > 0)
                                    {
                                        if (!passivitySkillDic.TryGetValue((SkillTriggerType)triggerType, out skillList))
                                        {
                                            skillList = new List<Skill>();
                                            passivitySkillDic.Add((SkillTriggerType)triggerType, skillList);
                                        }
                                        skillList.Add(skill);
                                    }
                                }
                            }
                        }
                        skills.Add(skill);
                    }
                }
            }
            else
            {
                Debug.LogError(string.Format("角色{0}不存在技能组{1}", lvCf.Id, skillid));
            }
        }
        /// <summary>
        /// Returns null when the skill table has no entry for the group's skill id; only group rows
        /// with ParentID 0 start active.
        /// </summary>
        public Skill CreateSkill(Config.SkillGroupConfig skillGroupCf, int level, int skillIndex)
        {
            if (Hotfix.Config.ConfigManager.Instance.GetDic<Hotfix.Config.SkillConfig>(skillGroupCf.Id2) == null)
            {
                Debug.LogError("skillconfig表中不存在 skillId ：" + skillGroupCf.Id2);
                return null;
            }

            Skill skill = new Skill();
            skill.isActivating = skillGroupCf.ParentID == 0;

            skill.Init(skillGroupCf.Id2, level, this, skillIndex, skillGroupCf.Priority, skillGroupCf.Id);

            return skill;
        }
        public void UseSkill(List<Skill> triggerSkills)
        {
            Skill triggerSkill = null;
            for (int i = 0; i < triggerSkills.Count; ++i)
            {
                triggerSkill = triggerSkills[i];
                UseSkill(triggerSkill);
            }
        }
        /// <summary>
        /// Loads the talent's skill group at index 0 and, if the active skill carries the Talent
        /// bit, casts it at once through the checked UseSkill path.
        /// </summary>
        public void AddTalent(Hotfix.Config.TalentConfig talentConfig)
        {
            if (talentConfig.skillId <= 0) return;
            int level = Helper.GetSkillLv(lv);
            LoadSkill(talentConfig.skillId, level, 0);
            var sk = FindActiveSkillByGroup(talentConfig.skillId);
            if (sk != null && (sk.data.cf.TriggerType & (int)SkillTriggerType.Talent) > 0)
            {
                UseSkill(sk);
            }
        }
        /// <summary>
        /// Born, Die and AfterDie passives are cast through the checked UseSkill, which finds
        /// targets. Kill and FriendKilled passives aimed at enemies target param.o1 and the rest
        /// target this unit; other trigger types are ignored here.
        /// </summary>
        public void TriggerPassivitySkills(SkillTriggerType triggerType, FuncParam param)
        {

            List<Skill> skillList = null;
            if (passivitySkillDic.TryGetValue(triggerType, out skillList))
            {
                switch (triggerType)
                {
                    case SkillTriggerType.Born:
                    case SkillTriggerType.Die:
                    case SkillTriggerType.AfterDie:
                        {
                            UseSkill(skillList);
                            break;
                        }
                    case SkillTriggerType.Kill:
                    case SkillTriggerType.FriendKilled:
                        {

                            foreach (var skill in skillList)
                            {
                                if (IsCanUseSkill(skill) == TriggerSkillResult.Success)
                                {
                                    if ((skill.data.cf.SelectCamp & (int)SelectCampType.Enemy) > 0)
                                    {
                                        // SetDeath passes the victim for Kill and the killer for
                                        // FriendKilled; a null killer skips enemy-aimed skills.
                                        if (param.o1 != null) UseSkill(skill, param.o1 as Character);
                                    }
                                    else
                                    {
                                        UseSkill(skill, this);
                                    }
                                }
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }
        public List<Skill> FindPassivitySkills(SkillTriggerType triggerType)
        {
            List<Skill> skillList = null;
            passivitySkillDic.TryGetValue(triggerType, out skillList);
            return skillList;
        }
        /// <summary>
        /// The skill's own check runs first. Instant skills skip the state checks, while
        /// non-instant ones are blocked by a running skill, the NotPuGong and NotSkill flags,
        /// forced displacement or a dash.
        /// </summary>
        public TriggerSkillResult IsCanUseSkill(Skill skill)
        {
            TriggerSkillResult result = skill.IsCanUse();
            if (result != TriggerSkillResult.Success) return result;

            if (!skill.data.cf.Instant)
            {
                if (IsDoingSkill())
                {
                    // A running skill blocks unless it is a continuous PuGong different from this
                    // one, so a continuous puGong can be interrupted by another skill.
                    if (curSkill == skill || curSkill.skillType != SkillType.PuGong || !curSkill.isContinuous) return TriggerSkillResult.DoingSkill;
                }
                if (baseEffect[(int)BaseEffectType.NotPuGong] > 0)
                {
                    if (skill.data.cf.skillType == (int)SkillType.PuGong)
                        return TriggerSkillResult.NotUsePuGong;
                }
                if (baseEffect[(int)BaseEffectType.NotSkill] > 0)
                {
                    if (skill.data.cf.skillType == (int)SkillType.Skill || skill.data.cf.skillType == (int)SkillType.YongQi)
                        return TriggerSkillResult.NotUseSkill;
                }
                if (passiveDisplacement != null && passiveDisplacement.displacementType > 0)
                {
                    return TriggerSkillResult.HitFly;
                }
                if (dash != null && dash.isDoing) return TriggerSkillResult.Fail;
            }
            return result;
        }
        public Skill FindActiveSkillByGroup(int skillGroupId)
        {
            foreach (var sk in skills)
            {
                if (sk.group == skillGroupId && sk.isActivating) return sk;
            }
            return null;
        }
        /// <summary>
        /// Manual cast by skill group: rejected while busy, and the group is loaded on demand. Only
        /// skills whose trigger type is exactly Auto or Normal can be cast, and the target,
        /// position or direction is used by the skill's use type.
        /// </summary>
        public TriggerSkillResult UseSkill(int skillGroupId, Character target, Vector3 targetPos, Vector3 dir)
        {
            if (IsDoingSkill()) return TriggerSkillResult.DoingSkill;
            Skill skill = FindActiveSkillByGroup(skillGroupId);
            if (skill == null)
            {
                int level = 1;
                if (skillGroupId == PlayerInputManager.ZhadanSkillId)
                {
                    // The Zhadan skill's level grows with the local player's level, one step per 5
                    // levels: Lv 12 gives 1 + 2 = 3.
                    level = 1 + Game.localPlayer.baseInfo.Lv / 5;
                }
                LoadSkill(skillGroupId, level, 0);
                skill = FindActiveSkillByGroup(skillGroupId);
            }
            TriggerSkillResult result = TriggerSkillResult.Success;
            if (skill != null)
            {
                if (skill.data.cf.TriggerType != (int)SkillTriggerType.Auto && skill.data.cf.TriggerType != (int)SkillTriggerType.Normal)
                {
                    return TriggerSkillResult.NotUsePassivitySkill;
                }

                result = IsCanUseSkill(skill);
                if (result == TriggerSkillResult.Success)
                {
                    if (skill.data.cf.useType == (int)UseType.Target)
                    {
                        result = skill.TargetFitSkill(target);
                        if (result == TriggerSkillResult.Success)
                        {
                            UseSkill(skill, target);
                        }
                    }
                    else if (skill.useType == UseType.Pos)
                    {
                        UseSkill(skill, targetPos);
                    }
                    else if (skill.useType == UseType.Dir)
                    {
                        // Direction skills aim at targetPos offset by dir.
                        UseSkill(skill, targetPos + dir);
                    }
                }
            }
            else
            {
                result = TriggerSkillResult.Fail;
                Debug.Log(string.Format("不存在技能组{0}", skillGroupId));
            }
            return result;
        }
        public Skill FindSkillByIndex(int skillIndex)
        {
            return skills.Find((skill) =>
            {
                return skill.skillIndex == skillIndex && skill.isActivating;
            });
        }
        public Skill FindSkillByID(int group, int skillId)
        {
            return skills.Find((skill) => (group == skill.group && skill.data.cf.Id == skillId));
        }
        /// <summary>
        /// Non-instant skills break any running skill, become curSkill, turn the unit toward the
        /// target and set the Atk state; instant skills only start and leave curSkill alone.
        /// </summary>
        public void UseSkill(Skill skill, Character target)
        {
            if (!skill.data.cf.Instant)
            {
                if (curSkill != null && curSkill.isExecuting)
                {
                    curSkill.SkillBreak();
                }
                curSkill = skill;
                if (target != null && target != this)
                {
                    SetForward((target.Position - Position).normalized);
                }
                state = State.Atk;
            }
            skill.Start(target, this);
        }
        void UseSkill(Skill skill, Vector3 targetPos)
        {
            if (!skill.data.cf.Instant)
            {
                if (curSkill != null && curSkill.isExecuting)
                {
                    curSkill.SkillBreak();
                }
                curSkill = skill;
                SetForward((targetPos - Position).normalized);
                state = State.Atk;
            }
            skill.Start(targetPos, this);
        }
        /// <summary>
        /// Returns the highest-priority active auto skill that can be used and fits target; skills
        /// that select Self skip the target-fit check.
        /// </summary>
        public Skill SelectSkillFromAuto(Character target)
        {
            TriggerSkillResult result = TriggerSkillResult.Success;
            Skill skill = null;
            for (int i = 0; i < autoSkills.Count; ++i)
            {
                skill = autoSkills[i];
                if (skill.isActivating)
                {
                    result = IsCanUseSkill(skill);
                    if (result == TriggerSkillResult.Success)
                    {
                        if (skill.data.cf.SelectCamp != (int)SelectCampType.Self)
                            result = skill.TargetFitSkill(target);
                        if (result == TriggerSkillResult.Success)
                        {
                            return skill;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Side effect: the found target is stored in the target field even when it is null.
        /// </summary>
        public TriggerSkillResult UseSkill(Skill skill)
        {
            TriggerSkillResult result = IsCanUseSkill(skill);
            if (result == TriggerSkillResult.Success)
            {
                target = FindSkillTarget(skill);
                if (target != null)
                {
                    UseSkill(skill, target);
                }
            }
            return result;
        }
        public bool IsDoingSkill()
        {
            return curSkill != null && curSkill.isExecuting;
        }
        /// <summary>
        /// Movement is blocked by death, a running skill that does not allow moving casts, a dash,
        /// or any NotMove counter.
        /// </summary>
        public bool IsCanMove()
        {
            if (IsDeath) return false;
            if (IsDoingSkill() && !curSkill.data.cf.isMoveCast) return false;
            if (dash != null && dash.isDoing) return false;
            if (baseEffect[(int)BaseEffectType.NotMove] > 0) return false;
            return true;
        }
        public bool IsCanAtk()
        {
            if (IsDeath) return false;
            if (dash != null && dash.isDoing) return false;
            // Attacks are blocked only when both NotPuGong and NotSkill are active, or while
            // displaced.
            if ((baseEffect[(int)BaseEffectType.NotPuGong] > 0 && baseEffect[(int)BaseEffectType.NotSkill] > 0)
                || (passiveDisplacement != null && passiveDisplacement.displacementType > 0)) return false;
            return true;
        }
        /// <summary>
        /// Self skills target this unit; under LockTarget only lockTarget may be chosen, and null
        /// is returned if it does not fit; otherwise FindTargetManager searches within the skill's
        /// use distance.
        /// </summary>
        public Character FindSkillTarget(Skill skill)
        {
            if (skill.data.cf.SelectCamp == (int)SelectCampType.Self) return this;
            if (baseEffect[(int)BaseEffectType.LockTarget] > 0)
            {
                if (skill.TargetFitSkill(lockTarget) != TriggerSkillResult.Success) return null;
                return lockTarget;
            }
            return FindTargetManager.FindTarget(BattleManager.Instance, skill, skill.useDis);
        }
        /// <summary>
        /// Iterates by index through buffIndex so RemoveBuff can adjust the position when a buff is
        /// removed during its own or another buff's update.
        /// </summary>
        public void UpdateBuff()
        {
            buffIndex = 0;
            while (buffIndex < buffs.Count)
            {
                buffs[buffIndex].Update();
                ++buffIndex;
            }
            buffIndex = int.MinValue;
        }
        /// <summary>
        /// Expands a BuffEffectConfig row into its list of base effects and applies each one.
        /// </summary>
        public void SetBaseEffect(int id, Character source = null)
        {
            var cf = Hotfix.Config.ConfigManager.Instance.Get<Config.BuffEffectConfig>(id);
            if (cf == null)
            {
                Debug.LogError(string.Format("BuffEffectConfig not have id({0})", id));
                return;
            }
            if (cf.baseEffects == null || cf.baseEffects.Length == 0) return;
            for (int j = 0; j < cf.baseEffects.Length; ++j)
            {
                SetBaseEffect((BaseEffectType)cf.baseEffects[j], source);
            }
        }
        /// <summary>
        /// Each call adds to the counter. LockTarget takes the latest source, and a running skill
        /// of the blocked kind is broken every time; the other side effects run only when the
        /// counter goes from 0 to 1.
        /// </summary>
        public void SetBaseEffect(BaseEffectType effectType, Character source)
        {
            baseEffect[(int)effectType] += 1;
            if (effectType == BaseEffectType.LockTarget) lockTarget = source;
            if (curSkill != null && curSkill.isExecuting)
            {
                if (effectType == BaseEffectType.NotSkill && curSkill.data.cf.skillType != (int)SkillType.PuGong)
                    curSkill.SkillBreak();
                if (effectType == BaseEffectType.NotPuGong && curSkill.data.cf.skillType == (int)SkillType.PuGong)
                    curSkill.SkillBreak();
            }
            if (baseEffect[(int)effectType] == 1)
            {
                if (effectType == BaseEffectType.NotAniamtion) RefreshAnimation();
                else if (effectType == BaseEffectType.NotMove)
                {
                    if (IsRunning) StopMove();
                }
                else if (effectType == BaseEffectType.NotDisplacement)
                {
                    if (dash != null && dash.isDoing) dash.End();
                }
                else if (effectType == BaseEffectType.NotNavMeshAgent) RefreshAgent();
            }

        }
        public void RemoveBaseEffect(int id)
        {
            var cf = Hotfix.Config.ConfigManager.Instance.Get<Config.BuffEffectConfig>(id);
            if (cf == null)
            {
                Debug.LogError(string.Format("BuffEffectConfig not have id({0})", id));
                return;
            }
            if (cf.baseEffects == null || cf.baseEffects.Length == 0) return;
            for (int j = 0; j < cf.baseEffects.Length; ++j)
            {
                RemoveBaseEffect((BaseEffectType)cf.baseEffects[j]);
            }
        }
        /// <summary>
        /// The counter is floored at 0; leaving the effect (1 to 0) clears lockTarget or refreshes
        /// the animation or the agent.
        /// </summary>
        public void RemoveBaseEffect(BaseEffectType effectType)
        {
            int val = (int)effectType;
            baseEffect[val] -= 1;
            if (baseEffect[val] < 0) baseEffect[val] = 0;
            else if (baseEffect[val] == 0)
            {
                if (effectType == BaseEffectType.LockTarget) lockTarget = null;
                else if (effectType == BaseEffectType.NotAniamtion) RefreshAnimation();
                else if (effectType == BaseEffectType.NotNavMeshAgent) RefreshAgent();
            }
        }
        public void AddBuff(Buff buff)
        {
            this.buffs.Add(buff);
            buff.Start();
        }
        public void RemoveSkillEffect(Entity entity, Skill skill)
        {
            for (int i = buffs.Count - 1; i >= 0; --i)
            {
                if (buffs[i].sourceSkill == skill && buffs[i].sourceSkillEntity == entity)
                {
                    buffs[i].Dispose();
                }
            }
        }
        /// <summary>
        /// Besides checking, this changes state: Replace removes existing buffs of the same id, and
        /// ResetTime refreshes an existing one and rejects the new one. The layer cap is checked
        /// before any of these.
        /// </summary>
        public bool IsCanAddBuff(BuffData buffData)
        {
            if (IsDeath) return false;
            if (baseEffect[(int)BaseEffectType.NotBuff] > 0) return false;
            if (buffData.cf.isDebuff && baseEffect[(int)BaseEffectType.NotNegativeEffect] > 0) return false;
            if (buffData.cf.MaxOverlayLayer > 0 && GetSameBuffNumberByID(buffData.cf.Id) >= buffData.cf.MaxOverlayLayer) return false;
            if (buffData.cf.Overlay == (int)OverlayType.Replace) RemoveBuffByID(buffData.cf.Id);// remove后会导致整个buff顺序变化
            else if (buffData.cf.Overlay == (int)OverlayType.Skip) { if (IsExistSameIDBuff(buffData.cf.Id)) return false; }
            else if (buffData.cf.Overlay == (int)OverlayType.ResetTime)
            {
                var buff = FindSingleSameBuffByID(buffData.cf.Id);
                if (buff != null)
                {
                    buff.ResetTime();
                    return false;
                }
            }
            return true;
        }
        public int GetSameBuffNumberByID(int id)
        {
            int num = 0;
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].cid == id)
                {
                    num++;
                }
            }
            return num;
        }
        public bool IsExistSameIDBuff(int id)
        {
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].cid == id)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Walks backwards so removals during Dispose do not shift the entries still to visit.
        /// </summary>
        public void RemoveBuffByID(int id)
        {
            Buff buff = null;
            for (int i = buffs.Count - 1; i >= 0; --i)
            {
                buff = buffs[i];
                if (buff.cid == id)
                {
                    buff.Dispose();
                }
            }

        }
        public void RemoveBuffByUid(long id)
        {
            Buff buff = null;
            for (int i = buffs.Count - 1; i >= 0; --i)
            {
                buff = buffs[i];
                if (buff.id == id)
                {
                    buff.Dispose();
                    return;
                }
            }

        }
        /// <summary>
        /// During UpdateBuff, removing a buff at or before the current index moves buffIndex back
        /// one. For example at index 2, removing index 1 sets it to 1, and the ++ then visits the
        /// buff that moved into slot 2.
        /// </summary>
        public void RemoveBuff(Buff buff)
        {
            buff.Dispose();
            if (buffIndex >= 0)
            {
                int index = buffs.FindIndex((Buff x) => { return x == buff; });
                if (index < 0) return;
                if (index <= buffIndex)
                {
                    buffIndex -= 1;
                }
                buffs.RemoveAt(index);

            }
            else buffs.Remove(buff);
        }
        public Buff FindSingleSameBuffByID(int id)
        {
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].data.cf.Id == id)
                {
                    return buffs[i];
                }
            }
            return null;
        }
        /// <summary>
        /// The shield class comes from the buff's Ability value, and instances are taken from the
        /// object pool.
        /// </summary>
        public Shield CreateShield(Buff source)
        {
            Shield shield = null;
            switch ((ShieldType)source.data.cf.Ability)
            {
                case ShieldType.TotalSupportDamage:
                    shield = ObjectPoolManager.Take<TotalShield>();
                    break;
                case ShieldType.OnceSupportDamage:
                    shield = ObjectPoolManager.Take<OnceShield>();
                    break;
                default:
                    Debug.LogError("not exsit ability : " + source.data.cf.Ability + " source buff id : " + source.data.cf.Id);
                    break;
            }
            shield.Init(source);
            shields.Add(shield);
            return shield;
        }
        public void RemoveShield(Buff source)
        {
            if (source.shield == null) return;
            shields.Remove(source.shield);
        }
        /// <summary>
        /// The ability class is found by name: the AbilityType member name for the buff's Ability
        /// value is appended to "Hotfix.Battle." and created through the hotfix instance factory
        /// and the pool.
        /// </summary>
        public Ability CreateAbility(Buff source)
        {
            var name = Enum.GetName(typeof(AbilityType), source.data.cf.Ability);
            var ability = (Ability)ObjectPoolManager.Take(Begin.Instance.CreateHotfixInstance("Hotfix.Battle." + name));
            if (ability == null)
            {
                Debug.LogError("Not Exist Class Hotfix.Battle." + name);
            }
            ability.Init(source);
            abilitys.Add(ability);
            return ability;
        }
        public void RemoveAbility(Buff source)
        {
            if (source.ability == null) return;
            abilitys.Remove(source.ability);
        }
        /// <summary>
        /// Fires only the first ability of the given type that can trigger, and reports whether one
        /// fired.
        /// </summary>
        public bool TriggerAbility(AbilityType abilityType, Character target)
        {
            foreach (var b in abilitys)
            {
                if (b.abilityType == abilityType)
                {
                    if (b.IsCanTrigger(new FuncParam(0, 0, target)))
                    {
                        b.Trigger(new FuncParam(0, 0, target));
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Tries this unit, then the player character if this unit is player-controlled, then each
        /// ally from FindTargets; the pooled list is returned on both exit paths.
        /// </summary>
        public bool TriggerAbility_EveryOne(AbilityType abilityType, Character target)
        {
            if (TriggerAbility(abilityType, target)) return true;
            if (isPlayerCtrl && PlayerInputManager.playerCharacter.TriggerAbility(abilityType, target)) return true;
            List<Character> cList = ListPoolManager.Take<Character>();
            BattleManager.Instance.FindTargets(cList, (int)SelectCampType.MySide, this, false);
            foreach (var c in cList)
            {
                if (c.TriggerAbility(abilityType, target))
                {
                    ListPoolManager.Back(cList);
                    return true;
                }
            }
            ListPoolManager.Back(cList);
            return false;
        }
        public void SetForwardTarget()
        {
            var dir = Vector3.zero;
            SetForward(dir.normalized);
        }
        public void SetCamp(int camp)
        {
            this.camp = camp;
        }
        /// <summary>
        /// Order matters: the running skill is broken, the state becomes Death, the killer's Kill
        /// passives and the allies' FriendKilled passives fire, movement is reset, and the death
        /// stages are set up before the drop, the Die passives and the delete event.
        /// </summary>
        public void SetDeath(Character source)
        {
            if (curSkill != null && curSkill.isExecuting)
            {
                curSkill.SkillBreak();
            }
            state = State.Death;
            if (source != null)
                source.TriggerPassivitySkills(SkillTriggerType.Kill, new FuncParam(0, 0, this));

            List<Character> cList = ListPoolManager.Take<Character>();
            BattleManager.Instance.FindTargets(cList, (int)SelectCampType.MySide, this, true);
            foreach (var c in cList)
            {
                c.TriggerPassivitySkills(SkillTriggerType.FriendKilled, new FuncParam(0, 0, source));
            }
            ListPoolManager.Back(cList);
            death_time = 0;
            bloodWaterId = 0;
            IsRunning = false;
            isChase = false;
            this.isCtlMove = false;
            chaseTarget = null;
            RefreshAgent();
            RefreshAnimation();
            // Traps, boxes and the Player skip the animation stages and go straight to stage 3;
            // other units take the action and corpse times from the constant config entry with id
            // 95.
            if (characterType == CharacterType.Trap || characterType == CharacterType.Box || characterType == CharacterType.Player)
            {
                deathShow = 3;
                corpseTime = 0;
                deathActionTime = 0;
            }
            else
            {
                deathShow = 0;
                var deathCf = Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.ConstConfig>(95);
                corpseTime = deathCf.i1;
                deathActionTime = deathCf.i2;
            }
            if (cf != null && cf.dropId > 0)
            {
                BattleManager.Instance.CreateItem(cf.dropId, Position);
            }
            TriggerPassivitySkills(SkillTriggerType.Die, default(FuncParam));

            EventDispatcher.Instance.Run(new EventPackage(EventIdType.DeleteCharacter, 0, 0, this));
            // Kills by camp 1 units add to PlayerInputManager's kill count.
            if (source != null && source.camp == 1) PlayerInputManager.AddKillNum();
        }
        /// <summary>
        /// Removes the unit at once with no death stages; deathShow at int.MaxValue keeps RemoveDec
        /// from acting afterwards.
        /// </summary>
        public void ImmediatelyDestory()
        {
            if (curSkill != null && curSkill.isExecuting)
            {
                curSkill.SkillBreak();
            }
            state = State.Death;
            deathShow = int.MaxValue;
            RefreshAgent();
            Destroy();
        }
        /// <summary>
        /// Hides the body, plays the effect from the constant config entry with id 96 and jumps to
        /// stage 3, which later hides or destroys the unit.
        /// </summary>
        public void Explosion()
        {
            Hide();
            this.isExplosion = true;
            deathShow = 3;
            var cf= Hotfix.Config.ConfigManager.Instance.Get<Hotfix.Config.ConstConfig>(96);
            BattleManager.Instance.CreateFx(cf.i1, Position, Forward);
        }
        /// <summary>
        /// Respawns at initPos facing forward with full hp and raises the create event again.
        /// </summary>
        public void Resurrection()
        {
            this.isExplosion = false;

            Show();
            state = State.Idle;
            RefreshAgent();
            SetPos(initPos, true);
            SetForward(Vector3.forward);
            hp = curAttrs[(int)AttrType.Hp];
            if (controller != null)
            {
                controller.Show();
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.CreateCharacter, 0, 0, this));
        }
        public void PlayAnimation(string name)
        {
            curAni = name;
            RefreshAnimation();
        }
        public void StopCurAnimation()
        {
            if (controller == null) return;
            characterCtrl.StopCurAnimation();
            curAni = string.Empty;
            RefreshAnimation();
        }
        public void RefreshAnimation()
        {
            if (controller != null)
                characterCtrl.RefreshAnimation();
        }
        /// <summary>
        /// Returns 0 while paused or under NotAniamtion. Running scales by current over original
        /// speed (120 over 100 gives 1.2), and a running skill's own speed overrides that.
        /// </summary>
        public float GetAnimationSpeed()
        {
            if (BattleManager.Instance.isPause) return 0;
            if (baseEffect[(int)BaseEffectType.NotAniamtion] > 0) return 0;
            float speed = 1;
            if (IsRunning)
            {
                speed = (float)(curAttrs[(int)AttrType.Speed]) / (float)originalAttrs[(int)AttrType.Speed];
            }
            if (curSkill != null && curSkill.isExecuting) speed = curSkill.GetAimationSpeed();
            return speed;
        }
        public void PlaySound(int soundId)
        {
            if (controller != null)
                controller.PlaySound(soundId, true);
        }
        public void StopSound(int soundId)
        {
            if (controller != null)
                controller.StopSound(soundId);
        }
        public void RefreshAgent()
        {
            if (controller != null)
                characterCtrl.RefreshAgent();
        }

        /// <summary>
        /// 到目标，单位半径外围的距离
        /// </summary>
        public float Distance(Entity target)
        {
            // Edge-to-edge distance, which is negative when the two units overlap.
            return Vector3.Distance(Position, target.Position) - target.curRadius - curRadius;
        }
        /// <summary>
        /// 到目标中心距离
        /// </summary>
        public float SrqDistance(Character target) //dis to target center
        {
            var dir = Position - target.Position;
            return dir.sqrMagnitude;
        }
        public Character FindEnemyTarget(int inRange)
        {
            return BattleManager.Instance.FindNear((int)SelectCampType.Enemy, this, inRange);
        }
        /// <summary>
        /// A trackRadius of zero or less means no limit; otherwise the squared distance from
        /// initPos is compared with trackRadius squared times Helper.dis00001.
        /// </summary>
        public bool IsInTrackRange(Entity target)
        {
            if (cf.trackRadius <= 0) return true;
            var dir = target.Position - initPos;
            return MathHelper.Less(dir.sqrMagnitude, cf.trackRadius * cf.trackRadius * Helper.dis00001);
        }
        /// <summary>
        /// Same rule as IsInTrackRange but with patrolRadius.
        /// </summary>
        public bool IsInPatrolRange(Entity target)
        {
            if (cf.patrolRadius <= 0) return true;
            var dir = target.Position - initPos;
            return MathHelper.Less(dir.sqrMagnitude, cf.patrolRadius * cf.patrolRadius * Helper.dis00001);
        }
        public bool IsInPatrolRange(Vector3 pos)
        {
            if (cf.patrolRadius <= 0) return true;
            var dir = pos - initPos;
            return MathHelper.Less(dir.sqrMagnitude, cf.patrolRadius * cf.patrolRadius * Helper.dis00001);
        }
        public float Distance(Vector3 pos)
        {
            return Vector3.Distance(this.Position, pos);
        }
        public float SqrDistance(Vector3 pos)
        {
            var dir = pos - this.Position;
            return dir.sqrMagnitude;
        }
        /// <summary>
        /// True when the target is farther than remoteRadius; zero or less always allows.
        /// </summary>
        public bool IsCanRemote(Entity target)
        {
            if (cf.remoteRadius <= 0) return true;
            var dir = target.Position - Position;
            return MathHelper.Great(dir.sqrMagnitude, cf.remoteRadius * cf.remoteRadius * Helper.dis00001);
        }
    }
}
