/*
 * A contract for picking one Character for a skill within an integer range.
 */
using UnityEngine;

namespace Hotfix.Battle 
{
    /// <summary>
    /// 寻找目标
    /// </summary>
    public interface IFindTarget 
    {
        Character FindTarget(BattleManager battleManager, Skill skill, int inRange);
    }
}
