/*
 * A contract for filling a caller-owned list with the characters chosen around a position and
 * direction, filtered by category and camp.
 */
using Data;
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix.Battle 
{
    public interface IFindTargets 
    {
        void FindTargets(BattleManager battleManager
            ,Character self
            , List<Character> targets
            , Vector3 pos
            , Vector2 dir
            , int[] targetCategory
            , int selectCamp
            , FuncParam param);
    }
}
