/*
 * Dispatches battle target searches to strategy objects held in two static dictionaries. One
 * dictionary picks a single target by the skill config's condition type. The other fills a
 * caller-supplied list by area shape. Init must run before any lookup, because a key that is
 * missing makes the Dictionary indexer throw KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix.Battle
{
    public class FindTargetManager
    {
        private static Dictionary<TargetConditionType, IFindTarget> findTargetFuncDic = new Dictionary<TargetConditionType, IFindTarget>();
        private static Dictionary<AreaShape, IFindTargets> findTargetsFuncDic = new Dictionary<AreaShape, IFindTargets>();

        public static void Init()
        {
            // Clearing first lets Init run more than once, since Dictionary.Add throws on a key
            // that is already present.
            findTargetFuncDic.Clear();
            findTargetFuncDic.Add(TargetConditionType.Nearest, new NearestTarget());
            findTargetFuncDic.Add(TargetConditionType.Random, new RandomTarget());
            findTargetFuncDic.Add(TargetConditionType.MinHP, new MinHPTarget());
            findTargetFuncDic.Add(TargetConditionType.MaxHP, new MaxHPTarget());

            findTargetsFuncDic.Clear();
            findTargetsFuncDic.Add(AreaShape.All, new AllTargets());
            findTargetsFuncDic.Add(AreaShape.Circular, new CircularTargets());
            findTargetsFuncDic.Add(AreaShape.Rectangle, new RectangleTargets());
            findTargetsFuncDic.Add(AreaShape.Sector, new SectorTargets());
        }

        public static Character FindTarget(BattleManager battleManager, Skill skill, int inRange)
        {
            // The config stores the condition as an int that is cast to the enum key, so only the
            // four registered conditions resolve.
            return findTargetFuncDic[(TargetConditionType)skill.data.cf.TargetConditionType].FindTarget(battleManager, skill, inRange);
        }

        public static void FindTargets(AreaShape aoeType, BattleManager battleManager, Character self, List<Character> targets,
            Vector3 pos, Vector2 dir, int[] targetCategory, int selectCamp, FuncParam param)
        {
            findTargetsFuncDic[aoeType].FindTargets(battleManager, self, targets, pos, dir, targetCategory, selectCamp, param);
        }

        public static void FindTargets(int[] areaShape, BattleManager battleManager, Character self, List<Character> targets,
            Vector3 pos, Vector2 dir, int[] targetCategory, int selectCamp)
        {
            // Unpacks a config array where element 0 is the shape and elements 1 and 2 become the
            // FuncParam ints, defaulting to 0 when absent. For example, {Sector, 300, 90} gives
            // FuncParam(300, 90, null), which SectorTargets reads as radius and central angle,
            // while {All} gives FuncParam(0, 0, null).
            findTargetsFuncDic[(AreaShape)areaShape[0]].FindTargets(battleManager, self, targets, pos, dir, targetCategory, selectCamp,
                new FuncParam(areaShape.Length > 1 ? areaShape[1] : 0, areaShape.Length > 2 ? areaShape[2] : 0, null));
        }
    }
}
