/*
 * Behaviour-tree actions and conditions for one battle character, each acting on the owner
 * Character and returning either a bool or an EBTStatus. FindEnemyTarget chooses followTarget,
 * SelectFitSkill picks selectSkill for that target, and UseSkill casts it and then clears it.
 * Patrol, roam and retry timers are lowered by Helper.logicTime each time their method runs, so
 * each method should be ticked once per logic step. EndPatrol cancels patrol and idle state from
 * several actions, and Clear resets the shared state.
 */
using UnityEngine;
using UnityEngine.AI;
using Hotfix;
using Hotfix.Battle;
using System.Collections.Generic;


namespace behaviac
{
    using Helper = Hotfix.Battle.Helper;

    public class CharacterAgent : Agent
    {
        /// <summary>
        /// The character this agent drives; Clear nulls it, so a new owner must be assigned before
        /// the agent is ticked again.
        /// </summary>
        public Character owner;
        /// <summary>
        /// Preferred target set by SetFollowTarget. FindEnemyTarget keeps following it while it is
        /// alive and in track range, and clears it otherwise.
        /// </summary>
        public Character enemy;
        public Skill selectSkill;
        /// <summary>
        /// Treated as stale, and as no target, once its owner's aiAgent is a different agent from
        /// this one.
        /// </summary>
        public CharacterAgent followTarget;
        /// <summary>
        /// Search countdown lowered on every FindEnemyTarget call. A full search only runs once it
        /// reaches zero or below.
        /// </summary>
        public long findTime;
        /// <summary>
        /// Retry delay for IsCanRemote after a blocked retreat raycast.
        /// </summary>
        public long remoteTime;
        public Vector3 randomPos;
        public Vector3 remotePos;
        /// <summary>
        /// Shared output buffer for the NavMesh raycasts in IsCanRemote and RoamMove.
        /// </summary>
        public NavMeshHit navMeshHit;
        public bool isPatrol;
        /// <summary>
        /// Idle countdown set by DoIdle and lowered in IsPatrol, which reports true while it is
        /// positive.
        /// </summary>
        public long idleTime;
        /// <summary>
        /// Roam legs left in the current RoamMove sequence. A value of zero or below starts a new
        /// sequence.
        /// </summary>
        public int roamCount;
        /// <summary>
        /// Pause after reaching roamPos. While it is positive, RoamMove returns running.
        /// </summary>
        public long roamIdleTime;
        public Vector3 roamPos;

