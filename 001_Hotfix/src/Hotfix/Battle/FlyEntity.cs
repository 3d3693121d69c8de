/*
 * Simulates a projectile in fixed logic steps. Init reads the FlyConfig, converts speed, range and
 * size from config units, picks a direction from the skill's use type, creates a FlyController and
 * registers the projectile with BattleManager. Each FixedUpdate moves it along a straight or arced
 * velocity. It then either runs hit tests or checks for arrival, and after that checks the range
 * and ground limits. Every ending path goes through End or Dispose, and Dispose unregisters the
 * projectile. Hits are passed to skill.HandleAttackEvent.
 */
using Hotfix.Config;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix.Battle
{
    public class FlyEntity : Entity
    {
        //所属技能
        public Skill skill;
        //飞行物配置
        public FlyConfig cf;
        //目标
        public Character flyTarget;
        //目标位置
        public Vector3 TargetPos;
        //速度
        public float flySpeed;
        //移动角度
        public Vector3 moveDir;
        //重力方向
        public Vector3 czDir;
        //当前运动时间
        public float totalTime;
        //重力减速度
        public float cz_speed;
        //重力加速度
        public float a = 9.8f;
        //是否有重力
        public bool isCurve;
        //飞行物最大飞行距离
        public float flyMaxDis;
        //飞行物已经飞行距离
        public float flyDis;
        //飞行半径
        public float radiu;
        //保存上一帧的位置
        public Vector3 LastPosition;
        //目标上一帧的位置
        public Vector3 targetPrePosition;
        /// <summary>
        /// An entry stays only while the target keeps overlapping. HitDetection removes it once the
        /// target is no longer in contact, so a target that is entered again can be hit again.
        /// </summary>
        public Dictionary<Character, int> hitTargetDic = new Dictionary<Character, int>();//受击目标记录，key:目标,value：本飞行单位内已受击次数（用于衰减伤害值）
        //击中目标数量
        private int hitCount;

        /// <summary>
        /// base.Dispose, through Entity, also disposes the controller. After that the projectile is
        /// removed from BattleManager and its references are cleared.
        /// </summary>
        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();
            BattleManager.Instance.RemoveEntity(this);
            skill = null;
            hitTargetDic.Clear();
            flyTarget = null;
        }
        //攻击目标的构造
        public void Init(long id, int cid, Skill skill, Vector3 pos, Character target, Vector3 targetPos, Vector3 flyDir)
        {
            // Config values are integers. For example, FlySpeed 1500 × dis001 gives 15 units per
            // second, FlyMaxRange 2000 gives 20 units, and vg 980 × 0.01 gives a = 9.8.
            cf = ConfigManager.Instance.Get<FlyConfig>(cid);
            this.id = id;
            this.skill = skill;
            a = cf.vg * 0.01f;
            flySpeed = cf.FlySpeed * Helper.dis001;
            flyTarget = target;
            flyMaxDis = cf.FlyMaxRange * Helper.dis001;
            //普通技能飞行物会继承攻击者大小进行缩放
            if (skill != null && skill.skillType == SkillType.PuGong)
            {
                var value = skill.owner.curAttrs[10];
                if (value > 0)
                {
                    SetScale(1 + (float)(value * Helper.percentShrink));
                }
                else
                {
                    SetScale(1);
                }
            }
            else
            {
                SetScale(1);
            }

            radiu = cf.FlyObjRadius * Helper.dis001 * Scale;
            flyDis = 0;
            isCurve = false;
            hitCount = 0;
            totalTime = 0f;
            // The position is set immediately so the projectile starts exactly at the spawn point,
            // not at its previous position.
            SetPos(pos, true);

            // skill must be non-null here, and target as well for Target use. For Target use the
            // projectile aims at the target's centre and records it as the last known position.
            // For Pos use it aims at the given point. For Dir use, flyDir is flattened to the
            // horizontal and TargetPos is not assigned in this call.
            if (skill.useType == UseType.Target)
            {
                TargetPos = target.CenterPos;
                moveDir = (TargetPos - Position).normalized;
                targetPrePosition = TargetPos;
            }
            else if (skill.useType == UseType.Pos)
            {
                TargetPos = targetPos;
                moveDir = (TargetPos - Position).normalized;
            }
            else if (skill.useType == UseType.Dir)
            {
                moveDir = new Vector3(flyDir.x, 0, flyDir.z).normalized;
            }


            SetForward(moveDir);

            //抛物线公式 x = v * t; y = v * t - 0.5 * a * t^2;
            //重力a加速度，一开始有一个往上的初速度v=a*时间/2,第二步分解初速度
            if (cf.vg > 0)
            {
                // For arcs, the perpendicular start speed is half the flight time times a, so
                // gravity brings the offset back to zero on arrival. For example, distance 10 at
                // speed 10 gives totalTime 1; with a = 9.8 that gives cz_speed 4.9, an offset of
                // 4.9t − 4.9t², a peak of 1.225 at t = 0.5, and 0 at t = 1. Stepping in 0.06 s
                // steps only approximates this curve.
                float dis = Vector3.Distance(this.Position, TargetPos);
                isCurve = true;
                totalTime = dis / flySpeed;
                cz_speed = totalTime * a * 0.5f;

                //计算垂直向量
                czDir = MathHelper.GetVerticalDir(moveDir).normalized;
            }
            // The controller comes from the object pool. Its Init runs before LoadModel, so the
            // root exists when the model is attached.
            controller = ObjectPoolManager.Take<FlyController>();
            (this.controller as FlyController).Init(this, cf.FlyResource);
            controller.LoadModel(cf.FlyResource);
            BattleManager.Instance.AddEntity(this);
        }

        public override void FixedUpdate()
        {
            // Saved before moving, so HitDetection can test the segment swept during this step and
            // not just the end point.
            LastPosition = Position;
            //特定飞行物实时自动锁定目标指向位置目标对象死亡就停止飞行
            if (cf.FlyLockTarget)
            {
                // While the target lives the projectile tracks its current centre. After the
                // target dies it keeps the last position it recorded.
                TargetPos = flyTarget.IsDeath ? targetPrePosition : flyTarget.CenterPos;
                targetPrePosition = TargetPos;
            }
            Vector3 value = Vector3.zero;
            // Distance to the target measured before this step. Arrival is detected when the
            // step's length exceeds it.
            float distance = Vector3.Distance(Position, TargetPos);

            if (isCurve)
            {
                //锁定目标可用于一些扔出去再自动飞向目标的效果
                if (cf.FlyLockTarget)
                {
                    // A locked arc follows the gravity curve until totalTime falls below zero.
                    // After that it homes straight at the target at flySpeed.
                    if (totalTime < 0)
                    {
                        moveDir = (TargetPos - Position).normalized;
                        value = moveDir * flySpeed;
                    }
                    else
                    {
                        totalTime -= Helper.logicTimeFloat;
                        cz_speed -= a * Helper.logicTimeFloat;
                        value = moveDir * flySpeed + czDir * cz_speed;
                    }
                }
                else
                {
                    cz_speed -= a * Helper.logicTimeFloat;
                    value = moveDir * flySpeed + czDir * cz_speed;
                }
            }
            else
            {
                //锁定目标可用于一些扔出去再自动飞向目标的效果
                if (cf.FlyLockTarget)
                {
                    moveDir = (TargetPos - Position).normalized;
                }

                value = moveDir * flySpeed;
            }

            // value was a velocity in units per second; multiplying by the 0.06 s logic step turns
            // it into this step's displacement. For example, flySpeed 15 moves 0.9 per step.
            value *= Helper.logicTimeFloat;
            SetPos(Position + value, false);
            //绑定点朝向跟随飞行方向飞行
            SetForward(value.normalized);
            float deltaDis = value.magnitude;
            //为0就是碰撞锁定目标无法碰撞其他单位
            if (cf.collisionType > 0)
            {
                //锁定目标点的情况需要特殊判断
                if (cf.FlyLockTarget && flyTarget.IsDeath)
                {
                    //飞了两帧以上考虑越过目标情况
                    if (MathHelper.Great(deltaDis, distance))
                    {
                        End();
                        return;
                    }
                }
                else
                {
                    HitDetection();
                }
            }
            else
            {
                //没有碰撞飞到目标位置结束
                if (MathHelper.Great(deltaDis, distance))
                {
                    //一般是锁定目标的结束条件
                    End();
                    return;
                }
            }

            // HitDetection may already have disposed the projectile, so the remaining checks are
            // skipped.
            if (this.IsDisposed)
            {
                return;
            }

            //超过最大飞行距离结束
            if (cf.FlyMaxRange > 0)
            {
                // The range counts the path actually moved in each step, including the arc
                // component, not the straight-line distance from the start.
                flyDis += deltaDis;
                if (MathHelper.Great(flyDis, flyMaxDis))
                {
                    End();
                    return;
                }
            }
            //抛物线飞行物落地结束
            if (cf.vg > 0)
            {
                // An arced projectile ends once it reaches ground height (y ≤ 0).
                if (Position.y <= 0)
                {
                    End();
                    return;
                }
            }
        }

        //飞行物结束逻辑
        private void End()
        {
            // With IsArriveHit, the skill receives an attack event with a null target before the
            // projectile is disposed.
            if (cf.IsArriveHit)
            {
                //目标飞行物参数
                //一些技能使用的飞行物 到达目标点操作
                skill.HandleAttackEvent(null, this);
            }
            Dispose();
        }
        public void HitDetection()
        {

            //飞行物检测击中自己判断,目前思路：东西都飞出去了没必要检测自己，如果需要需要配置开关控制是否检测
            //锁定目标判断只判断目标
            if (cf.collisionType == 1)
            {
                // collisionType 1 tests only the locked target. The first overlap hits it and
                // disposes the projectile.
                if (HitDetection(flyTarget) > 0)
                {
                    Hit(flyTarget);
                    Dispose();
                }
            }
            else
            {
                List<Character> targets = ListPoolManager.Take<Character>();
                // Candidates come from a pooled list filled by BattleManager according to the
                // config's SelectCamp, relative to the skill owner.
                BattleManager.Instance.FindTargets(targets, cf.SelectCamp, skill.owner, false);

                float minHitDic = 1f;
                Character hitTarget = null;
                for (int i = 0; i < targets.Count; i++)
                {
                    var target = targets[i];
                    //目标存在情况下
                    if (target.IsDeath)
                    {
                        continue;
                    }
                    //无敌状态
                    if (target.baseEffect[(int)BaseEffectType.Unbreakable] > 0)
                    {
                        continue;
                    }

                    //加一个垂直方向碰撞限制
                    if (cf.vg > 0)
                    {
                        // For arcs, a target is skipped while the projectile's lowest point is
                        // above the target's mid-height.
                        if (Position.y - radiu > target.curHeight * 0.5f + target.Position.y)
                        {
                            continue;
                        }
                    }
                    // The result is a contact ratio from 0 to 1, or −1 for no contact. A smaller
                    // ratio means the path passes closer to the target's centre.
                    float tempHit = HitDetection(target);
                    if (tempHit < 0)
                    {
                        // Leaving contact removes the record, so the target can be struck again if
                        // it is entered later.
                        if (hitTargetDic.ContainsKey(target))
                        {
                            hitTargetDic.Remove(target);
                        }
                        continue;
                    }
                    else
                    {
                        //已经受过击
                        if (hitTargetDic.ContainsKey(target))
                        {
                            continue;
                        }

                        //可穿透型就跳出
                        if (cf.FlyPiercing)
                        {
                            //有穿透次数
                            if (cf.PierceCount > 0)
                            {
                                // PierceCount 0 means unlimited piercing. Once the limit is
                                // reached, the scan stops without hitting more targets.
                                if(hitCount >= cf.PierceCount)
                                {
                                    break;
                                }
                            }
                            Hit(target);
                        }
                        else
                        {
                            // A non-piercing projectile picks the target with the smallest ratio
                            // among all overlaps. Starting at 1 accepts any ratio below 1.
                            if (minHitDic > tempHit)
                            {
                                minHitDic = tempHit;
                                hitTarget = target;
                            }
                        }
                    }
                }
                // The pooled list goes back before the hits are applied. Only hitTarget is used
                // after this point.
                ListPoolManager.Back(targets);
                if (hitTarget != null)
                {
                    Hit(hitTarget);
                    if (!cf.FlyPiercing)
                    {
                        Dispose();
                    }
                }

                if (cf.FlyPiercing)
                {
                    //穿透结束条件
                    if (cf.PierceCount > 0 && hitCount >= cf.PierceCount)
                    {
                        Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The test works in 2D on the XZ plane against the combined radius dis. If the current or
        /// previous point is inside, it returns centre distance / dis; for example, radii 0.5 + 0.3
        /// = 0.8 with a target 0.4 away gives 0.5. Otherwise it tests the segment swept during this
        /// step.
        /// </summary>
        public float HitDetection(Character target)
        {
            //顺向碰撞距离
            float dis = target.curRadius + radiu;

            Vector2 pos1 = new Vector2(Position.x, Position.z);
            Vector2 pos2 = new Vector2(target.Position.x, target.Position.z);
            Vector2 distance = pos2 - pos1;
            //飞行物在怪物扇形攻击范围内
            if (distance.magnitude < dis)
            {
                return distance.magnitude / dis;
            }

            Vector2 poupPosition = new Vector2(LastPosition.x, LastPosition.z);
            Vector2 popDistance = pos2 - poupPosition;
            if (popDistance.magnitude < dis)
            {
                return popDistance.magnitude / dis;
            }

            //逆向碰撞
            Vector2 distanceSelf = pos1 - poupPosition;
            // By the power of a point, a line from the last point that enters and then leaves the
            // circle exits further away than sqrt(|popDistance|² − dis²). A step shorter than
            // that, with both ends outside, cannot cross the circle.
            if (distanceSelf.sqrMagnitude < popDistance.sqrMagnitude - dis * dis)
            {
                return -1f;
            }

            //点到直线的距离公式
            //vec1 * x + vec2 * y + vec3 = 0,半径
            //d = abs(ax + by + c) /sqrt(a*a + b*b);
            //累计方法
            float rope = Mathf.Abs(distanceSelf.y * pos2.x - distanceSelf.x * pos2.y + poupPosition.y * distanceSelf.x - poupPosition.x * distanceSelf.y) / distanceSelf.magnitude;

            if (rope > dis)
            {
                return -1f;
            }
            else
            {
                return rope / dis;
            }
        }

        //飞行物击中目标处理
        public void Hit(Character target)
        {
            //被击中的目标已经死亡
            if (target.IsDeath)
            {
                return;
            }
            // 目标存在
            if (hitTargetDic == null)
            {
                hitTargetDic[target] = 1; //创建命中记录，首次受击，则命中记录为1
            }
            else if (hitTargetDic.ContainsKey(target))
            {
                // The per-target count records how often this projectile struck that target.
                // hitCount is the total used for the PierceCount limit.
                hitTargetDic[target]++;//如果目标在命中列表中则命中次数自增
            }
            else
            {
                hitTargetDic[target] = 1;//首次受击，则命中记录为1
            }

            //命中数自增
            ++hitCount;
            //飞行物日常飞行中
            skill.HandleAttackEvent(target, this);
        }
    }
}
