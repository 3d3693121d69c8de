/*
 * Runs one battle session as a lazily created singleton. Init reads the level config and the scene
 * camera, Start spawns heroes, traps and boxes, and the Update, FixedUpdate and LateUpdate calls
 * then drive every character, effect and entity until a result or a layer change. FixedUpdate
 * spreads logic across numbered fragments: queued player input and character logic run on fragment
 * 1, AI on fragment 2, and entities, refresh rules, rescue spawns and the wave, layer and defeat
 * checks on the last fragment. The character, effect and entity lists share a loop index with
 * their Remove methods, which shift it back so removals during iteration skip nothing. Layer
 * completion, challenge start and challenge end go through awaited server calls, and their success
 * flags gate the transition countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Data;
using FairyGUI;
using Hotfix.Config;
using Hotfix.Level;
using UnityEngine;
using UnityEngine.AI;
using Random = System.Random;

namespace Hotfix.Battle
{
    /// <summary>
    /// Holds all per-battle state. Disposer drops the singleton, so the next Instance access starts
    /// from a fresh object with default field values.
    /// </summary>
    public class BattleManager 
    {
        /// <summary>
        /// Backing field for Instance. It is null until the first read and is set back to null by
        /// Disposer.
        /// </summary>
        private static BattleManager instance;
        
        public static BattleManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BattleManager();
                }

                return instance;
            }
        }

        /// <summary>
        /// Current level and layer config. FinishLayer moves it to the next layer, or sets it to
        /// null after the last one, which IsPassLevel then treats as passed.
        /// </summary>
        public SceneLevelConfig levelCf;

        /// <summary>
        /// Live characters iterated by Update, FixedUpdate and the finder methods. CreateTrap,
        /// CreateAllEntity and Create add to it directly; CreateHero does not add here itself.
        /// </summary>
        public List<Character> characters = new List<Character>();
        private List<FxController> fxs = new List<FxController>();
        public List<Entity> entitys = new List<Entity>();
        
        /// <summary>
        /// These three hold the current position of the loops over characters, fxs and entitys, or
        /// int.MinValue when no loop is running. The Remove methods read them to tell whether they
        /// must shift a running loop back.
        /// </summary>
        private int characterIndex = int.MinValue;
        private int fxIndex = int.MinValue;
        private int entityIndex = int.MinValue;
        
        /// <summary>
        /// Last issued id. GetId pre-increments it, so after Init the first id is 1 and 0 is never
        /// issued, which lets CreateFx return 0 as a failure value.
        /// </summary>
        public long idIndex;
        /// <summary>
        /// Gate for Update, FixedUpdate and LateUpdate. Start sets it; FinishTransitionPause,
        /// ToBattleResult and End clear it.
        /// </summary>
        public bool isStart;
        public bool isBattleResult; // 战斗胜利
        /// <summary>
        /// Set to 3000 by TransitionPause and lowered by Helper.logicTime once per fragment cycle,
        /// only while isBattle is false. While it is above zero, the wave and defeat checks are
        /// skipped.
        /// </summary>
        public long transitionPauseTime; // 过渡暂住
        /// <summary>
        /// While positive, FixedUpdate skips all logic and subtracts logicTimeFloat /
        /// fragmentationTotal per step, so one full fragment cycle removes one logicTimeFloat.
        /// </summary>
        public float startTime; // 倒计时
        private Vector3 camera_init_pos; // 原相机坐标
        private Quaternion camera_init_rotation; // 原相机朝向

        /// <summary>
        /// Refresh rules of the current wave. NextWave replaces them, and the last fragment calls
        /// Update on each one.
        /// </summary>
        public List<RefreshRule> rules = new List<RefreshRule>();

        /// <summary>
        /// Shared source for every random roll in this class. Init replaces it with a new unseeded
        /// instance.
        /// </summary>
        private Random random = new Random();
        private int passTime = 0;
        public bool isGuaJi
        {
            get
            {
                // Levels whose Id2 exceeds 1000 take the isGuaJi branches: a different monster
                // cap, no rescue spawns, hero seats around the map centre, and a wave check that
                // only lets the first wave start.
                return levelCf != null && levelCf.Id2 > 1000;
            }
        }

        /// <summary>
        /// Profiling buffer. Each timed fragment appends its run time, and FixedUpdate logs and
        /// clears the buffer after more than 3 seconds of accumulated fixed time.
        /// </summary>
        private StringBuilder cost = new StringBuilder(3000);
        private string spaceStr = " ";
        
        /// <summary>
        /// Init copies the scene camera position here, and the follow camera keeps this offset from
        /// the party's watchpoint.
        /// </summary>
        public Vector3 cameraOffset = Vector3.zero; // 相机偏移值
        /// <summary>
        /// Raised by AddAngle. When it passes 100 it resets to 0 and fires the player's
        /// angleSkillId.
        /// </summary>
        public int angle = 0; // 怒气值
        /// <summary>
        /// Index of the next wave in levelCf.ruleIds. NextWave reads ruleIds[wave] and then
        /// increments it, so after the last wave it equals ruleIds.Length and IsEndLayer is true.
        /// </summary>
        public int wave = 0; // 波次
        /// <summary>
        /// Countdown until CreateSufferer. Start sets it to ConstConfig 100 i1, Rescue resets it to
        /// i2, and the last fragment lowers it by Helper.logicTime while it is positive.
        /// </summary>
        public long refreshSuffererTime;
        /// <summary>
        /// GameObject carrying the LocalNavMeshBuilder of the current random map. LoadRandomMap
        /// destroys it before building a new one.
        /// </summary>
        private GameObject navMesh;
        /// <summary>
        /// Set by CreateSufferer and cleared by Rescue.
        /// </summary>
        public SuffererEntity suffererEntity; // 解救对象
        
        public int curLogicFrame = 0;
        /// <summary>
        /// Position in the fragment cycle, from 1 to Helper.fragmentationTotal while a battle runs.
        /// It is 0 after Start until the first FixedUpdate.
        /// </summary>
        public int fragmentation = 0;
        public bool isPause = false;
        /// <summary>
        /// True while fighting. FixedUpdate counts down transitionPauseTime only when this is
        /// false, so FinishLayer holds the countdown until the server confirms the pass.
        /// </summary>
        public bool isBattle;
        /// <summary>
        /// Cap read by IsCanCreateMonster. Init sets it from ConstConfig 105: i2 for isGuaJi
        /// levels, i1 otherwise.
        /// </summary>
        public int maxMonsterCount; // 最大怪物数量

        /// <summary>
        /// True on fragment 1, the fragment where queued input and character FixedUpdate run.
        /// </summary>
        public bool isFirstFragmentation
        {
            get
            {
                return fragmentation == 1;
            }
        }
        
        /// <summary>
        /// Ends the battle: stops the loops, disposes all content, drops the singleton, removes
        /// NavMesh data and cleans the behaviac workspace if it was initialised. Callers still
        /// holding this object keep working on the old state.
        /// </summary>
        public void Disposer()
        {
            this.isStart = false;
            this.isPause = false;
            this.startTime = 0;
            
            this.ClearEntity();
 
            // After this, BattleManager.Instance creates a new manager, so everything set by Init
            // and Start has to be set again.
            instance = null;

            // Removes every NavMesh data set loaded in the scene, not only the one built by
            // LoadRandomMap. The navMesh GameObject itself is not destroyed here.
            NavMesh.RemoveAllNavMeshData();
            if (behaviac.Workspace.Instance.IsInited)
            {
                behaviac.Workspace.Instance.Cleanup();
            }
        }

        /// <summary>
        /// Disposes every character, effect and entity. It uses the shared loop indexes, so
        /// removals triggered during disposal keep the loops in step.
        /// </summary>
        public void ClearEntity()
        {
            characterIndex = 0;
            while (characterIndex < characters.Count)
            {
                characters[characterIndex].Dispose();
                characterIndex++;
            }
            characterIndex = int.MinValue;
            
            fxIndex = 0;
            while (fxIndex < fxs.Count)
            {
                // RemoveFx shifts fxIndex back when it removes at or before it. Removing index 0
                // with fxIndex at 0 makes it -1, the ++ brings it back to 0, and the next effect
                // is handled. A shared bound effect with bingNum above 1 is only decremented, and
                // the loop moves past it.
                this.RemoveFx(fxs[fxIndex].uid);
                fxIndex++;
            }
            fxIndex = int.MinValue;
            
            entityIndex = 0;
            while (entityIndex < entitys.Count)
            {
                entitys[entityIndex].Dispose();
                entityIndex++;
            }
            entityIndex = int.MinValue;
            
            PlayerInputManager.Clear();
        }

        /// <summary>
        /// Prepares a battle without spawning anything. It loads the level config, resets counters
        /// and flags, takes over the scene camera and reads the monster cap; Start must follow.
        /// </summary>
        public void Init(int levelId,int layerId)
        {
            this.levelCf = ConfigManager.Instance.Get<SceneLevelConfig>(levelId, layerId);

            this.random = new Random();
            
            FindTargetManager.Init();
            
            behaviac.Workspace.Instance.FileFormat = behaviac.Workspace.EFileFormat.EFF_cs;
            
            // If the scene has an object named "Main Camera", its position becomes cameraOffset
            // and its rotation the initial rotation. The object is then deactivated, so
            // Camera.main must find another active camera. Without such an object, both values
            // keep what this instance already held.
            if (GameObject.Find("Main Camera") != null)
            {
                var mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
                cameraOffset = mainCamera.transform.position;
                camera_init_rotation = mainCamera.transform.localRotation;
                mainCamera.gameObject.SetActive(false);
                Camera.main.orthographicSize = mainCamera.GetComponent<Camera>().orthographicSize;
            }

            Camera.main.transform.localRotation = camera_init_rotation; // 设置相机朝向
            angle = 0;
            idIndex = 0;
            startTime = 0;
            Camera.main.GetComponent<TBPan>().enabled = false;
            isStart = false;
            isBattle = false;
            PlayerInputManager.Init();
            
            // The monster cap depends on isGuaJi, which reads the levelCf loaded above, so that
            // load has to come first.
            var constCf = ConfigManager.Instance.Get<ConstConfig>(105);
            maxMonsterCount = isGuaJi ? constCf.i2 : constCf.i1;
        }

        /// <summary>
        /// Starts the fight for the current levelCf. It resets wave, fragment and transition state
        /// and drops any queued input, then spawns heroes and level entities. The camera is placed
        /// only afterwards, because InitCamera follows the heroes' positions.
        /// </summary>
        public void Start()
        {
            this.passTime = 0;
            this.wave = 0;
            this.fragmentation = 0;
            this.curLogicFrame = 0;
            this.transitionPauseTime = 0;
            this.isBattleResult = false;
            this.isBattle = true;
            // Discards input ops left from a previous run so they are not applied on the first
            // fragment.
            this.frameOps.Clear();

            PlayerInputManager.LayerInit();
            
            CreateHero(Game.localPlayer.heroData.LevelRecord);
            CreateAllEntity();
            InitCamera();
            
            isStart = true;
            isPause = false;
            var constCf = ConfigManager.Instance.Get<ConstConfig>(100);
            // First rescue delay. Rescue later switches to the i2 value of the same config row.
            refreshSuffererTime = constCf.i1;
        }
        
        // 销毁关卡内容
        public void LevelClear()
        {
            this.ClearEntity();
        }

        // 加载随机地图
        public void LoadRandomMap(int levelId,int layerId)
        {
            if (navMesh != null)
            {
                navMesh.SetActive(false);
                // DestroyImmediate removes the old builder at once, so it no longer exists when
                // the new builder is created below.
                UnityEngine.Object.DestroyImmediate(navMesh);
                navMesh = null;
            }
            
            // Field-by-field copy from the config table type into the Hotfix.Level type that
            // RandomMapTool.curCf holds. A new table field has to be added here as well.
            var curCf = new Hotfix.Level.RandomSceneConfig();
            this.levelCf = ConfigManager.Instance.Get<SceneLevelConfig>(levelId, layerId);
            var randomSceneCf = ConfigManager.Instance.Get<Hotfix.Config.RandomSceneConfig>(this.levelCf.randomSceneId);
            curCf.size_length = randomSceneCf.size_length;
            curCf.size_width = randomSceneCf.size_width;
            curCf.grid_size = randomSceneCf.grid_size;
            curCf.grid_offset = new Vector2(randomSceneCf.grid_offset_x,randomSceneCf.grid_offset_z);
            curCf.ground = randomSceneCf.ground;
            curCf.road_ground = randomSceneCf.road_ground;
            curCf.park_ground = randomSceneCf.park_ground;
            curCf.fence = randomSceneCf.fence;
            curCf.mainRoad_size = randomSceneCf.mainRoad_size;
            curCf.mainRoad_minCount = randomSceneCf.mainRoad_minCount;
            curCf.mainRoad_maxCount = randomSceneCf.mainRoad_maxCount;
            curCf.mainRoad_gap = randomSceneCf.mainRoad_gap;
            curCf.sideRoad_size = randomSceneCf.sideRoad_size;
            curCf.sideRoad_minCount = randomSceneCf.sideRoad_minCount;
            curCf.sideRoad_maxCount = randomSceneCf.sideRoad_maxCount;
            curCf.sideRoad_gap = randomSceneCf.sideRoad_gap;
            curCf.delete_road_percent = randomSceneCf.delete_road_percent;
            curCf.wall = randomSceneCf.wall;
            curCf.wall_length_min = randomSceneCf.wall_length_min;
            curCf.wall_length_max = randomSceneCf.wall_length_max;
            curCf.wall_minCount = randomSceneCf.wall_minCount;
            curCf.wall_maxCount = randomSceneCf.wall_maxCount;
            curCf.park_minCount = randomSceneCf.park_minCount;
            curCf.park_maxCount = randomSceneCf.park_maxCount;
            curCf.park_min_side = randomSceneCf.park_min_side;
            curCf.park_percent = randomSceneCf.park_percent;
            curCf.builds = randomSceneCf.builds;
            curCf.build_precent = randomSceneCf.build_precent;
            curCf.empty_decorations = randomSceneCf.empty_decorations;
            curCf.empty_decorations_precent = randomSceneCf.empty_decorations_precent;
            curCf.road_decorations = randomSceneCf.road_decorations;
            curCf.road_decorations_precent = randomSceneCf.road_decorations_precent;
            curCf.park_decorations = randomSceneCf.park_decorations;
            curCf.park_decorations_precent = randomSceneCf.park_decorations_precent;
            
            RandomMapTool.isRunning = true;
            RandomMapTool.curCf = curCf;
            RandomMapTool.Create();
            //动态创建 ，开启导航功能
            navMesh = new GameObject("LocalNavMeshBuilder");
            var meshBuilder = navMesh.AddComponent<LocalNavMeshBuilder>();
            // The builder volume is centred on the map, spans it fully and has a height of 20. For
            // a 100 by 60 scene it sits at (50, 0, 30) with size (100, 20, 60).
            meshBuilder.transform.position = new Vector3(RandomMapTool.scene_length*0.5f, 0, RandomMapTool.scene_width*0.5f);
            meshBuilder.m_Size = new Vector3(RandomMapTool.scene_length,20f,RandomMapTool.scene_width);
            meshBuilder.UpdateNavMesh();
        }
        
        // 初始化相机
        public void InitCamera()
        {
            var watchpoint = CptSurvivorWatchpoint();
            watchpoint.y = 0;
            Camera.main.transform.position = watchpoint + this.cameraOffset;
        }
        
        /// <summary>
        /// Each frame the camera covers 15 percent of the remaining distance toward the watchpoint,
        /// easing in over several frames. A watchpoint of exactly zero, which an empty party gives,
        /// leaves the camera where it is.
        /// </summary>
        public void LateUpdate()
        {
            if (!this.isStart || this.isPause) return;
            
            var watchpoint = CptSurvivorWatchpoint();
            if (watchpoint != Vector3.zero)
            {
                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, watchpoint + this.cameraOffset, 0.15f);
            }
        }

        /// <summary>
        /// Per-frame update of every character, effect and entity. Each loop re-reads Count, so
        /// items appended during a loop are also updated in the same frame. The audio listener then
        /// follows the player character.
        /// </summary>
        public void Update()
        {
            if (!this.isStart || this.isPause) return;
            
            characterIndex = 0;
            while (characterIndex < this.characters.Count) 
            {
                this.characters[characterIndex].Update();
                characterIndex++;
            }
            characterIndex = int.MinValue;
            
            fxIndex = 0;
            while (fxIndex < this.fxs.Count) 
            {
                this.fxs[fxIndex].Update();
                fxIndex++;
            }
            fxIndex = int.MinValue;
            
            entityIndex = 0;
            while (entityIndex < this.entitys.Count) 
            {
                this.entitys[entityIndex].Update();
                entityIndex++;
            }
            entityIndex = int.MinValue;
            
            if (PlayerInputManager.playerCharacter != null)
                Begin.Instance.audioListener.transform.position = PlayerInputManager.playerCharacter.Position;
        }

        private float preTime = 0;

        /// <summary>
        /// Spreads battle logic over Helper.fragmentationTotal fixed steps. The branches are tested
        /// in order, so the last-fragment work runs only when fragmentationTotal is above 2. With a
        /// total of 4: fragment 1 handles input and character FixedUpdate, fragment 2 runs AI,
        /// fragment 3 does nothing, and fragment 4 handles entities, rules and waves.
        /// </summary>
        public void FixedUpdate()
        {
            if (!this.isStart || this.isPause) return;

            // Accumulates only while the battle runs, and decides when the profiling buffer is
            // flushed.
            this.preTime += Time.fixedDeltaTime;
            
            // Wraps the counter before incrementing, so it runs from 1 to fragmentationTotal. With
            // a total of 4 the sequence is 1, 2, 3, 4, 1 and so on.
            if (fragmentation >= Helper.fragmentationTotal)
            {
                fragmentation = 0;
            }
            fragmentation++;

            // During the start countdown the fragment counter still advances, but nothing else
            // runs.
            if (startTime > 0)
            {
                startTime -= Helper.logicTimeFloat / Helper.fragmentationTotal;
                return;
            }
            
            // Starts a run-time measurement on the fragment chosen by Begin.Instance.decLogic. The
            // matching end is at the bottom of this method.
            if (Begin.Instance.decLogic == fragmentation)
            {
                Game.RestartRunTimeDec();
            }

            if (fragmentation == 1)
            {
                // Input is applied before character FixedUpdate, so moves and skills queued since
                // the last cycle take effect in the same step.
                HandleFrameOp();
                
                characterIndex = 0;
                while (characterIndex < this.characters.Count) 
                {
                    this.characters[characterIndex].FixedUpdate();
                    characterIndex++;
                }
                characterIndex = int.MinValue;
            }
            else if (fragmentation == 2)
            {
                characterIndex = 0;
                while (characterIndex < this.characters.Count) 
                {
                    this.characters[characterIndex].AIUpdate();
                    characterIndex++;
                }
                characterIndex = int.MinValue;
            }
            // 最后一片执行
            else if (fragmentation == Helper.fragmentationTotal)
            {
                this.entityIndex = 0;
                while (this.entityIndex < this.entitys.Count) 
                {
                    this.entitys[entityIndex].FixedUpdate();
                    this.entityIndex++;
                }
                this.entityIndex = int.MinValue;
        
                foreach (var rule in this.rules)
                {
                    rule.Update();
                }
        
                // 解救生成
                if (!this.isGuaJi && this.refreshSuffererTime > 0)
                {
                    this.refreshSuffererTime -= Helper.logicTime;
                    if (this.refreshSuffererTime <= 0)
                    {
                        this.CreateSufferer();
                    }
                }
        
                // While the transition countdown is positive, the defeat and wave checks are
                // skipped. When it reaches zero, a wiped party goes to the result screen;
                // otherwise FinishTransitionPause chooses between the result and the next layer.
                if (this.transitionPauseTime > 0)
                {
                    // 当未战斗中
                    if (!this.isBattle)
                    {
                        this.transitionPauseTime -= Helper.logicTime;
                        if (this.transitionPauseTime <= 0)
                        {
                            if (PlayerInputManager.IsAllDeath())
                            {
                                this.ToBattleResult();
                            }
                            else
                            {
                                this.FinishTransitionPause();
                            }
                        }
                    }
                }
                else
                {
                    // On defeat, isBattle is set false first, so the countdown starts right away
                    // and the transition pause plays before the result.
                    if (PlayerInputManager.IsAllDeath())
                    {
                        this.isBattle = false;
                        this.TransitionPause();
                    }
                    else if (this.IsWaveEnd())
                    {
                        if (this.IsEndLayer())
                        {
                            this.FinishLayer();
                        }
                        else
                        {
                            this.NextWave();
                        }
                    }
                }
            }
            
            if (Begin.Instance.decLogic == fragmentation)
            {
                cost.Append(this.spaceStr);
                cost.Append(Game.EndRunTime());
                
                // Flushes the accumulated timings to the log once more than 3 seconds of fixed
                // time have passed since the last flush.
                if (this.preTime > 3f)
                {
                    Debug.Log($"{Begin.Instance.decLogic} {this.cost}");
                    this.preTime = 0;
                    cost.Clear();
                }
            }
        }

        /// <summary>
        /// Debug drawing through Gizmos. For each living character with a config it draws a black
        /// view circle around its position, and blue patrol and red track circles around its spawn
        /// point, with radii scaled by Helper.dis001.
        /// </summary>
        public void OnDrawGizmos()
        {
            foreach (var character in characters)
            {
                if (character.cf != null && !character.IsDeath)
                {
                    CharacterRange(character.Position, character.cf.viewRadius * Helper.dis001, Color.black);
                    CharacterRange(character.initPos, character.cf.patrolRadius * Helper.dis001, Color.blue);
                    CharacterRange(character.initPos, character.cf.trackRadius * Helper.dis001, Color.red);
                }
            }
        }

        /// <summary>
        /// Angle step in radians between gizmo circle points. CharacterRange raises it to 0.0001 if
        /// it is smaller, so the loop stays finite.
        /// </summary>
        public float m_Theta = 0.1f;       
        /// <summary>
        /// Draws a circle at height pos.y + 0.1 as line segments and restores the Gizmos colour
        /// afterwards. With m_Theta 0.1, the angles 0, 0.1, ... 6.2 give 63 points, 62 segments
        /// between them, and one closing segment back to the first point.
        /// </summary>
        private void CharacterRange(Vector3 pos,float m_Radius,Color m_Color)
        {
            if (m_Theta < 0.0001f) m_Theta = 0.0001f;
            var preColor = UnityEngine.Gizmos.color;
            UnityEngine.Gizmos.color = m_Color;
            var newPos = UnityEngine.Vector3.zero;
            var firstPos = UnityEngine.Vector3.zero;
            for (float theta = 0; theta < 2*Mathf.PI; theta += m_Theta)
            {
                float x = m_Radius * Mathf.Cos(theta);
                float z = m_Radius * Mathf.Sin(theta);
                var pos_range = new Vector3(x, 0.1f, z) + pos;
                // theta starts at exactly 0, so this test is true only on the first pass, which
                // records the start point instead of drawing.
                if(theta == 0)
                {
                    firstPos = pos_range;
                }
                else
                {
                    UnityEngine.Gizmos.DrawLine(newPos, pos_range);
                }
                newPos = pos_range;
            }
            UnityEngine.Gizmos.DrawLine(firstPos, newPos); 
            UnityEngine.Gizmos.color = preColor;
        }
        
        // 预加载 非同步
        public void Preloading(int levelId, int layerId)
        {
            var cf = ConfigManager.Instance.Get<SceneLevelConfig>(levelId, layerId);

            if (cf.ruleIds != null)
            {
                foreach (var tem in cf.ruleIds)
                {
                    var dic = ConfigManager.Instance.GetDic<LevelRefreshRuleConfig>(tem);
                    if (dic != null)
                    {
                        foreach (var item in dic.Values)
                        {
                            if (item.ids != null)
                            {
                                foreach (var ri in item.ids)
                                {
                                    var ccf = ConfigManager.Instance.Get<CharacterConfig>(ri);
                                    if (ccf != null)
                                    {
                                        var ccfLv = ConfigManager.Instance.Get<CharacterLevelConfig>(ccf.Id,ccf.lv);
                                        if (ccfLv != null)
                                        {
                                            GameObjectPoolManager.Instance.CreatePool("Prefab/Units_ab_sg/", ccfLv.model,item.min_count/2);
                                        }
                                    }   
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns 1, 2, 3 and so on after Init. Characters, effects, items and rescue targets all
        /// draw from this one id space.
        /// </summary>
        public long GetId()
        {
            return ++this.idIndex;
        }
        
        /// <summary>
        /// Draws 0 to 9999 inclusive. Callers compare it with chances out of 10000, so a chance of
        /// 10000 always passes with either &lt;= or &lt;.
        /// </summary>
        public int GetRandom0To10000()
        {
            return this.random.Next(0, 10000);
        }

        /// <summary>
        /// 最好用区间随机这个
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        /// <returns></returns>
        public int GetRandom(int min,int max)
        {
            return this.random.Next(min,max);
        }
        
        // 创建英雄
        public void CreateHero(BattleLevelRecord record)
        {
            int index = 0;
            var hero = (HeroInfo)null;
            var initPos = ListPoolManager.Take<Vector3>();
            // 有存档
            if (record != null && !isGuaJi)
            {
                // One seat per recorded hero, around a random point whose free radius grows with
                // the hero count through GetEmptyRadius.
                RandomMapTool.GetSeats(RandomMapTool.GetRandom(GetEmptyRadius(record.Heros.Count), null), 1, record.Heros.Count, initPos);
                foreach (var item in record.Heros)
                {
                    index++;
                    var chara = new Character();
                    chara.isRescued = item.IsRescued;
                    chara.InitHero(
                        this.GetId(),
                        item.Cid,
                        item.Lv,
                        item.Star,
                        1,
                        initPos[item.HpPercent <= 0 || item.Cid == PlayerInputManager.playerCharacterId
                            ? record.Heros.Count - index
                            : index],
                        Vector3.forward);
                    chara.SetHpPercent(item.HpPercent);
                }

                // This branch creates no separate player character, so
                // PlayerInputManager.playerCharacter must already be set when these lines run.
                instance.angle = record.Angle;
                // 相机归位玩家位置并设置朝向
                PlayerInputManager.playerCharacter.SetPos(CptSurvivorWatchpoint(), true);
                PlayerInputManager.playerCharacter.SetForward(CptSurvivorForward());
            }
            else
            {
                var ids = ListPoolManager.Take<int>();
                if (Game.localPlayer.heroData.BattleHeros.Count <= 0)
                {
                    var constCf = ConfigManager.Instance.Get<ConstConfig>(99);
                    // Takes the first i1 owned heroes and stops early if fewer are owned: i1 of 3
                    // with 2 owned heroes gives 2.
                    for (var i = 0; i < constCf.i1 && i < Game.localPlayer.heroData.Heros.Count; i++)
                    {
                        ids.Add(Game.localPlayer.heroData.Heros[i].Cid);
                    }
                }
                else
                {
                    ids.AddRange(Game.localPlayer.heroData.BattleHeros);
                }
                
                var emptyRadius = this.GetEmptyRadius(ids.Count);
                RandomMapTool.GetSeats(this.isGuaJi ? RandomMapTool.GetRandom(new Vector3(RandomMapTool.scene_length * 0.5f, 0, RandomMapTool.scene_width * 0.5f), emptyRadius, 0, 5, null) : RandomMapTool.GetRandom(emptyRadius, null), 1, ids.Count, initPos);
                foreach (var heroCid in ids)
                {
                    hero = Game.localPlayer.FindHero(heroCid);
                    index++;
                    var chara = new Character();
                    chara.InitHero(
                        this.GetId(),
                        hero.Cid,
                        hero.Lv,
                        0,
                        1,
                        initPos[index],
                        Vector3.forward);
                }
                // The player character is created after the other heroes. Its position and facing
                // are the watchpoint and average forward of PlayerInputManager.characters at that
                // moment.
                var pc = new Character();
                pc.InitHero(
                    this.GetId(),
                    PlayerInputManager.playerCharacterId,
                    Game.localPlayer.baseInfo.Lv,
                    0,
                    1,
                    CptSurvivorWatchpoint(),
                    CptSurvivorForward());
                ListPoolManager.Back<int>(ids);
            }

            PlayerInputManager.AddTalent();
            // initPos is returned to the pool for both branches once all seats have been used.
            ListPoolManager.Back<Vector3>(initPos);
        }
        
        // 创建陷阱 单个
        public void CreateTrap(int cid, int camp,Vector3 pos, Vector3 dir)
        {
            var character = new Character();
            character.Init(this.GetId(), cid, camp, pos, dir);
            this.characters.Add(character);
        }

        /// <summary>
        /// Turns a config angle in degrees into a facing by rotating Vector3.forward about the up
        /// axis. Values outside 1 to 360, including the 0 default, get a random angle from 0 to
        /// 359.
        /// </summary>
        public Vector3 GetDir(int angle)
        {
            var dir = Vector3.forward;
            if (angle <= 0 || angle > 360)
            {
                angle = this.GetRandom(0, 360);
            }

            return MathHelper.RotateDir(dir, Vector3.up, angle);
        }

        /// <summary>
        /// Placement filter for traps. A grid cell fits only if no living trap is within 5 units of
        /// its centre, which keeps traps apart.
        /// </summary>
        public bool IsGridFitTrap(Vector2 grid)
        {
            return !this.IsInRange(RandomMapTool.ToCenterPos(grid), CharacterType.Trap, 5);
        }
        
        // 创建所有实体
        public void CreateAllEntity()
        { 
            if (this.levelCf.traps != null)
            {
                var cid = 0;
                for (var i = 1; i < this.levelCf.traps.Length; i += 2)
                {
                    cid = this.levelCf.traps[i - 1];
                    var cfg = ConfigManager.Instance.Get<CharacterConfig>(cid);
                    if(cfg == null)
                    {
                        Debug.LogError($"CharacterConfig不存在陷阱 {this.levelCf.traps[i - 1]}");
                        continue;
                    }
                    var dir = GetDir(cfg.angle);
                    // A trap group is read as blocks of four: a member id followed by three offset
                    // values passed to MathHelper.ToOffsetPos. All members share one random
                    // anchor, whose free radius is 1 plus GetEmptyRadius of the member count, plus
                    // the trap's facing and the camp from the outer pair.
                    if (cfg.trapGroup != null)
                    {
                        var pos = RandomMapTool.GetRandom(1 + GetEmptyRadius(cfg.trapGroup.Length / 4), IsGridFitTrap);
                        var thress = new int[3];
                        for (var j = 3;j < cfg.trapGroup.Length;j+=4)
                        {
                            thress[0] = cfg.trapGroup[j - 2];
                            thress[1] = cfg.trapGroup[j - 1];
                            thress[2] = cfg.trapGroup[j];
                            CreateTrap(cfg.trapGroup[j - 3], this.levelCf.traps[i],MathHelper.ToOffsetPos(pos,new Vector2(dir.x,dir.z),thress),dir);  
                        }
                    }
                    else
                    {
                        CreateTrap(this.levelCf.traps[i - 1], this.levelCf.traps[i],RandomMapTool.GetRandom(2,IsGridFitTrap),dir);
                    }
                }
            }

            if (this.levelCf.boxes != null)
            {
                for (var i = 1; i < this.levelCf.boxes.Length; i += 2)
                {
                    // 掉落成功
                    if (this.GetRandom0To10000() <= this.levelCf.boxes[i])
                    {
                        var cfg = ConfigManager.Instance.Get<CharacterConfig>(this.levelCf.boxes[i - 1]);
                        if(cfg == null)
                        {
                            Debug.LogError($"CharacterConfig不存在宝箱 {this.levelCf.boxes[i - 1]}");
                            continue;
                        }
                        var pos = RandomMapTool.GetRandom(1, null);
                        var chara = new Character();
                        chara.Init(this.GetId(), this.levelCf.boxes[i - 1], 2, pos, GetDir(cfg.angle));
                        this.characters.Add(chara);
                    }
                }
            }
        }

        /// <summary>
        /// Radius in grid cells needed to fit count units: sqrt(count / grid_size) * 0.6, rounded
        /// by adding 0.5 and truncating. Count 10 with grid_size 1 gives 1.90 + 0.5 = 2.40, so 2.
        /// Counts of 0 or less give 0. It reads RandomMapTool.curCf, so a map must have been
        /// loaded.
        /// </summary>
        public int GetEmptyRadius(int count)
        {
            if (count <= 0) return 0;
            return (int)(Math.Sqrt((float)count/ RandomMapTool.curCf.grid_size) * 0.6 + 0.5);
        }

        /// <summary>
        /// Spawns one batch for a refresh rule: a count in [min_count, max_count], a centre picked
        /// by the cf.pos mode, seats around that centre, and ids taken in turn from cf.ids.
        /// Monsters join camp 2.
        /// </summary>
        public void Create(RefreshRule rule)
        {
            if (rule.cf.ids == null || rule.cf.ids.Length <= 0) return;
            var createCount = this.GetRandom(rule.cf.min_count, rule.cf.max_count + 1);
            var index = 0;
            var id = 0;
            var pos = Vector3.zero;
            // A null cf.pos picks any free spot on the map. Mode 1 picks around the party's
            // watchpoint, passing pos[1] and pos[2]; mode 2 passes pos[1] and 0. Any other mode
            // leaves the centre at Vector3.zero.
            if (rule.cf.pos == null)
            {
                pos = RandomMapTool.GetRandom(this.GetEmptyRadius(createCount));
            }
            // 圆心创建
            else if (rule.cf.pos[0] == 1)
            {
                pos = RandomMapTool.GetRandom(CptSurvivorWatchpoint(),this.GetEmptyRadius(createCount), rule.cf.pos[1], rule.cf.pos[2]);
            }
            else if (rule.cf.pos[0] == 2)
            {
                pos = RandomMapTool.GetRandom(CptSurvivorWatchpoint(),this.GetEmptyRadius(createCount), rule.cf.pos[1], 0);
            }

            var posList = ListPoolManager.Take<Vector3>();
            RandomMapTool.GetSeats(pos,1,createCount,posList);
            for (int i = 0; i < createCount; i++)
            {
                // ids cycle by index: with ids [a, b] and 5 spawns, the order is a, b, a, b, a.
                index = i % rule.cf.ids.Length;
                id = rule.cf.ids[index];
                var character = new Character();
                character.Init(this.GetId(), id, 2, posList[i], Vector3.forward);
                this.characters.Add(character);
            }
            ListPoolManager.Back<Vector3>(posList);
        }

        /// <summary>
        /// Removes a character without breaking a running loop over characters. When a loop is
        /// active (characterIndex &gt;= 0) and the removed item is at or before the current index,
        /// the index moves back one. With the loop at 3, removing item 1 leaves the index at 2, and
        /// the loop's ++ lands on 3, which now holds the item that was at 4.
        /// </summary>
        public void RemoveCharacter(Character character)
        {
            if (characterIndex >= 0)
            {
                var index = characters.FindIndex(x => x == character);
                if (index < 0) return;
                if (index <= characterIndex)
                {
                    characterIndex--;
                }
                
                characters.RemoveAt(index);
            }
            else
            {
                // Outside a loop a plain Remove is enough. A character that is not in the list is
                // ignored in both paths.
                characters.Remove(character);
            }
        }
        
        /// <summary>
        /// Appending during a loop keeps the loop in step, because the loops re-check Count; new
        /// characters are also updated in the current pass.
        /// </summary>
        public void AddCharacter(Character character)
        {
            // 遍历中有新增 不考虑
            characters.Add(character);
        }

        /// <summary>
        /// Average position of the living party members, used as the camera target and spawn
        /// centre: members at (0,0,0) and (4,0,2) give (2,0,1). If all are dead it falls back to
        /// the player character's position. An empty party gives Vector3.zero, which LateUpdate
        /// treats as no target.
        /// </summary>
        public static Vector3 CptSurvivorWatchpoint()
        {
            var center = Vector3.zero;
            int count = PlayerInputManager.characters.Count;
            if (count > 0)
            {
                var aliveCount = 0;
                foreach (var cc in PlayerInputManager.characters)
                {
                    if (!cc.IsDeath)
                    {
                        aliveCount++;
                        center += cc.Position;
                    }
                }

                if (aliveCount > 0)
                {
                    center /= aliveCount;
                }
                else
                {
                    center = PlayerInputManager.playerCharacter.Position;;
                }
            }
            return center;
        }
        
        /// <summary>
        /// Sum of the living members' forward vectors, normalized. If everyone is dead or the
        /// directions cancel out, Unity's normalized returns the zero vector.
        /// </summary>
        public static Vector3 CptSurvivorForward()
        {
            var center = Vector3.zero;
            int count = PlayerInputManager.characters.Count;
            if (count > 0)
            {
                foreach (var cc in PlayerInputManager.characters)
                {
                    if (!cc.IsDeath)
                    {
                        center += cc.Forward;
                    }
                }
            }
            return center.normalized;
        }

        /// <summary>
        /// Returns the first living party member in list order, not the one nearest the centre.
        /// Returns null when none is alive.
        /// </summary>
        public static Character CenterSurvivor()
        {
            var count = PlayerInputManager.characters.Count;
            if (count > 0)
            {
                foreach (var character in PlayerInputManager.characters)
                {
                    if (!character.IsDeath)
                    {
                        return character;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Computes radius * 2 * sqrt(count): 4 units of radius 1.5 give 6.
        /// </summary>
        public static float CptLimit(int count, float radius)
        {
            return radius * 2 * (float)Math.Sqrt(count);
        }
        
        /// <summary>
        /// Spawns a rescue target near the party, based on one of the player's heroes. If battle
        /// heroes are chosen, then with a chance of ConstConfig 100 a1[0] out of 10000 it picks
        /// among them. Otherwise it picks among owned heroes not in battle, falling back to the
        /// battle heroes when every owned hero is in battle. The target is placed around the
        /// watchpoint using a1[1] and a1[2] and stored in suffererEntity.
        /// </summary>
        public void CreateSufferer()
        {
            var constCfg = ConfigManager.Instance.Get<ConstConfig>(100);
            List<HeroInfo> heroInfos = ListPoolManager.Take<HeroInfo>();
            if (Game.localPlayer.heroData.BattleHeros.Count > 0 && this.GetRandom0To10000() < constCfg.a1[0])
            {
                foreach (var cid in Game.localPlayer.heroData.BattleHeros)
                {
                    heroInfos.Add(Game.localPlayer.FindHero(cid));
                }
            }
            else
            {
                foreach (var heroInfo in Game.localPlayer.heroData.Heros)
                {
                    if (!Game.localPlayer.IsBattleHero(heroInfo.Cid))
                    {
                        heroInfos.Add(heroInfo);
                    }
                }

                if (heroInfos.Count <= 0)
                {
                    foreach (var cid in Game.localPlayer.heroData.BattleHeros)
                    {
                        heroInfos.Add(Game.localPlayer.FindHero(cid));
                    }
                }
            }

            var pos = RandomMapTool.GetRandom(CptSurvivorWatchpoint(),1, constCfg.a1[1], constCfg.a1[2]);
            var heroInfo1 = heroInfos[this.GetRandom(0, heroInfos.Count)];
            var heroLevelConfig = ConfigManager.Instance.Get<CharacterLevelConfig>(heroInfo1.Cid,heroInfo1.Lv);
            this.suffererEntity = new SuffererEntity();
            this.suffererEntity.Init(this.GetId(), heroLevelConfig, pos, Vector3.forward);
            ListPoolManager.Back<HeroInfo>(heroInfos);
        }
        
        // 解救行动
        public void Rescue(SuffererEntity sufferer)
        {
            PlayerInputManager.AddHelpNum();
            var constCfg = ConfigManager.Instance.Get<ConstConfig>(100);
            // Resets the rescue timer for the next spawn, even when the rescue ends in a merge.
            this.refreshSuffererTime = constCfg.i2; // 下一次刷新的时间
            var constCfg2 = ConfigManager.Instance.Get<ConstConfig>(101);
            Character repeatSelf = null;
            Character heighStart = null;
            BattleManager.Instance.suffererEntity = null;
            List<Character> heroList = ListPoolManager.Take<Character>();
            foreach (var c in PlayerInputManager.characters)
            {
                if (c.cid == sufferer.lvCf.Id && !c.IsDeath && c.star < constCfg2.i2)
                {
                    if (c.isRescued)
                    {
                        heroList.Add(c);
                        if (heighStart == null || heighStart.star < c.star)
                        {
                            heighStart = c;
                        }
                    }
                    else
                    {
                        // If several non-rescued copies match, the last one in list order is kept.
                        repeatSelf = c;
                    }
                }
            }

            var constCfg3 = ConfigManager.Instance.Get<ConstConfig>(110);
            if (repeatSelf != null)
            {
                if (heroList.Count >= constCfg2.i1 - 1)
                {
                    Instance.CreateFx(constCfg3.i2, sufferer);
                    repeatSelf.UpStar();
                    // Destroys at most i1 - 1 rescued copies, stopping when the count reaches
                    // zero. The effect from ConstConfig 110 i2 plays on each consumed unit and on
                    // the target.
                    var num = constCfg2.i1 - 1;
                    foreach (var h in heroList)
                    {
                        Instance.CreateFx(constCfg3.i2, h);
                        h.ImmediatelyDestory();
                        num--;
                        if (num <= 0) break;
                    }
                    ListPoolManager.Back<Character>(heroList);
                    return;
                }
            }
            else
            {
                if (heroList.Count >= constCfg2.i1)
                {
                    Instance.CreateFx(constCfg3.i2, sufferer);
                    heighStart.UpStar();
                    var num = constCfg2.i1 - 1;
                    foreach (var h in heroList)
                    {
                        // The upgraded copy is skipped, so it is neither destroyed nor counted
                        // toward the i1 - 1 removals.
                        if (h != heighStart)
                        {
                            Instance.CreateFx(constCfg3.i2, h);
                            h.ImmediatelyDestory();
                            num--;
                            if (num <= 0) break;
                        }
                    }
                    ListPoolManager.Back<Character>(heroList);
                    return;
                }
            }
            
            // The new hero takes the level from the player's own HeroInfo and star 0, is marked
            // rescued, and gets the party talents like the other heroes.
            var hero = Game.localPlayer.FindHero(sufferer.lvCf.Id);
            var chara = new Character();
            chara.InitHero(
                this.GetId(),
                hero.Cid,
                hero.Lv,
                0,
                1,
                sufferer.Position,
                sufferer.Forward);
            chara.isRescued = true;
            PlayerInputManager.AddTalentToCharacter(chara);

            ListPoolManager.Back<Character>(heroList);
        }
        
        // 暂停游戏
        public void PauseGame()
        {
            isPause = true;
            foreach (var character in characters)
            {
                character.GamePause();
            }

            foreach (var entity in entitys)
            {
                entity.GamePause();
            }

            foreach (var fx in fxs)
            {
                fx.GamePause();
            }
            
            Singleton<SoundManager>.Instance.PauseByCategory(
                GameMixerType.SFX.ToByte());
        }
        
        // 继续游戏
        public void ResumeGame()
        {
            isPause = false;
            foreach (var character in characters)
            {
                character.GameResume();
            }

            foreach (var entity in entitys)
            {
                entity.GameResume();
            }

            foreach (var fx in fxs)
            {
                fx.GameResume();
            }
            
            Singleton<SoundManager>.Instance.RecoverByCategory(
                GameMixerType.SFX.ToByte());
        }
        
        // 关卡通关
        public bool IsPassLevel()
        {
            // Returns true when the player's IsPass flag is set, or when FinishLayer cleared
            // levelCf after the last layer. FinishTransitionPause then shows the result instead of
            // another layer.
            return Game.localPlayer.baseInfo.IsPass || levelCf == null;
        }

        /// <summary>
        /// The last layer is the one whose next layer (Id2 + 1) has no SceneLevelConfig.
        /// </summary>
        public bool IsLastLevel()
        {
            return ConfigManager.Instance.Get<SceneLevelConfig>(this.levelCf.Id, this.levelCf.Id2 + 1) == null;
        }

        /// <summary>
        /// Called when the last wave of a layer is cleared. It starts the transition pause, records
        /// the pass, moves levelCf to the next layer (or to null after the last one), saves the
        /// record, and reports to the server using the layer ids read before the move. Only a
        /// successful response sets isBattle false, which lets FixedUpdate count the pause down;
        /// while isBattle stays true the countdown does not advance.
        /// </summary>
        public async void FinishLayer()
        {
            // 存档并领取道具
            this.TransitionPause();
            
            PlayerInputManager.PassLayer();
            
            var request = new C2G_PassLevelRequest();
            request.LevelId = levelCf.Id;
            request.LayerId = levelCf.Id2;
            // 最后一关
            if (IsLastLevel())
            {
                this.levelCf = null;
            }
            else
            {
                this.levelCf = ConfigManager.Instance.Get<SceneLevelConfig>(this.levelCf.Id, this.levelCf.Id2 + 1);
                PlayerInputManager.BattleRecord(PlayerInputManager.talentSelect > 0 ? 1 : 0, true);
            }
            request.Record = Game.localPlayer.heroData.LevelRecord;
            var response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_PassLevelResponse;
            if (response != null && response.ErrorCode == 0)
            {
                isBattle = false;
                // 关卡道具
                PlayerInputManager.AddItem(response.Awards, true);
            }
            else
            {
                Debug.Log("通关错误!");
            }
        }
        
        // 开启过渡暂停
        public void TransitionPause()
        {
            // Counted down by Helper.logicTime once per fragment cycle while isBattle is false.
            this.transitionPauseTime = 3000;
        }
        
        // 结束过渡暂停
        public void FinishTransitionPause()
        {
            this.transitionPauseTime = 0;
            this.isStart = false;
            if (this.IsPassLevel())
            {
                this.ToBattleResult();
            }
            else
            {
                this.TransitionLevel();
            }
        }
        
        /// <summary>
        /// If talent picks are pending, the talent panel is shown first; otherwise the next
        /// challenge starts immediately.
        /// </summary>
        public void TransitionLevel()
        {
            if (PlayerInputManager.talentSelect > 0)
            {
                UIManager.Instance.Show(FrameType.LayerTalentSelelctPanel);
            }
            else
            {
                StartChallenge();
            }
        }
        
        // 开始挑战
        public async void StartChallenge()
        {
            // 更新存档
            PlayerInputManager.BattleRecord(0, false);
            var request = new C2G_ChallengeLevelRequest();
            request.LevelId = levelCf.Id;
            request.LayerId = levelCf.Id2;
            request.Record = Game.localPlayer.heroData.LevelRecord;
            var response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_ChallengeLevelResponse;
            if (response != null && response.ErrorCode == 0)
            {
                isBattle = true;
                UIManager.Instance.Show(FrameType.LayerPausePanel);
            }
        }

        public bool IsEndLayer()
        {
            // ruleIds must be non-null here. wave counts the waves already started, so the layer
            // ends once it reaches the number of rule groups.
            return wave >= levelCf.ruleIds.Length;
        }

        /// <summary>
        /// Stops the loops and marks the battle as having reached its result, then opens the result
        /// panel.
        /// </summary>
        public void ToBattleResult()
        {
            isStart = false;
            isBattleResult = true;
            UIManager.Instance.Show(FrameType.BattleResultPanel);
        }
        
        // 结束挑战
        public async void End()
        {
            isStart = false;
            isBattle = false;
            Game.localPlayer.heroData.IsBattling = false;
            Game.localPlayer.heroData.LevelRecord = null;
            var request = new C2G_EndLevelChallengeRequest();
            var response = await ClientNetwork.Instance.Call(request, SessionType.Gate) as G2C_EndLevelChallengeResponse;
            if (response != null && response.ErrorCode == 0)
            {
                UIManager.Instance.CloseFrame(FrameType.BattlePanel);
                this.Disposer();
                Hotfix.Helper.SwitchToCityScene();
            }
        }
        
        /// <summary>
        /// Loads the refresh rules for ruleIds[wave], replacing the previous wave's rules, and
        /// spawns that wave's drop if dropIds has an entry for it. Only then is wave incremented:
        /// the first call uses ruleIds[0] and dropIds[0] and leaves wave at 1.
        /// </summary>
        public void NextWave()        
        {
            var rs = ConfigManager.Instance.GetDic<LevelRefreshRuleConfig>(levelCf.ruleIds[wave]);
            this.rules.Clear();
            foreach (var r in rs.Values)
            {
                var rule = new RefreshRule();
                this.rules.Add(rule);
                rule.cf = r;
            }

            // 关卡掉落
            if (levelCf.dropIds != null && wave < levelCf.dropIds.Length)
            {
                CreateItem(levelCf.dropIds[wave]);
            }

            wave++;
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.LevelChange), true);
        }

        /// <summary>
        /// Outside isGuaJi, a wave ends only when every rule has a positive refreshCount that
        /// curCount has reached, and no living monster remains. A rule with refreshCount 0 or less
        /// keeps the wave open. With no rules and no monsters this is true, which is how the first
        /// wave starts. For isGuaJi, NextWave therefore runs once.
        /// </summary>
        public bool IsWaveEnd()
        {
            // 挂机场景没有一波结束
            if (this.isGuaJi) return wave == 0;
            foreach (var rule in this.rules)
            {
                if (rule.curCount < rule.cf.refreshCount || rule.cf.refreshCount <= 0)
                {
                    return false;
                }
            }

            foreach (var character in characters)
            {
                if (character.characterType == CharacterType.Monster && !character.IsDeath)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True while the number of living monsters is below maxMonsterCount: with a cap of 30 and
        /// 30 alive, it is false.
        /// </summary>
        public bool IsCanCreateMonster()
        {
            int count = 0;
            foreach (var character in characters)
            {
                if (character.characterType == CharacterType.Monster && !character.IsDeath)
                {
                    count++;
                }
            }

            return count < this.maxMonsterCount;
        }
        
        /// <summary>
        /// Spawns an unbound effect from the pool at a fixed position and facing. Bound effects are
        /// rejected and need the overload that takes a target. Returns the new uid, or 0 when the
        /// config is missing or bound.
        /// </summary>
        public long CreateFx(int id, Vector3 pos, Vector3 direction)
        {
            var cfg = ConfigManager.Instance.Get<FxConfig>(id);
            if (cfg == null)
            {
                Debug.LogError($"FxConfig 不存在 {id}");
                return 0;
            }
            if (cfg.IsBinding)
            {
                Debug.LogError($"该接口不能添加绑定特效({id})");
                return 0;
            }
            var fxController = ObjectPoolManager.Take<FxController>();
            fxController.uid = this.GetId();
            fxController.Init(cfg, pos);
            fxController.transform.forward = direction;
            fxController.transform.localScale = Vector3.one;
            this.fxs.Add(fxController);
            return fxController.uid;
        }
        
        /// <summary>
        /// Like the previous overload, but when a target is given and BodyPart is set, it starts at
        /// that body part of the target, or at the target's position if the skeleton lacks it.
        /// target2 is passed to the controller.
        /// </summary>
        public long CreateFx(int id, Vector3 pos, Vector3 direction, Entity target, Entity target2)
        {
            var cfg = ConfigManager.Instance.Get<FxConfig>(id);
            if (cfg == null)
            {
                Debug.LogError($"FxConfig 不存在 {id}");
                return 0;
            }
            if (cfg.IsBinding)
            {
                Debug.LogError($"该接口不能添加绑定特效({id})");
                return 0;
            }
            var fxController = ObjectPoolManager.Take<FxController>();
            fxController.uid = this.GetId();
            if (target != null && cfg.BodyPart != 0)
            {
                var point = target.controller.FindSkeleton((BodyPart)cfg.BodyPart);
                if (point == null)
                {
                    pos = target.Position;
                }
                else
                {
                    pos = point.position;
                }
            }
            fxController.Init(cfg, pos, null, target2);
            fxController.transform.forward = direction;
            fxController.transform.localScale = Vector3.one;
            this.fxs.Add(fxController);
            return fxController.uid;
        }
        
        // 创建特效
        public long CreateFx(int id, Entity target, Entity target2 = null, object param1 = null)
        {
            var cfg = ConfigManager.Instance.Get<FxConfig>(id);
            if (cfg == null)
            {
                Debug.LogError($"FxConfig 不存在 {id}");
                return 0;
            }

            FxController fxController = null;
            if (cfg.IsBinding && !cfg.isCanRepeat)
            {
                fxController = target.controller.FindBingFx(id);
                if (fxController != null)
                {
                    fxController.bingNum++;
                    return fxController.uid;
                }
            }
            
            fxController = ObjectPoolManager.Take<FxController>();
            fxController.uid = this.GetId();
            var pos = Vector3.zero;
            var point = target.controller.FindSkeleton(cfg.BodyPart == 0 ? BodyPart.BodyPoint : (BodyPart)cfg.BodyPart);
            if (cfg.IsBinding)
            {
                if (point == null)
                {
                    Debug.Log(
                        $"pet id {target.controller.name} not exist skeleton : {cfg.BodyPart.ToString()}");
                    fxController.Init(cfg, target.controller.transform.position, target, target2, param1);
                    fxController.transform.SetParent(target.controller.transform);
                }
                else
                {
                    fxController.Init(cfg, point.position, target, target2, param1);
                    fxController.transform.SetParent(point);
                }
                if (!cfg.isCanRepeat)
                {
                    fxController.bingNum = 1;
                    target.controller.AddBingFx(fxController);
                }
                fxController.transform.localRotation = Quaternion.identity;
            }
            else
            {
                if (point == null)
                {
                    pos = target.Position;
                }
                else
                {
                    pos = point.position;
                }
                fxController.Init(cfg, pos, target, target2, param1);
                fxController.transform.forward = target.Forward;
            }
            fxController.transform.localScale = Vector3.one;
            this.fxs.Add(fxController);
            return fxController.uid;
        }
        
        /// <summary>
        /// Linear search that returns null when no effect has this uid.
        /// </summary>
        public FxController FindFx(long uid)
        {
            return this.fxs.Find(x => x.uid == uid);
        }
        
        /// <summary>
        /// Removes an effect by uid. A shared bound effect only loses one reference while bingNum
        /// is above 1, so with bingNum 3 three calls are needed before it goes. On the final
        /// removal it is unregistered from its target, fxIndex moves back if a loop is at or past
        /// it, and the controller is disposed.
        /// </summary>
        public void RemoveFx(long uid)
        {
            var index = fxs.FindIndex(x => x.uid == uid);
            if (index < 0) return;

            var fxController = this.fxs[index];
            // 绑定类型存在 且 非可重复
            if (fxController.data.IsBinding && !fxController.data.isCanRepeat)
            {
                if (fxController.bingNum > 1)
                {
                    fxController.bingNum--;
                    return;
                }
                else if(fxController.bing.controller != null)
                {
                    fxController.bing.controller.RemoveBingFx(fxController.id);
                }
            }
            
            if (fxIndex >= 0 && index <= fxIndex)
            {
                fxIndex--;
            }
            this.fxs.Remove(fxController);
            fxController.Dispose();
        }

        public void PlaySound(int soundId, Vector3 pos)
        {
            Singleton<SoundManager>.Instance.Play(soundId, pos);
        }

        // 寻找附近英雄
        public Character FindNearHero(Vector3 pos)
        {
            Character target = null;
            float newDis=0f,dis = 0f;
            foreach (var character in PlayerInputManager.characters)
            {
                if (character.state != State.Death && character.baseEffect[(byte)BaseEffectType.NotBeSelected] <= 0)
                {
                    newDis = (pos - character.Position).sqrMagnitude;
                    if (target == null || MathHelper.Less(newDis, dis))
                    {
                        target = character;
                        dis = newDis;
                    }
                }
            }

            return target;
        }
        
        // 查找多个目标 (圆形)
        public void FindTargets(List<Character> targets, int selectCamp, Character self, bool isIncludePlayer)
        {
            Character character= null;
            for (int i = 0; i < characters.Count; i++)
            {
                character = characters[i];
                if(character == PlayerInputManager.playerCharacter)
                {
                    if(!Helper.IsFitSelectCamp(selectCamp, self, character))
                    {
                        continue;
                    }
                }
                else if (character.state == State.Death || character.baseEffect[(byte)BaseEffectType.NotBeSelected] > 0)
                {
                    continue;
                }
                else if (!Helper.IsFitSelectCamp(selectCamp, self, character))
                {
                    continue;
                }

                targets.Add(character);
            }
        }

        // 按类型查找区域内  最近目标
        public Character FindNear(int selectCamp, Character self, int inRange, int[] TargetCategory = null,List<Character> notInclude = null)
        {
            Character get = null,character;
            float dis=0,newDis=0;
            var inRangeSqr = 0f;
            if (inRange > 0)
            {
                inRangeSqr = inRange * inRange * Helper.dis00001;
            }

            for (int i = 0; i < characters.Count; i++)
            {
                character = characters[i];
                if (character.state != State.Death 
                    && character.baseEffect[(byte)BaseEffectType.NotBeSelected] <= 0
                    && Helper.IsFitTargetType(character, TargetCategory) 
                    && Helper.IsFitSelectCamp(selectCamp, self, character))
                {
                    if (notInclude == null || !notInclude.Contains(character))
                    {
                        newDis = (self.Position - character.Position).sqrMagnitude;
                        // 不在范围内
                        if (inRange > 0)
                        {
                            if (MathHelper.Great(newDis, inRangeSqr))
                            {
                                continue;
                            }
                        }
                        if (get == null || MathHelper.Less(newDis, dis))
                        {
                            get = character;
                            dis = newDis;
                        }
                    }
                }
            }

            return get;
        }

        /// <summary>
        /// First character with MonsterType.Boss in list order. It does not check whether that
        /// character is dead.
        /// </summary>
        public Character FindBoss()
        {
            foreach (var character in characters)
            {
                if (character.monsterType == MonsterType.Boss)
                {
                    return character;
                }
            }

            return null;
        }
        
        // 是否当前位置范围内
        public bool IsInRange(Vector3 pos, CharacterType characterType, float range)
        {
            range *= range;
            foreach (var character in characters)
            {
                if (!character.IsDeath && character.characterType == characterType)
                {
                    if ((character.Position - pos).sqrMagnitude < range)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        
        // 创建掉落物
        public void CreateItem(int dropId)
        {
            var items = ListPoolManager.Take<int>();
            this.GetLoot(dropId, items, false);
            for (int i = 1; i < items.Count; i += 2)
            {
                this.CreateItem(items[i - 1], items[i], RandomMapTool.GetRandom(1, null));
            }

            ListPoolManager.Back<int>(items);
        }
        
        /// <summary>
        /// Returns a point in a ring around center on the xz plane. A random point inside radius
        /// oRadius is pushed outward by iRadius along its direction, so iRadius 1.5 and oRadius 2
        /// give distances from 1.5 to 3.5.
        /// </summary>
        public Vector3 GetRandomInCircle(Vector3 center, float iRadius, float oRadius)
        {
            Vector2 temp = UnityEngine.Random.insideUnitCircle * oRadius;       
            //将取值范围平移至目标点(isInsideUnitCircle取值范围为圆形)
            Vector2 temp2 = temp.normalized * (iRadius + temp.magnitude);
            return center + new Vector3(temp2.x, 0, temp2.y);       
        
        }
        
        /// <summary>
        /// The first dropped item lands exactly at pos, and the rest scatter in a ring starting 1.5
        /// out. The ring's width grows by 2 for every 5 items, using integer division: 4 items give
        /// 2 and 7 items give 4.
        /// </summary>
        public void CreateItem(int dropId,Vector3 pos)
        {
            var items = ListPoolManager.Take<int>();
            this.GetLoot(dropId, items, false);
            var num = items.Count / 2;
            var oRadius = 2 + num / 5 * 2;
            for (int i = 1; i < items.Count; i += 2)
            {
                if (i == 1)
                {
                    CreateItem(items[i-1], items[i], pos);
                }
                else
                {
                    CreateItem(items[i-1], items[i], GetRandomInCircle(pos,1.5f, oRadius));
                }
            }

            ListPoolManager.Back<int>(items);
        }
        
        /// <summary>
        /// Creates one dropped item entity. An unknown item id only logs an error.
        /// </summary>
        public void CreateItem(int cid, int param1, Vector3 pos)
        {
            var cf = ConfigManager.Instance.Get<LevelItemConfig>(cid);
            if (cf == null)
            {
                Debug.LogError($"LevelItemConfig表关卡道具不存在:{cid}");
                return;
            }

            var item = new ItemEntity();
            item.Init(this.GetId(),pos, cf, param1);
        }
        
        // 添加实体
        public void AddEntity(Entity entity)
        {
            this.entitys.Add(entity);
        }
        
        /// <summary>
        /// Same loop-safe removal as RemoveCharacter, using entityIndex against entitys.
        /// </summary>
        public void RemoveEntity(Entity entity)
        {
            if (entityIndex >= 0)
            {
                var index = entitys.FindIndex(x => x == entity);
                if (index < 0) return;
                if (index <= entityIndex)
                {
                    entityIndex--;
                }
                
                entitys.RemoveAt(index);
            }
            else
            {
                entitys.Remove(entity);
            }
        }
        
        // 增加怒气
        public void AddAngle(DamageType damageType)
        {
            var constCfg = ConfigManager.Instance.Get<ConstConfig>(91);
            if (damageType == DamageType.Damage)
            {
                this.angle += constCfg.a1[0];
            }
            else if (damageType == DamageType.CritDamage)
            {
                this.angle += constCfg.a1[1];
            }
            else if (damageType == DamageType.HeadShotDamage)
            {
                this.angle += constCfg.a1[2];
            }

            if (this.angle > 100)
            {
                this.angle = 0;
                UseSkill(PlayerInputManager.angleSkillId);
            }

            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.AngleChange), false);
        }

        // items 必须为空(数量要大于1)
        public void GetLoot(int lootId, IList<int> items, bool isOverlap)
        {
            if (lootId <= 0) return;
            var loot = ConfigManager.Instance.Get<LevelLootConfig>(lootId);
            if (loot == null)
            {
                return;
            }

            if (loot.fixed_ids != null)
            {
                FixedLootItem(loot.fixed_ids, items, isOverlap);
            }

            if (loot.ids_1 != null)
            {
                LootItem(loot.ids_1, items, isOverlap);
            }
            if (loot.ids_2 != null)
            {
                LootItem(loot.ids_2, items, isOverlap);
            }
            if (loot.ids_3 != null)
            {
                LootItem(loot.ids_3, items, isOverlap);
            }
            if (loot.ids_4 != null)
            {
                LootItem(loot.ids_4, items, isOverlap);
            }
            
            if (loot.ids_many != null)
            {
                ManyLootItem(loot.ids_many, items, isOverlap);
            }
        }

        // 掉落处理
        public void ManyLootItem(List<int> ids_loot, IList<int> items, bool isOverlap)
        {
            var num = 0;
            for (int i = 3; i < ids_loot.Count; i+=4)
            {
                // 掉落成功
                if (ids_loot[i - 2] >= 10000 || this.GetRandom0To10000() <= ids_loot[i - 2])
                {
                    if (ids_loot[i - 1] == ids_loot[i])
                    {
                        num = ids_loot[i];
                    }
                    else
                    {
                        num = ids_loot[i - 1] < ids_loot[i] ? this.GetRandom(ids_loot[i - 1], ids_loot[i] + 1) : this.GetRandom(ids_loot[i], ids_loot[i - 1] + 1);
                    }
                    if (num > 0)
                    {
                        this.AddUpAward(items, ids_loot[i - 3], num, isOverlap);
                    }
                }
            }
        }
        
        /// <summary>
        /// Blocks of three (id, min, max) always drop, with the count drawn from the inclusive
        /// range; equal bounds give exactly that value.
        /// </summary>
        public void FixedLootItem(List<int> ids_loot, IList<int> items, bool isOverlap)
        {
            var num = 0;
            for (int i = 2; i < ids_loot.Count; i+=3)
            {
                if (ids_loot[i - 1] == ids_loot[i])
                {
                    num = ids_loot[i];
                }
                else
                {
                    num = ids_loot[i - 1] < ids_loot[i] ? this.GetRandom(ids_loot[i - 1], ids_loot[i] + 1) : this.GetRandom(ids_loot[i], ids_loot[i - 1] + 1);
                }
                if (num > 0)
                {
                    this.AddUpAward(items, ids_loot[i - 2], num, isOverlap);
                }
            }
        }

        /// <summary>
        /// Picks at most one entry from blocks of four (id, weight, min, max). The roll covers 0 to
        /// 9999 unless the weights sum to more than 10000, in which case it covers the sum; any
        /// shortfall below 10000 is the chance of nothing. With weights 3000 and 2000, a roll of
        /// 4000 minus 3000 leaves 1000, and minus 2000 goes negative, so the second entry drops; a
        /// roll of 6000 drops nothing.
        /// </summary>
        public void LootItem(List<int> ids_loot, IList<int> items, bool isOverlap)
        {
            var limit = 0;
            for (int i = 3; i < ids_loot.Count; i+=4)
            {
                limit += ids_loot[i - 2];
            }

            var rm = 0;
            if (limit > 10000)
            {
                rm = this.GetRandom(0, limit);
            }
            else
            {
                rm = this.GetRandom0To10000();
            }
            
            for (int i = 3; i < ids_loot.Count; i+=4)
            {
                rm -= ids_loot[i - 2];
                if (rm < 0)
                {
                    if (ids_loot[i - 1] == ids_loot[i])
                    {
                        // A chosen entry whose count comes out 0 or less gives nothing, and no
                        // other entry is tried.
                        if (ids_loot[i] <= 0)
                        {
                            break;
                        }
                        this.AddUpAward(items, ids_loot[i - 3], ids_loot[i], isOverlap);
                    }
                    else
                    {
                        var num = ids_loot[i - 1] < ids_loot[i] ? this.GetRandom(ids_loot[i - 1], ids_loot[i] + 1) : this.GetRandom(ids_loot[i], ids_loot[i - 1] + 1);
                        if (num <= 0)
                        {
                            break;
                        }
                        this.AddUpAward(items, ids_loot[i - 3], num, isOverlap);
                    }

                    return;
                }
            }
        }
        
        /// <summary>
        /// items is a flat list of (id, count) pairs. With isOverlap, an existing pair for id gets
        /// its count raised; otherwise a new pair is appended. [7, 2] plus (7, 3) gives [7, 5] with
        /// overlap and [7, 2, 7, 3] without.
        /// </summary>
        public void AddUpAward(IList<int> items, int id, int count, bool isOverlap)
        {
            if (isOverlap)
            {
                for (int i = 0; i < items.Count; i += 2)
                {
                    if (items[i] == id)
                    {
                        items[i + 1] += count;
                        return;
                    }
                }
            }

            items.Add(id);
            items.Add(count);
        }

        /// <summary>
        /// Player input queued between logic steps. HandleFrameOp applies and clears it on fragment
        /// 1, and Start clears it as well.
        /// </summary>
        public List<LogicFrameOp> frameOps = new List<LogicFrameOp>();

        /// <summary>
        /// Applies queued ops in the order they were added. Move params are scaled by Helper.dis001
        /// before use.
        /// </summary>
        public void HandleFrameOp()
        {
            foreach (var frameOp in frameOps)
            {
                if (frameOp.opType == FrameOpType.Move)
                {
                    // 操作按键优化
                    Move(new Vector2(frameOp.param1 * Helper.dis001, frameOp.param2 * Helper.dis001));
                }
                else if (frameOp.opType == FrameOpType.StopMove)
                {
                    EndMove();
                }
                else if (frameOp.opType == FrameOpType.UseSkill)
                {
                    UseSkill((int)frameOp.param1);
                }
            }   
            this.frameOps.Clear();
        }
        
        /// <summary>
        /// Ignored before Start or when there is no player character. Move and StopMove keep one op
        /// per type, overwritten by the latest call, so only the last direction in a step is used.
        /// UseSkill keeps one op per skill id, so repeated presses of one skill within a step count
        /// once.
        /// </summary>
        public void AddFrameOp(FrameOpType opType, long param1 = 0, long param2 = 0)
        {
            if(!isStart || PlayerInputManager.playerCharacter == null) return;
            if (opType == FrameOpType.Move || opType == FrameOpType.StopMove)
            {
                var op = this.frameOps.Find(x => x.opType == opType);
                if (op == null)
                {
                    op = ObjectPoolManager.Take<LogicFrameOp>();
                    this.frameOps.Add(op);
                    op.opType = opType;
                }
                op.param1 = param1;
                op.param2 = param2;
            }
            else if (opType == FrameOpType.UseSkill)
            {
                var op = this.frameOps.Find(x => x.opType == opType && x.param1 == param1);
                if (op == null)
                {
                    op = ObjectPoolManager.Take<LogicFrameOp>();
                    this.frameOps.Add(op);
                    op.opType = opType;
                    op.param1 = param1;
                }
            }
        }

        public void RemoveFrameOp(FrameOpType opType)
        {
            // Drops every queued op of this type, including all queued UseSkill ops regardless of
            // skill id.
            this.frameOps.RemoveAll(x => x.opType == opType);
        }

        /// <summary>
        /// Faces the player character along the input direction and passes the same direction to
        /// every party member.
        /// </summary>
        public static void Move(Vector2 dir)
        {
            if (PlayerInputManager.playerCharacter == null) return;
            
            PlayerInputManager.playerCharacter.SetForward(new Vector3(dir.x,0,dir.y));
            
            foreach (var character in PlayerInputManager.characters)
            {
                character.Move(dir);
            }
        }
        
        public static void EndMove()
        {
            if (PlayerInputManager.playerCharacter == null) return;
            
            foreach (var character in PlayerInputManager.characters)
            {
                character.EndMove();
            }
        }
        
        /// <summary>
        /// Casts the skill group from the player character's own position and facing, without a
        /// target.
        /// </summary>
        public static void UseSkill(int skillGroupId)
        {
            if (PlayerInputManager.playerCharacter == null) return;
            PlayerInputManager.playerCharacter.UseSkill(skillGroupId, null, PlayerInputManager.playerCharacter.Position, PlayerInputManager.playerCharacter.Forward);
        }
    }
}
