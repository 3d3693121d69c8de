/*
 * Drives one spawned visual effect. Init places it and requests its model, FinishLoad sets it up
 * with the loaded model, and Update ages it each frame and moves or re-aims it until BattleManager
 * removes it by uid. The integer fxType comes from the first entry of the config's FxType array
 * and picks the behaviour. At 0 the effect stays put, at 1 it flies from its start point toward a
 * skeleton node on the target, and at 2 it stretches an F3DBeam from a node on bing to a node on
 * the target. The lifetime that Update checks is totalTime, which only FinishLoad sets, and pause
 * and resume are passed through to the particle manager.
 */
using Forge3D;
using Hotfix.Battle;
using Hotfix.Config;
using UnityEngine;

namespace Hotfix
{
    public class FxController : Controller
    {
        public long uid;
        public ParticleSystemManager particleSystemManager;
        public FxConfig data;
        public float passTime;
        public float totalTime;
        public Entity target;
        public Entity bing;
        public Skill sourceSkill;
        public float t;
        public Vector3 initPos;
        public F3DBeam f3DBeam;
        public Transform targetNode;
        public Vector3 targetPos;
        public int bingNum;
        public object param1;

        public int id
        {
            get { return this.data.Id; }
        }

        public override string controllerName
        {
            get { return "FxController"; }
        }

        /// <summary>
        /// 0,常规不移动
        /// 1,跟随目标移动
        /// 2,特效中心是自己身体部位
        /// </summary>
        public int fxType;

        /// <summary>
        /// Returns early when already disposed, so a second call does not stop the particles or
        /// clear the beam again. Otherwise it stops the particles, clears the beam and drops every
        /// entity, skill and parameter reference.
        /// </summary>
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            base.Dispose();
            if (this.particleSystemManager != null)
            {
                this.particleSystemManager.Stop();
                this.particleSystemManager = null;
            }
            this.target = null;
            this.targetNode = null;
            this.bing = null;
            this.bingNum = 0;
            this.totalTime = 0;
            this.passTime = 0;
            if (this.f3DBeam != null)
            {
                this.f3DBeam.Clear();
                this.f3DBeam = null;
            }

            this.param1 = null;
            this.sourceSkill = null;
        }

        /// <summary>
        /// Resets the per-use state and caches the start position in initPos, which Move lerps
        /// from. fxType falls back to 0 when the config has no FxType array. These fields are set
        /// before LoadModel, so they are ready whenever FinishLoad reads them.
        /// </summary>
        public void Init(FxConfig data, Vector3 pos)
        {
            base.Init(data.Name, 0);
            this.passTime = 0;
            this.data = data;
            this.t = 0;
            this.isSwitchTarget = false;
            this.transform.position = pos;
            this.initPos = this.transform.position;
            this.fxType = data.FxType != null ? data.FxType[0] : 0;
            this.LoadModel(data.Name, LoadLevel.Mid);
        }

        /// <summary>
        /// Stores the entities and param1 before the base Init because FinishLoad reads target,
        /// bing and param1. targetNode is cleared so a type 1 effect does not move until FinishLoad
        /// resolves the new node.
        /// </summary>
        public void Init(FxConfig data, Vector3 pos, Entity bing, Entity target, object param1 = null)
        {
            this.target = target;
            this.bing = bing;
            this.targetNode = null;
            this.param1 = param1;
            this.Init(data, pos);
        }

        public override void Update()
        {
            // totalTime stays 0 until FinishLoad sets it, so an effect whose model has not loaded
            // never times out here. Elapsed time grows by fixedDeltaTime per call.
            if (this.totalTime > 0)
            {
                this.passTime += UnityEngine.Time.fixedDeltaTime;
                if (this.passTime > this.totalTime)
                {
                    // Removal goes through BattleManager by uid, and the early return keeps
                    // movement from running on a removed effect.
                    BattleManager.Instance.RemoveFx(this.uid);
                    return;
                }

            }

            if (fxType > 0)
            {
                if (fxType == 1)
                {
                    // The node position is read every frame, so the effect chases a target that
                    // moves.
                    if (this.targetNode != null)
                    {
                        this.targetPos = this.targetNode.position;
                        Move();
                    }

                }
                else if (fxType == 2)
                {
                    // When switching is on and the skill's skillTarget changes, only the beam's
                    // end is re-aimed at the new target's node. The start stays on bing.
                    if (this.isSwitchTarget)
                    {
                        if (this.sourceSkill.skillTarget != this.target)
                        {
                            this.target = this.sourceSkill.skillTarget;
                            this.f3DBeam.Set(this.GetTargetSkeleton());
                        }
                    }
                }
            }
        }

        public bool isSwitchTarget;