        public EBTStatus DoIdle()
        {
            idleTime = BattleManager.Instance.GetRandom(1500, 3000);
            owner.StopMove();
            return EBTStatus.BT_SUCCESS;
        }
        public bool FindEnemyTarget()
        {
            // Only a full search reloads findTime. The lock and enemy branches leave it at zero or
            // below, so those checks repeat on every call.
            if (findTime <= 0)
            {
                // A positive baseEffect entry at index 8 combined with a lockTarget overrides
                // every other choice.
                if (owner.baseEffect[8] > 0 && owner.lockTarget != null)
                {
                    followTarget = owner.lockTarget.aiAgent;
                }
                else if (enemy != null && !enemy.IsDeath && owner.IsInTrackRange(enemy))
                {
                    //找一个好的目标
                    followTarget = enemy.aiAgent;
                }
                else
                {
                    enemy = null;
                    followTarget = null;
                    findTime = Helper.findTargetTime;
                    Character target = owner.FindEnemyTarget(owner.cf.viewRadius);
                    if (target != null && owner.IsInTrackRange(target))
                    {
                        followTarget = target.aiAgent;
                    }
                }
            }
            else if (followTarget != null && followTarget.owner.aiAgent != followTarget)
            {
                followTarget = null;
            }
            findTime -= Helper.logicTime;
            return followTarget != null;
        }
        public float GetRandom()
        {
            // Scales a 0 to 10000 roll by Helper.percentShrink.
            return (float)(BattleManager.Instance.GetRandom0To10000() * Helper.percentShrink);
        }
        public bool IsCanAtk()
        {
            return owner.IsCanAtk();
        }
        public bool IsCanRemote()
        {
            if (!IsHaveFollowTarget())
            {
                return false;
            }
            // A direct remote check succeeding also cancels any pending retry delay.
            if (owner.IsCanRemote(followTarget.owner))
            {
                remoteTime = 0;
                return true;
            }
            remoteTime -= Helper.logicTime;
            if (remoteTime > 0)
            {
                return false;
            }
            // Steps away from both the watchpoint and the target. For example, with the owner at
            // the origin, the watchpoint at (0,0,-4), the target at (3,0,0) and speed 10: the sum
            // is (-3,0,4), the direction is (-0.6,0,0.8), and remotePos is (-3,0,4).
            Vector3 watchPos = owner.Position - BattleManager.CptSurvivorWatchpoint();
            Vector3 enemyWatchPos = owner.Position - followTarget.owner.Position;
            Vector3 dir = (watchPos + enemyWatchPos).normalized;
            float dis = owner.speed * 0.5f;
            remotePos = owner.Position + dir * dis;
            // NavMesh.Raycast returns false when the path is clear, so remotePos is reachable and
            // is later used by MoveToRemotePos.
            if (!NavMesh.Raycast(owner.Position, remotePos, out navMeshHit, -1))
            {
                remoteTime = 0;
                return true;
            }
            // A blocked path waits 300 before the next attempt and ends any patrol.
            remoteTime = 300;
            EndPatrol();
            return false;
        }
        public bool IsCanTriggerDiePassive()
        {
            if (IsHaveFollowTarget())
            {
                List<Skill> skills = owner.FindPassivitySkills(SkillTriggerType.AfterDie);
                if (skills != null && skills.Count > 0)
                {
                    // Only the first AfterDie passive skill is considered.
                    Skill s = skills[0];
                    return s.IsCanUse() == TriggerSkillResult.Success && owner.IsCanAtk() && s.IsInHitRange(followTarget.owner);
                }
            }
            return false;
        }
        public bool IsDoingAtk()
        {
            return owner.IsDoingSkill();
        }
        public bool IsFollowTarget()
        {
            if (!IsHaveFollowTarget())
            {
                return false;
            }
            // Returns true only when a normal attack exists and the target is outside its hit
            // range. With no puGong it returns false.
            return owner.puGong != null && !owner.puGong.IsInHitRange(followTarget.owner);
        }
        public bool IsHaveFollowTarget()
        {
            if (followTarget != null && followTarget.owner.aiAgent != followTarget)
            {
                return false;
            }
            return followTarget != null;
        }
        public bool IsInAtkRange()
        {
            if (selectSkill == null)
            {
                Debug.LogError("IsInAtkRange接口必须有选择好的技能");
                return false;
            }
            if (!IsHaveFollowTarget())
            {
                Debug.LogError("IsInAtkRange接口必须有选择好的目标");
                return false;
            }
            return selectSkill.IsInHitRange(followTarget.owner);
        }
        public bool IsInPatrolRange()
        {
            return owner.IsInPatrolRange(owner);
        }
        public bool IsInTrackRange(CharacterAgent target)
        {
            return owner.IsInTrackRange(target.owner);
        }
        public bool IsPatrol()
        {
            if (isPatrol)
            {
                // Patrol ends once movement stops or the owner is within stop distance of
                // randomPos.
                if (!owner.IsRunning || owner.SqrDistance(randomPos) < Helper.stopDistanceSqr)
                {
                    isPatrol = false;
                }
            }
            if (idleTime > 0)
            {
                idleTime -= Helper.logicTime;
            }
            return isPatrol || idleTime > 0;
        }
        public bool IsSwtichTarget(CharacterAgent newTarget)
        {
            // A candidate whose baseEffect entry at index 4 is positive is never switched to.
            if (newTarget.owner.baseEffect[4] > 0)
            {
                return false;
            }
            if (newTarget == followTarget)
            {
                return false;
            }
            if (!owner.IsInTrackRange(newTarget.owner))
            {
                return false;
            }
            if (IsHaveFollowTarget())
            {
                // Compares squared distances. The agent switches only when MathHelper.Less reports
                // the new target closer. Without a valid current target, any candidate in track
                // range is accepted.
                float dis = owner.SrqDistance(newTarget.owner);
                float odis = owner.SrqDistance(followTarget.owner);

                return MathHelper.Less(dis, odis);
            }
            return true;
        }
        public EBTStatus MoveToInitPos()
        {
            if (!owner.IsCanMove())
            {
                return EBTStatus.BT_FAILURE;
            }
            // Already at initPos, so it reports success without issuing a move.
            if (owner.SqrDistance(owner.initPos) < Helper.stopDistanceSqr)
            {
                return EBTStatus.BT_SUCCESS;
            }
            owner.MoveTo(owner.initPos);
            return EBTStatus.BT_SUCCESS;
        }
        public EBTStatus MoveToRemotePos()
        {
            owner.MoveTo(remotePos);
            return EBTStatus.BT_SUCCESS;
        }
        public EBTStatus MoveToTarget()
        {
            //往目标走
            EndPatrol();
            // Patrol is cancelled above even when this action fails.
            if (!owner.IsCanMove())
            {
                return EBTStatus.BT_FAILURE;
            }
            if (!IsHaveFollowTarget())
            {
                return EBTStatus.BT_FAILURE;
            }
            // Within stopDistance counts as success without a new move order.
            if (owner.Distance(followTarget.owner) < Helper.stopDistance)
            {
                return EBTStatus.BT_SUCCESS;
            }
            owner.MoveTo(followTarget.owner.Position);
            return EBTStatus.BT_SUCCESS;
        }
        public EBTStatus RandomMove()
        {
            if (!owner.IsCanMove())
            {
                return EBTStatus.BT_FAILURE;
            }
            isPatrol = true;
            // Heading is rotated 10 to 360 degrees from Forward. The distance is drawn from half
            // to the full patrolRadius, or from 3 to 6 when there is no radius, then scaled by
            // Helper.dis001.
            int angle = BattleManager.Instance.GetRandom(10, 360);
            float dis = 0;
            if (owner.cf.patrolRadius > 0)
            {
                dis = BattleManager.Instance.GetRandom((int)(owner.cf.patrolRadius * 0.5f), owner.cf.patrolRadius) * Helper.dis001;
            }
            else
            {
                dis = BattleManager.Instance.GetRandom(3, 6) * Helper.dis001;
            }
            Vector3 randomDir = MathHelper.RotateDir(owner.Forward, Vector3.up, angle).normalized;
            randomPos = owner.Position + randomDir * dis;
            // Flattened to y = 0 before the patrol range check.
            randomPos.y = 0;
            if (!owner.IsInPatrolRange(randomPos))
            {
                // Falls back to the same distance toward initPos when the random point leaves the
                // patrol range.
                randomPos = owner.Position + (owner.initPos - owner.Position).normalized * dis;
                randomPos.y = 0;
            }
            owner.MoveTo(randomPos);
            return EBTStatus.BT_SUCCESS;
        }
        public EBTStatus RoamMove()
        {
            // Death resets roam state, so the next sequence starts fresh.
            if (owner.IsDeath)
            {
                roamCount = 0;
                roamIdleTime = 0;
                return EBTStatus.BT_FAILURE;
            }
            bool randomNextPos = false;
            if (roamCount <= 0)
            {
                // Leg count is drawn from roam[2] to roam[3] + 1.
                roamCount = BattleManager.Instance.GetRandom(owner.cf.roam[2], owner.cf.roam[3] + 1);
                randomNextPos = true;
            }
            if (roamIdleTime > 0)
            {
                roamIdleTime -= Helper.logicTime;
                if (roamIdleTime <= 0)
                {
                    // The pause after the last leg ends the sequence with success.
                    if (roamCount < 2)
                    {
                        roamCount = 0;
                        return EBTStatus.BT_SUCCESS;
                    }
                    else
                    {
                        randomNextPos = true;
                        roamCount--;
                    }
                }
                else
                {
                    return EBTStatus.BT_RUNNING;
                }
            }
            if (randomNextPos)
            {
                // Same away-from-watchpoint-and-target direction as IsCanRemote, then turned by up
                // to 60 degrees either way. The leg length is drawn from roam[0] to roam[1] and
                // scaled by Helper.dis001.
                Vector3 watchPos = owner.Position - BattleManager.CptSurvivorWatchpoint();
                Vector3 enemyWatchPos = owner.Position - followTarget.owner.Position;
                Vector3 dir = (watchPos + enemyWatchPos).normalized;

                int angle = BattleManager.Instance.GetRandom(-60, 60);
                dir = MathHelper.RotateDir(dir, Vector3.up, angle).normalized;
                float dis = BattleManager.Instance.GetRandom(owner.cf.roam[0], owner.cf.roam[1]) * Helper.dis001;
                roamPos = owner.Position + dir * dis;
                // A blocked raycast shortens the leg to the hit point on the NavMesh.
                if (NavMesh.Raycast(owner.Position, roamPos, out navMeshHit, -1))
                {
                    roamPos = navMeshHit.position;
                }
                owner.MoveTo(roamPos);
            }
            // On arrival, a pause drawn from roam[4] to roam[5] starts and movement stops.
            if (owner.SqrDistance(roamPos) < Helper.stopDistanceSqr)
            {
                roamIdleTime = BattleManager.Instance.GetRandom(owner.cf.roam[4], owner.cf.roam[5]);
                owner.StopMove();
                return EBTStatus.BT_RUNNING;
            }
            else if (owner.IsRunning)
            {
                return EBTStatus.BT_RUNNING;
            }
            // Neither arrived nor moving, so the sequence is abandoned with failure.
            roamCount = 0;
            roamIdleTime = 0;
            return EBTStatus.BT_FAILURE;
        }
        public bool SelectFitSkill()
        {
            // Cleared first, so a failed selection never leaves an older skill behind.
            selectSkill = null;
            if (IsHaveFollowTarget())
            {
                selectSkill = owner.SelectSkillFromAuto(followTarget.owner);
            }
            return selectSkill != null;
        }
        public void SetFollowTarget(CharacterAgent target)
        {
            // Only sets the preferred enemy. followTarget changes when FindEnemyTarget next runs
            // with findTime at zero or below.
            enemy = target.owner;
        }
        public bool TargetIsInTrackRange()
        {
            return IsHaveFollowTarget() && owner.IsInTrackRange(followTarget.owner);
        }
        public EBTStatus ToDie()
        {
            owner.SetDeath(null);
            return EBTStatus.BT_SUCCESS;
        }
        public EBTStatus UseSkill()
        {
            if (owner.IsDeath)
            {
                return EBTStatus.BT_FAILURE;
            }
            // A skill in progress keeps this action running.
            if (owner.IsDoingSkill())
            {
                return EBTStatus.BT_RUNNING;
            }
            if (selectSkill != null && IsHaveFollowTarget())
            {
                EndPatrol();
                // A SelectCamp of 1 casts the skill on the owner itself instead of the target.
                if (selectSkill.data.cf.SelectCamp == 1)
                {
                    owner.UseSkill(selectSkill, owner);
                }
                else
                {
                    owner.UseSkill(selectSkill, followTarget.owner);
                }
                // Consumed after casting. The running status lets the next tick reach the
                // IsDoingSkill check.
                selectSkill = null;
                return EBTStatus.BT_RUNNING;
            }
            selectSkill = null;
            return EBTStatus.BT_SUCCESS;
        }
        public void EndPatrol()
        {
            // Clearing idleTime as well makes IsPatrol return false on its next call.
            isPatrol = false;
            idleTime = 0;
        }
        /// <summary>
        /// 清除内部数据
        /// </summary>
        public void Clear()
        {
            selectSkill = null;
            enemy = null;
            owner = null;
            findTime = 0;
            remoteTime = 0;
            isPatrol = false;
            idleTime = 0;
            roamCount = 0;
            roamIdleTime = 0;
            followTarget = null;
        }
    }
}
