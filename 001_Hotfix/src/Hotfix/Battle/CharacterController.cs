/*
 * Presents a battle Character in the scene: it owns the model's collider, NavMeshAgent and
 * Animator and mirrors the character's logic state onto them. Init picks the hero or object layer,
 * creates the bind node, collider and agent, then places the object; FinishLoad later sets up the
 * animator, per-renderer materials and skeletons once the model exists. Each Update eases the
 * displayed position toward the logic position and, when the character is steered or running in a
 * direction, warps the agent by speed times frame time. Animation methods drive Animator
 * parameters by name or by hashes cached in InitAnimator.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

namespace Hotfix.Battle
{
    public class CharacterController: Controller
    {
        public Character character;
        public SkinnedMeshRenderer[] renderers = null;
        public Animator animator = null;
        public NavMeshAgent agent = null;
        /// <summary>
        /// Parameter hashes found in InitAnimator; zero means the Animator has no such parameter,
        /// and RefreshAnimation then skips it.
        /// </summary>
        public int runHash, dieHash,forwardHash, backHash, hitHash;
        public override string controllerName => "CharacterController";
        public CapsuleCollider capsuleCollider;
        public NavMeshHit navMeshHit;

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            renderers = null;
            animator = null;
            character = null;
            if(agent != null)
            {
               
                if (agent.isOnNavMesh)
                {
                    if (!agent.enabled)
                        agent.enabled = true;
                    agent = null;
                }
            }
            runHash = 0;
            dieHash = 0;
            forwardHash = 0;
            backHash = 0;
            capsuleCollider = null;
        }

        public void Init(Character character,string name)
        {
            this.character = character;
            // Player-controlled characters go on the hero layer, all others on the object layer.
            LayerMask layer = character.isPlayerCtrl ? Helper.GetHeroLayer() : Helper.GetObjLayer();

            base.Init(name, layer);

            CreateBingNode();
            CreateCollision();
            LoadNavmeshAgent();

            // prePos and smoothTime are reset so Update starts a fresh ease from the current logic
            // position.
            prePos = character.Position;
            smoothTime = 0;
            SetPos(character.Position);
            SetForward(character.Forward);
        }

        public override void Update()
        {
            // Eases over one logic tick: the factor smoothTime / logicTimeFloat rises each frame,
            // and Vector3.Lerp clamps it at 1 on the last step.
            if (smoothTime < Helper.logicTimeFloat)
            {
                smoothTime += Time.deltaTime;
                SetPos(Vector3.Lerp(prePos, character.Position, smoothTime / Helper.logicTimeFloat));
            }

            if (agent == null)
                return;
            // While chasing, a steered character can fall through to the run branch, which applies
            // the 1.5x chase speed.
            if (character.isCtlMove && !character.isChase)
            {
                Vector3 srcPos = agent.transform.position;
                Vector3 moveStep = character.ctlDir * (character.speed) * Time.deltaTime;
                // Warp moves the agent at once instead of pathing, so the character advances
                // ctlDir * speed per second from the current transform position.
                agent.Warp(transform.position + moveStep);

            }
            else if (character.IsRunning && character.isDir)
            {
                // Chasing multiplies speed by 1.5; e.g. speed 4 over a 0.02 s frame moves 0.12
                // units instead of 0.08.
                Vector3 moveStep = character.moveDir * (character.speed * (character.isChase?1.5f:1)) * Time.deltaTime;
                agent.Warp(transform.position + moveStep);
            }
        }

        public void CreateCollision()
        {
            capsuleCollider = transform.GetComponent<CapsuleCollider>();
            capsuleCollider.radius = character.Radius;
            capsuleCollider.height = character.Height;
            // The capsule's center is raised by half its height so its bottom sits at the
            // transform origin.
            capsuleCollider.center = new Vector3(0, character.Height * 0.5f, 0);
            // A height of 0.01 or less leaves the collider off, matching the agent rule in
            // RefreshAgent.
            capsuleCollider.enabled = character.Height > 0.01;
        }

        public void LoadNavmeshAgent()
        {
            agent = transform.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.radius = character.Radius;
                agent.height = character.Height;
                agent.angularSpeed = Helper.RotationSpeed();
                RefreshAgent();
                // An enabled agent that did not attach to the NavMesh is toggled off and on so
                // Unity places it again.
                if (!agent.isOnNavMesh)
                {
                    if (agent.enabled)
                    {
                        agent.enabled = false;
                        agent.enabled = true;
                    }
                }
            }
        }

        public void RefreshAgent()
        {
            if (agent == null) return;
            // The agent is off while the NotNavMeshAgent base effect is active or the character is
            // dead; otherwise it is on only for characters taller than 0.01.
            if (character.baseEffect[(int)BaseEffectType.NotNavMeshAgent] > 0 || character.IsDeath)
            {
                agent.enabled = false;
            }
            else
            {
                agent.enabled = character.Height > 0.01f;
            }
        }

        public override void FinishLoad(GameObject gameObject,string modelName)
        {
            base.FinishLoad(gameObject, modelName);
            if (model == null) return;

            InitAnimator();
            renderers = model.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (var item in renderers)
            {
                Material mat = new Material(item.material);
                item.material = mat;
                item.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                item.receiveShadows = false;
            }

            GetSkeletons();

            // Trap models are resized to the trap's current radius through their CtlTrapModel, if
            // the model has one.
            if (character.characterType == CharacterType.Trap)
            {
                CtlTrapModel ctl = model.GetComponent<CtlTrapModel>();
                if (ctl != null)
                {
                    ctl.Refresh(character.curRadius);
                }
            }
        }

        public override void Show()
        {
            base.Show();
            // Showing resumes whatever animation the character currently has set.
            PlayAnimation(character.curAni);
        }

        private void InitAnimator()
        {
            // Looks on the model root first, then in its children.
            animator = model.GetComponent<Animator>();
            if (animator == null)
            {
                animator = model.GetComponentInChildren<Animator>();
            }
            if (animator != null)
            {
                // Rebind resets the Animator to the newly loaded model before its parameters are
                // read.
                animator.Rebind();
                if (animator.parameters != null)
                {
                    for (int i = 0; i < animator.parameters.Length; i++)
                    {
                        AnimatorControllerParameter param = animator.parameters[i];
                        if (param.name      == "Run")
                            runHash = param.nameHash;
                        else if (param.name == "Death")
                            dieHash = param.nameHash;
                        else if (param.name == "Forth")
                            forwardHash = param.nameHash;
                        else if (param.name == "Back")
                            backHash = param.nameHash;
                        else if (param.name == "Hit")
                            hitHash = param.nameHash;
                    }
                }
                RefreshAnimation();
            }
        }

        public void PlayAnimation(string animName)
        {

            if (string.IsNullOrEmpty(animName))
                return;
            // Nothing plays without an Animator or while the object is inactive.
            if (animator == null || transform == null || !transform.gameObject.activeSelf)
                return;
            
            bool exitAnim = false;
            AnimatorControllerParameterType paramType = AnimatorControllerParameterType.Bool;
            if (animator.parameters != null)
            {
                // One pass finds the requested parameter and, for every other parameter, sets
                // Bools false and resets Triggers, so only the requested state stays set.
                for (int i = 0; i < animator.parameters.Length; i++)
                {
                    AnimatorControllerParameter param = animator.parameters[i];
                    if (param.name == animName)
                    {
                        exitAnim = true;
                        paramType = param.type;
                    }
                    else if (AnimatorControllerParameterType.Bool == param.type)
                    {
                        animator.SetBool(param.name,false);
                    }
                    else if(AnimatorControllerParameterType.Trigger==param.type)
                    {
                        animator.ResetTrigger(param.name);
                    }
                }
            }

            // A matching parameter is set and crossfaded through the private overload; a name with
            // no parameter is treated as a state name and crossfaded directly, with failures
            // logged.
            if (exitAnim)
            {
                PlayAnimation(ref animName, paramType == AnimatorControllerParameterType.Trigger, true);
            }
            else
            {
                try
                {
                    animator.CrossFadeInFixedTime(animName, 0.3f);
                }
                catch (Exception)
                {
                    Debug.LogError("Play animation is null! Name:"+animName);
                }
            }
        }

        /// <summary>
        /// Triggers are either crossfaded at once or set to fire; Bools are always set true and,
        /// when immediate, also crossfaded over 0.3 seconds of fixed time. Its only caller passes
        /// isImmediate as true.
        /// </summary>
        private void PlayAnimation(ref string animName, bool isTrigger, bool isImmediate)
        {
            if (isTrigger)
            {
                if (isImmediate)
                {
                    animator.CrossFadeInFixedTime(animName, 0.3f);
                }
                else
                {
                    animator.SetTrigger(animName);
                }
            }
            else
            {
                animator.SetBool(animName, true);
                if (isImmediate)
                {
                    try
                    {
                        animator.CrossFadeInFixedTime(animName, 0.3f);
                    }
                    catch (Exception)
                    {
                        Debug.LogError("Play animation is null! Name:" + animName);
                    }
                }
            }
        }

        public void RefreshAnimation()
        {
            if (animator == null) return;
            // Cached hashes sync the standard states from the character; Back is simply the
            // inverse of IsForward.
            if (runHash != 0)
                animator.SetBool(runHash, character.IsRunning);
            if (dieHash != 0)
                animator.SetBool(dieHash, character.IsDeath);
            if (forwardHash != 0)
                animator.SetBool(forwardHash, character.IsForward);
            if (backHash != 0)
                animator.SetBool(backHash, !(character.IsForward ));
            if (hitHash != 0)
                animator.SetBool(hitHash, character.isHit);

            // Set last, so the current animation's Bool stays true even if it is one of the
            // standard parameters just written.
            if (character.curAni != string.Empty)
            {
                animator.SetBool(character.curAni, true);
            }
            // Speed is re-read from the character on every refresh, which replaces a zero set by
            // PauseAnimation.
            animator.speed = character.GetAnimationSpeed();

        }

        public void StopCurAnimation()
        {
            if (animator == null) return;
            if (character.curAni != string.Empty)
            {
                animator.SetBool(character.curAni, false);
            }
        }

        public void PauseAnimation()
        {
            if (animator != null)
            {
                animator.speed = 0;
            }
        }

        public void MoveTo(Vector3 pos)
        {
            // Pathing needs an enabled agent that is on the NavMesh; otherwise the call is
            // ignored.
            if (agent != null && agent.enabled && agent.isOnNavMesh)
            {
                agent.SetDestination(pos);
            }
        }

        public void StopMove()
        {
            if (agent != null && agent.enabled && agent.isOnNavMesh)
            {
                // Stopping sets the destination to the current position instead of clearing the
                // path.
                agent.SetDestination(transform.position);
            }
        }

        public void SetSpeed(float speed)
        {
            if (agent != null)
            {
                agent.speed = speed;
            }
        }

        public override void SetPos(Vector3 pos)
        {
            if ((agent != null) && agent.enabled && agent.isOnNavMesh)
            {
                agent.Warp(pos);
                return;
            }
            base.SetPos(pos);
        }

        public override void RefreshScale()
        {
            transform.localScale = new Vector3(character.Scale, character.Scale, character.Scale);
        }

        /// <summary>
        /// Pausing refreshes the animator from the character and halts the agent; GameResume
        /// mirrors this.
        /// </summary>
        public override void GamePause()
        {
            RefreshAnimation();
            if ((agent != null) && agent.enabled && agent.isOnNavMesh)
            {
                agent.isStopped = true;
            }
        }

        public override void GameResume()
        {
            RefreshAnimation();
            if ((agent != null) && agent.enabled && agent.isOnNavMesh)
            {
                agent.isStopped = false;
            }
        }
    }
}
