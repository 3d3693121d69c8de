/*
 * Makes the buff owner immune to one attack, stamping the cooldown time and counting a use only
 * when a limit is set.
 */
using UnityEngine;

namespace Hotfix.Battle
{
    public class AttackedNotDamage_Self : Ability
    {
        public override AbilityType abilityType => AbilityType.AttackedNotDamage_Self;

        public override void Trigger(FuncParam param)
        {
            preTriggerTime = Game.gameTime;
            if (LimitCount > 0)
                triggerCount++;
            Debug.Log($"{buff.Owner.cid}触发本次受到攻击免疫 AttackedNotDamage_Self");
        }
    }
}
