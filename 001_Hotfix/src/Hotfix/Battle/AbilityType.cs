/*
 * Gives ability kinds explicit codes 201 to 203, so reordering the members leaves their numeric
 * values unchanged.
 */
using UnityEngine;

namespace Hotfix.Battle 
{
    public enum AbilityType
    {
        //受到伤害不计算
        DeathNotDamage      = 201,
        //自己受到输出伤害不计算
        AttackedNotDamage_Self      = 202,
        //所有受到输出伤害不计算
        AttackedNotDamage_EveryOne  = 203,
        
    }
}