        /// <summary>
        /// t grows by deltaTime divided by FxType[1], which makes FxType[1] the travel time in
        /// seconds. For example, with FxType[1] = 2 and deltaTime 0.02, t rises by 0.01 per frame
        /// and reaches 1 after 100 frames. Lerp uses t clamped to 1, and the facing always follows
        /// the line from initPos to targetPos.
        /// </summary>
        public void Move()
        {
            if (data.FxType[1] > 0 && this.t <= data.FxType[1])
            {
                this.t += 1.0f / data.FxType[1] * UnityEngine.Time.deltaTime;
                this.transform.position = Vector3.Lerp(this.initPos, this.targetPos, this.t > 1f ? 1f : this.t);
                this.transform.forward = (this.targetPos - this.initPos).normalized;//初始点到目标点的向量
            }
        }

        public override void FinishLoad(GameObject gameObject, string modelName)
        {
            base.FinishLoad(gameObject, modelName);

            // pos_offset places the loaded model relative to this controller's transform.
            if (data.pos_offset != null && gameObject != null)
            {
                gameObject.transform.localPosition = Battle.Helper.ToVector3(data.pos_offset);
            }

            if (fxType == 1)//绑定target骨骼
            {
                // The target node is resolved once here, and a config BodyPart of 0 maps to
                // BodyPart.Body.
                this.targetNode = this.target.controller.FindSkeleton(data.BodyPart == 0 ? BodyPart.Body : (BodyPart)data.BodyPart);
            }
            else if (fxType == 2) //特效中心是自己身体部位
            {
                if (this.f3DBeam == null)
                {
                    // The component is looked up only when no beam is already cached.
                    this.f3DBeam = this.model.GetComponent<F3DBeam>();
                }

                if (this.f3DBeam != null)
                {
                    Transform startTran = this.bing.controller.FindSkeleton(data.BodyPart == 0 ? BodyPart.Body : (BodyPart)data.BodyPart);
                    Transform endTran = this.GetTargetSkeleton();

                    // IsBinding chooses between box-target collision and no collision for the
                    // beam.
                    this.f3DBeam.Set(data.IsBinding ? F3DBeam.ColliderType.BoxTarger : F3DBeam.ColliderType.None, startTran, endTran, true);

                    // A positive third FxType entry turns on retargeting through the skill passed
                    // as param1. If param1 is not a Skill, sourceSkill is null.
                    if (data.FxType.Length > 2 && data.FxType[2] > 0)
                    {
                        this.isSwitchTarget = true;
                        this.sourceSkill = this.param1 as Skill;
                    }
                }
            }

            if (gameObject != null)
            {
                this.particleSystemManager = gameObject.GetComponent<ParticleSystemManager>();
                if (this.particleSystemManager == null)
                {
                    this.particleSystemManager = gameObject.AddComponent<ParticleSystemManager>();
                }
                // The main particle system's duration becomes the default lifetime, and its
                // looping follows IsCycle.
                if (this.particleSystemManager.MainParticleSystem != null)
                {
                    this.totalTime = this.particleSystemManager.MainParticleSystem.main.duration;
                    this.particleSystemManager.MainParticleSystem.loop = this.data.IsCycle;
                }
            }

            // A configured Time overrides that duration, scaled by Helper.timeShrink. A cycling
            // effect with Time 0 therefore gets totalTime 0 and never expires on its own.
            if (data.IsCycle || data.Time > 0)
            {
                this.totalTime = (float)(data.Time * Battle.Helper.timeShrink);
            }

            if (this.particleSystemManager != null)
            {

                this.particleSystemManager.Play();
            }
        }

        //获取特效的target骨骼
        private Transform GetTargetSkeleton()
        {
            // A positive second FxType entry overrides BodyPart for the beam's end. For example,
            // BodyPart 0 with FxType {2, 3} looks up (BodyPart)3, while FxType {2} falls back to
            // BodyPart.Body.
            int bodyPart = data.BodyPart;
            if (data.FxType.Length > 1 && data.FxType[1] > 0)
            {
                bodyPart = data.FxType[1];
            }

            if (this.target.controller == null)
            {
                Debug.Log("fxcontroller中 this.target.controller为空!");
                return null;
            }
            return this.target.controller.FindSkeleton(bodyPart == 0 ? BodyPart.Body : (BodyPart)bodyPart);
        }

        public override void GamePause()
        {
            // The base behaviour runs first, then the particles are paused, but only if a manager
            // was set up by FinishLoad.
            base.GamePause();
            if (this.particleSystemManager != null)
            {
                this.particleSystemManager.Pause();
            }
        }

        public override void GameResume()
        {
            base.GameResume();
            if (this.particleSystemManager != null)
            {
                this.particleSystemManager.Resume();
            }
        }
    }
}
