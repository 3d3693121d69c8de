/*
 * Grants immunity to an attack, with the use limit counted separately for each attacked character
 * while the cooldown stays shared. IsCanTrigger and Trigger both read the target from param.o1 as
 * a Character and key the per-target counts by its id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix.Battle
{
    /// <summary>
    /// 受到攻击时无敌 每个人
    /// </summary>
    public class AttackedNotDamage_EveryOne : Ability
    {
        public override AbilityType abilityType => AbilityType.AttackedNotDamage_EveryOne;

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            countDic.Clear();
        }

        public override bool IsCanTrigger(FuncParam param)
        {
            // The cooldown is shared by every target, since preTriggerTime is a single field.
            if (CD > 0 && Game.gameTime - preTriggerTime < CD) return false;
            if (LimitCount > 0)
            {
                int count = 0;
                Character target = param.o1 as Character;
                // A target with no entry has not triggered yet, so it passes.
                if (countDic.TryGetValue(target.id, out count))
                {
                    if (count >= LimitCount)
                        return false;
                }
            }
            return true;
        }

        public override void Trigger(FuncParam param)
        {
            preTriggerTime = Game.gameTime;
            if (LimitCount > 0)
            {
                int count = 0;
                Character target = param.o1 as Character;
                if (countDic.TryGetValue(target.id, out count))
                {
                    count++;
                }
                else
                {
                    count = 1;
                }
                countDic[target.id] = count;
            }
            UnityEngine.Debug.Log($"{(param.o1 as Character).cid}受到攻击时免疫  AttackedNotDamage_EveryOne");
        }

        /// <summary>
        /// Maps a target id to how many times it has triggered; it is only filled when a limit is
        /// set, and Dispose empties it.
        /// </summary>
        public Dictionary<long, int> countDic = new Dictionary<long, int>();
    }
}
