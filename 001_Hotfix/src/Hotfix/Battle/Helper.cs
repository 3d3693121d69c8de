/*
 * Collects battle-wide constants and static helpers. Config integers are turned into world values
 * with dis001, into fractions with percentShrink and into seconds with timeShrink, and one logic
 * step is 60 ms. It also provides camp and target-type filters, lazily cached config and layer
 * values, and a skill-group lookup. The IFindTarget classes pick one character, and the
 * IFindTargets classes append to a list. Each runs over battleManager.characters in list order
 * with the same chain: skip dead, skip Unbreakable, IsFitTargetType, IsFitSelectCamp, then a range
 * or shape test.
 */
using Hotfix.Config;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix.Battle
{
    //逻辑公用的一些方法

    public static class Helper
    {
        /// <summary>
        /// 时间放大倍率
        /// </summary>
        public static long timeZoom = 1000;
        /// <summary>
        /// 时间缩小倍率
        /// </summary>
        public static double timeShrink = 0.001;
        /// <summary>
        /// 百分比放大倍率
        /// </summary>
        public static long percentZoom = 10000;
        /// <summary>
        /// 百分比缩小倍率
        /// </summary>
        public static double percentShrink = 0.0001;
        /// <summary>
        /// 逻辑一帧的毫秒数
        /// </summary>
        public static long logicTime = 60;
        /// <summary>
        /// 逻辑帧时间
        /// </summary>
        public static float logicTimeFloat = 0.06f;
        /// <summary>
        /// 怪物寻路分片数量
        /// </summary>
        public static int fragmentationTotal = 3;
        /// <summary>
        /// 所以距离的缩小倍率
        /// </summary>
        public static float dis001 = 0.01f;
        /// <summary>
        /// 所以距离的放大倍率
        /// </summary>
        public static int dis100 = 100;
        /// <summary>
        /// 所以距离的缩小倍率
        /// </summary>
        public static float dis00001 = 0.0001f;
        /// <summary>
        /// 以10米为单位长度
        /// </summary>
        public static float distime10 = 10;
        /// <summary>
        /// 寻找候选目标间隔
        /// </summary>
        public static int findTargetTime = 200;
        /// <summary>
        /// 停止距离
        /// </summary>
        public static float stopDistance = 0.3f;
        /// <summary>
        /// 停止距离的平方
        /// </summary>
        public static float stopDistanceSqr = 0.09f;
        /// <summary>
        /// 死亡几秒后离开战场
        /// </summary>
        public static int deathEndTime = 6000;
        
        /// <summary>
        /// 基础属性构建
        /// </summary>
        /// <param name="attrs"></param>
        public static void BuildOriginalAttribute(long[] attrs, CharacterLevelConfig cf)
        {
            // attrs must be long enough for every AttrType index used. Critical is set to 10000,
            // which equals percentZoom and therefore a factor of 1 after percentShrink.
            attrs[(int)AttrType.Hp] = cf.hp;
            attrs[(int)AttrType.Force] = cf.attack;
            attrs[(int)AttrType.Defense] = cf.defense;
            attrs[(int)AttrType.Speed] = cf.speed;
            attrs[(int)AttrType.CritRate] = cf.crit_gl;
            attrs[(int)AttrType.Headshot] = cf.Headshot_gl;
            attrs[(int)AttrType.Critical] = 10000;
        }

        /// <summary>
        /// 判断阵营是否匹配
        /// </summary>
        /// <param name="campType"></param>
        /// <param name="self"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool IsFitSelectCamp(int campType, Entity self, Entity target)
        {
            //全部阵营
            if (campType == 0)
            {
                // campType is a bit mask: 0 accepts everyone, 1 accepts self, 2 accepts a
                // different camp, and 4 accepts the same camp but not self. For example, 6 accepts
                // everyone except self, and 3 accepts self plus every other camp. Since self
                // always shares its own camp, bit 2 never matches self.
                return true;
            }

            //自己
            if ((campType & 1) > 0)
            {
                if (self == target)
                {
                    return true;
                }
            }

            //敌方
            if ((campType & 2) > 0)
            {
                if (self.camp != target.camp)
                {
                    return true;
                }
            }

            //己方
            if ((campType & 4) > 0)
            {
                if (self != target && self.camp == target.camp)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 判断目标是否符合类型
        ///  public readonly static int CHARACTER_CATEGORY_ALL = 0; // 全部
        ///  public readonly static int CHARACTER_CATEGORY_HERO = (1 << 0); // 玩家
        ///  public readonly static int CHARACTER_CATEGORY_MONSTER = (1 << 1); // 怪
        ///  public readonly static int CHARACTER_CATEGORY_SUMMON = (1 << 2); // 召唤
        ///  public readonly static int CHARACTER_CATEGORY_SUMMON_MONSTER = (1 << 3); // 召唤怪
        ///  public readonly static int CHARACTER_CATEGORY_BOSS_MONSTER = (1 << 4); // Boss
        /// extend：怪物扩展标签，0=不限type标签，其它时按位运算验证类型 如：（1<<0）普通，（1<<4）boss，（1<<5）世界boss
        /// </summary>
        /// <returns>true:is fit,false:not fit.</returns>
        public static bool IsFitTargetType(Character character, int TargetCategory, int typeLv)
        {
            // TargetCategory 0 skips the type check; otherwise it must share a bit with the
            // character's type value. typeLv filters only Monsters, by their monsterType bits, and
            // non-monsters pass that step.
            if (TargetCategory > 0)
            {
                if ((TargetCategory & (int)character.characterType) == 0)
                {
                    return false;
                }
            }

            if (typeLv > 0)
            {
                if (character.characterType == CharacterType.Monster)
                {
                    if (((int)character.monsterType & typeLv) == 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 判断目标是否符合类型
        ///  public readonly static int CHARACTER_CATEGORY_ALL = 0; // 全部
        ///  public readonly static int CHARACTER_CATEGORY_HERO = (1 << 0); // 玩家
        ///  public readonly static int CHARACTER_CATEGORY_MONSTER = (1 << 1); // 怪
        ///  public readonly static int CHARACTER_CATEGORY_SUMMON = (1 << 2); // 召唤
        ///  public readonly static int CHARACTER_CATEGORY_SUMMON_MONSTER = (1 << 3); // 召唤怪
        ///  public readonly static int CHARACTER_CATEGORY_BOSS_MONSTER = (1 << 4); // Boss
        ///  ;对应文档中介绍的目标类型Type（[0 宠物+怪物+角色，1角色，2宠物，4怪物，8Boss类怪物，16车，32英雄类型，64特殊怪物arrayID1-角色类型，arrayID2-特殊怪物类型]）
        /// </summary>
        /// <returns>true:is fit,false:not fit.</returns>
        public static bool IsFitTargetType(Character character, int[] TargetCategory)

        {
            // A null array means no filter. Element 0 is the category and optional element 1 is
            // the monster bit mask, so the array needs at least one element.
            if (TargetCategory == null)
            {
                return true;
            }

            return IsFitTargetType(character, TargetCategory[0], TargetCategory.Length > 1 ? TargetCategory[1] : 0);
        }


        /// <summary>
        /// 是否显示头顶信息
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        public static bool IsShowTopInfo(Character character)
        {
            //运营需求，死亡的宠物也不显示头顶信息
            if (character.IsDeath)
            {
                return false;
            }

            // Shown for player-controlled characters of a known type, for monsters other than
            // Boss, and for summons.
            if ((character.isPlayerCtrl && character.characterType != CharacterType.Unknow)
                || (character.characterType == CharacterType.Monster && character.monsterType != MonsterType.Boss)
                || character.characterType == CharacterType.Summon)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Filled on first use from the a1 list of ConstConfig 101, read as (attribute index,
        /// value) pairs. For example, [2, 500, 3, 300] sets slot 2 to 500 and slot 3 to 300, and a
        /// trailing odd element is ignored. If a1 is null the array stays null, the load is retried
        /// on the next call, and that call returns 0.
        /// </summary>
        public static int[] starPercent = null;
        public static int GetStarPercent(int star, AttrType attrType)
        {
            if (star <= 0)
            {
                return 0;
            }

            if (starPercent == null)
            {
                ConstConfig attrLevelUpPercent = ConfigManager.Instance.Get<ConstConfig>(101);

                //每星等级所加属性
                if (attrLevelUpPercent.a1 != null)
                {
                    starPercent = new int[(int)AttrType.MaxPro];
                    int leg = attrLevelUpPercent.a1.Count;
                    for (int i = 1; i < leg; i += 2)
                    {
                        starPercent[attrLevelUpPercent.a1[i - 1]] = attrLevelUpPercent.a1[i];
                    }
                }
            }

            if (starPercent == null)
            {
                return 0;
            }
            // The result grows linearly with the star count; with the example above, star 3 for
            // slot 2 gives 1500.
            return starPercent[(int)attrType] * star;
        }

        /// <summary>
        /// 根据人物等级获取技能等级
        /// </summary>
        /// <param name="characterLv"></param>
        public static int GetSkillLv(int characterLv)
        {
            // Integer division means levels 1 to 10 give 1, levels 11 to 20 give 2, and level 25
            // gives 3.
            return 1 + (characterLv - 1) / 10;
        }


        public static ConstConfig rotationSpeed = null;
        /// <summary>
        /// 角色转向速度
        /// </summary>
        public static float RotationSpeed()
        {
            if (rotationSpeed == null)
            {
                // The config entry is loaded once and kept; its integer i1 is returned as a float.
                rotationSpeed = ConfigManager.Instance.Get<ConstConfig>(104);
            }
            return rotationSpeed.i1;
        }

        /// <summary>
        /// −1 means not looked up yet. LayerMask.NameToLayer also returns −1 for an unknown name,
        /// so a missing layer is looked up again on every call.
        /// </summary>
        public static int uiLayer = -1;
        public static int GetUILayer()
        {
            if (uiLayer < 0)
            {
                uiLayer = LayerMask.NameToLayer("UI");
            }
            return uiLayer;
        }

        public static int objLayer = -1;
        public static int GetObjLayer()
        {
            if (objLayer < 0)
            {
                objLayer = LayerMask.NameToLayer("obj");
            }
            return objLayer;
        }

        public static int heroLayer = -1;
        public static int GetHeroLayer()
        {
            if (heroLayer < 0)
            {
                heroLayer = LayerMask.NameToLayer("hero");
            }
            return heroLayer;
        }

        #region map

        public static Vector3 ToVector3(int[] ary)
        {
            // ary needs at least three entries in config units; for example, [100, 0, 250] gives
            // (1, 0, 2.5).
            return new Vector3(ary[0] * dis001, ary[1] * dis001, ary[2] * dis001);
        }

        #endregion

        /// <summary>
        /// 获取技能数据
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="lv"></param>
        /// <param name="isPuGong"></param>
        /// <returns></returns>
        public static int GetSkillData(int cid, int lv, bool isPuGong = false)
        {
            // For each skill group of this level, only the first entry with ParentID ≤ 0 decides.
            // Level 1 of its Id2 skill is checked, the group id is returned if its type matches
            // the request, and the break moves on to the next group otherwise. The result is 0 if
            // no group matches. Which entry comes first follows the dictionary's enumeration
            // order.
            CharacterLevelConfig cf = ConfigManager.Instance.Get<CharacterLevelConfig>(cid, lv);
            if (cf.skills == null)
            {
                return 0;
            }

            foreach (var skillGroup in cf.skills)
            {
                foreach (var group in ConfigManager.Instance.GetDic<SkillGroupConfig>(skillGroup))
                {
                    if (group.Value.ParentID <= 0)
                    {
                        SkillConfig skillConfig = ConfigManager.Instance.Get<SkillConfig>(group.Value.Id2, 1);

                        if (isPuGong)
                        {
                            //普通攻击
                            if (skillConfig.skillType == (int)SkillType.PuGong)
                            {
                                return skillGroup;
                            }
                        }
                        else
                        {
                            //不是普通攻击技能
                            if (skillConfig.skillType != (int)SkillType.PuGong)
                            {
                                return skillGroup;
                            }
                        }


                        break;
                    }
                }
            }

            return 0;
        }

    }

    //寻找最近目标
    public class NearestTarget : IFindTarget
    {
        public Character FindTarget(BattleManager battleManager, Skill skill, int inRange)
        {
            //遍历所有敌人
            Character target = null;
            Character hit = null;
            float curDis = 0;
            float nearestDis = 0; //最小的距离
            float range = 0;
            // inRange is in config units and becomes world units through dis001. A value of 0 or
            // below means no range limit.
            if (inRange > 0)
            {
                range = inRange * Helper.dis001;
            }
            for (int i = 0; i < battleManager.characters.Count; i++)
            {
                target = battleManager.characters[i];
                //角色死亡不查找目标
                if (target.state == State.Death)
                {
                    continue;
                }

                //无敌状态
                if (target.baseEffect[(int)BaseEffectType.Unbreakable] > 0)
                {
                    continue;
                }
                if (!Helper.IsFitTargetType(target, skill.data.cf.TargetCategory))
                {
                    continue;
                }

                if (!Helper.IsFitSelectCamp(skill.data.cf.SelectCamp, skill.owner, target))
                {
                    continue;
                }

                curDis = skill.owner.Distance(target);

                if (inRange > 0)
                {
                    if (MathHelper.Great(curDis, range))
                    {
                        continue;
                    }
                }

                // Less is strict, so with equal distances the earlier character in the list is
                // kept. Checking hit == null lets the first candidate set the baseline.
                if (hit == null || MathHelper.Less(curDis, nearestDis))
                {
                    {
                        hit = target;
                        nearestDis = curDis;
                    }
                }
            }
            return hit;
        }
    }

    //随机目标
    public class RandomTarget : IFindTarget
    {
        public Character FindTarget(BattleManager battleManager, Skill skill, int inRange)
        {
            //遍历所有敌人
            Character target = null;
            Character hit = null;
            float range = 0;
            if (inRange > 0)
            {
                range = inRange * Helper.dis001;
            }
            List<Character> list = ListPoolManager.Take<Character>();
            for (int i = 0; i < battleManager.characters.Count; i++)
            {
                target = battleManager.characters[i];
                //角色死亡不查找目标
                if (target.state == State.Death)
                {
                    continue;
                }

                //无敌状态
                if (target.baseEffect[(int)BaseEffectType.Unbreakable] > 0)
                {
                    continue;
                }

                if (!Helper.IsFitTargetType(target, skill.data.cf.TargetCategory))
                {
                    continue;
                }

                if (!Helper.IsFitSelectCamp(skill.data.cf.SelectCamp, skill.owner, target))
                {
                    continue;
                }

                if (inRange > 0)
                {
                    float dis = skill.owner.Distance(target);
                    if (MathHelper.Great(dis, range))
                    {
                        continue;
                    }
                }

                list.Add(target);
            }
            if (list.Count > 0)
            {
                // Every character passing the filters has an equal entry. The pick uses
                // battleManager.GetRandom, and the chosen character is read before the pooled list
                // is handed back.
                hit = list[battleManager.GetRandom(0, list.Count)];
            }
            ListPoolManager.Back(list);
            return hit;
        }
    }

    //选择范围血量最少的目标
    public class MinHPTarget : IFindTarget
    {
        public Character FindTarget(BattleManager battleManager, Skill skill, int inRange)
        {
            long minHp = 0;
            Character target = null;
            Character hit = null;
            float range = 0;
            if (inRange > 0)
            {
                range = inRange * Helper.dis001;
            }
            //遍历所有敌人
            for (int i = 0; i < battleManager.characters.Count; i++)
            {
                target = battleManager.characters[i];
                //角色死亡不查找目标
                if (target.state == State.Death)
                {
                    continue;
                }

                //无敌状态
                if (target.baseEffect[(int)BaseEffectType.Unbreakable] > 0)
                {
                    continue;
                }
                //目标类型不匹配
                if (!Helper.IsFitTargetType(target, skill.data.cf.TargetCategory))
                {
                    continue;
                }

                //阵营不匹配
                if (!Helper.IsFitSelectCamp(skill.data.cf.SelectCamp, skill.owner, target))
                {
                    continue;
                }

                // The range test runs only for a candidate that would replace the current best;
                // one out of range is skipped without changing the best. With >=, a later
                // character with equal hp replaces the earlier one.
                if (hit == null || minHp >= target.hp)
                {
                    if (inRange > 0)
                    {
                        float dis = skill.owner.Distance(target);
                        if (MathHelper.Great(dis, range))
                        {
                            continue;
                        }
                    }

                    hit = target;
                    minHp = target.hp;
                }
            }
            return hit;
        }
    }

    //选择范围血量最多的目标
    public class MaxHPTarget : IFindTarget
    {
        //找到范围内血量最多的目标
        public Character FindTarget(BattleManager battleManager, Skill skill, int inRange)
        {
            long maxHp = 0;
            Character target = null;
            Character hit = null;
            float range = 0;
            if (inRange > 0)
            {
                range = inRange * Helper.dis001;
            }
            //遍历所有敌人
            for (int i = 0; i < battleManager.characters.Count; i++)
            {
                target = battleManager.characters[i];
                //角色死亡不查找目标
                if (target.state == State.Death)
                {
                    continue;
                }
                //无敌状态
                if (target.baseEffect[(int)BaseEffectType.Unbreakable] > 0)
                {
                    continue;
                }

                if (!Helper.IsFitTargetType(target, skill.data.cf.TargetCategory))
                {
                    continue;
                }

                if (!Helper.IsFitSelectCamp(skill.data.cf.SelectCamp, skill.owner, target))
                {
                    continue;
                }

                // With <=, a later character with equal hp replaces the earlier one, and the range
                // test applies only to candidates that would replace the current best.
                if (hit == null || maxHp <= target.hp)
                {
                    if (inRange > 0)
                    {
                        float dis = skill.owner.Distance(target);
                        if (MathHelper.Great(dis, range))
                        {
                            continue;
                        }
                    }

                    hit = target;
                    maxHp = target.hp;
                }
            }
            return hit;
        }
    }

    //选择全部目标
    public class AllTargets : IFindTargets
    {

        void IFindTargets.FindTargets(BattleManager battleManager, Character self, List<Character> targets, Vector3 pos, Vector2 dir, int[] targetCategory, int selectCamp, FuncParam param)
        {
            Character target;
            // Matches are appended without clearing targets, so the caller's earlier entries stay.
            for (int i = 0; i < battleManager.characters.Count; i++)
            {
                target = battleManager.characters[i];

                //角色死亡不查找目标
                if (target.state == State.Death)
                {
                    continue;
                }

                //无敌状态
                if (target.baseEffect[(int)BaseEffectType.Unbreakable] > 0)
                {
                    continue;
                }

                if (!Helper.IsFitTargetType(target, targetCategory))
                {
                    continue;
                }
                //阵营判定不相等
                if (!Helper.IsFitSelectCamp(selectCamp, self, target))
                {
                    continue;
                }
                targets.Add(target);
            }
        }
    }

    //选择圆内的目标
    public class CircularTargets : IFindTargets
    {
        void IFindTargets.FindTargets(BattleManager battleManager, Character self, List<Character> targets, Vector3 pos, Vector2 dir, int[] targetCategory, int selectCamp, FuncParam param)
        {
            Character target;
            //AOE单位
            float roundRadius = param.i1 * Helper.dis001;
            float roundRadius2 = roundRadius * roundRadius;
            for (int i = 0; i < battleManager.characters.Count; i++)
            {
                target = battleManager.characters[i];
                //角色死亡不查找目标
                if (target.state == State.Death)
                {
                    continue;
                }

                //无敌状态
                if (target.baseEffect[(int)BaseEffectType.Unbreakable] > 0)
                {
                    continue;
                }

                if (!Helper.IsFitTargetType(target, targetCategory))
                {
                    continue;
                }

                if (!Helper.IsFitSelectCamp(selectCamp, self, target))
                {
                    continue;
                }


                //顺向碰撞距离
                if (MathHelper.Less((pos - (Vector3)target.Position).sqrMagnitude, (roundRadius2 + 2 * target.curRadius * roundRadius + target.curRadius * target.curRadius)))
                {
                    targets.Add(target);
                }
            }
        }
    }

    //选择矩形内的目标
    public class RectangleTargets : IFindTargets
    {
        void IFindTargets.FindTargets(BattleManager battleManager, Character self, List<Character> targets, Vector3 pos, Vector2 dir, int[] targetCategory, int selectCamp, FuncParam param)
        {
            Character target;
            // The offsets of each target from pos are rotated by this angle about the back axis,
            // and the box test is then done in the rotated axes.
            float eulerAngle = MathHelper.VectorToAngle(dir, Vector2.right);

            //全部AttackRangeID 就是矩阵攻击范围
            float lengthHalf = param.i1 * Helper.dis001;
            float widthHalf = param.i2 * Helper.dis001;
            Vector2 vec = Vector2.zero;
            for (int i = 0; i < battleManager.characters.Count; i++)
            {
                target = battleManager.characters[i];
                //角色死亡不查找目标
                if (target.state == State.Death)
                {
                    continue;
                }
                //无敌状态
                if (target.baseEffect[(int)BaseEffectType.Unbreakable] > 0)
                {
                    continue;
                }

                if (!Helper.IsFitTargetType(target, targetCategory))
                {
                    continue;
                }

                //阵营判定不相等
                if (!Helper.IsFitSelectCamp(selectCamp, self, target))
                {
                    continue;
                }

                vec = new Vector2(target.Position.x - pos.x, target.Position.z - pos.z);

                //求出距离矩阵攻击中心的距离
                vec = Quaternion.AngleAxis(eulerAngle, Vector3.back) * vec;

                // Only the target's centre is tested, with strict bounds. The rotated x must lie
                // between 0 and widthHalf, and the rotated y within ±lengthHalf/2. For example, i1
                // 400 and i2 600 accept x in (0, 6) and y in (−2, 2).
                if (MathHelper.Great(vec.x, 0) && MathHelper.Great(widthHalf, vec.x) && MathHelper.Great(vec.y, -lengthHalf * 0.5f) && MathHelper.Great(lengthHalf * 0.5f, vec.y))
                {
                    targets.Add(target);
                }
            }
        }
    }
}
