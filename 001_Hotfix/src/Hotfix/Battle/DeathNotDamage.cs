/*
 * Death-time immunity ability: records the trigger time for the cooldown and counts a use only
 * when a limit is set.
 */
using UnityEngine;

namespace Hotfix.Battle
{
    public class DeathNotDamage : Ability
    {
        public override AbilityType abilityType => AbilityType.DeathNotDamage;

        public override void Trigger(FuncParam param)
        {
            preTriggerTime = Game.gameTime;
            if (LimitCount > 0)
                triggerCount++;
            UnityEngine.Debug.Log($"{buff.Owner.cid}死亡触发本次受到攻击免疫 DeathNotDamage");
        }
    }
}
