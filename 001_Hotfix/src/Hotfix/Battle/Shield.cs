/*
 * Shields take their amount from the AbilityParam of the buff that creates them and reduce
 * incoming damage in ShieldEffect. OnceShield cuts the same amount off every hit. TotalShield
 * spends a pool and removes its source buff from the owner once the pool runs out.
 */
using UnityEngine;

namespace Hotfix.Battle
{
    public abstract class Shield : Disposer
    {
        public abstract ShieldType shieldType { get; }
        public Buff source;
        public Character owner;
        public long shieldValue;

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();

            shieldValue = 0;
            owner = null;
            source = null;
        }

        public virtual void Init(Buff source)
        {
            this.source = source;
            owner = source.Owner;
            shieldValue = source.data.AbilityParam;
        }

        public virtual long ShieldEffect(long damageValue)
        {
            return damageValue;
        }
    }

    public class OnceShield : Shield
    {
        public override ShieldType shieldType { get { return ShieldType.OnceSupportDamage; } }

        public override void Init(Buff source)
        {
            base.Init(source);
        }

        public override long ShieldEffect(long damageValue)
        {
            if (damageValue > 0)
            {
                // shieldValue is not spent here: a shield of 30 turns 100 damage into 70 and 20
                // damage into 0, on every hit.
                damageValue -= shieldValue;
                if (damageValue < 0)
                {
                    damageValue = 0;
                }
            }
            return damageValue;
        }
    }

    public class TotalShield : Shield
    {
        public override ShieldType shieldType { get { return ShieldType.TotalSupportDamage; } }

        public override void Init(Buff source)
        {
            base.Init(source);
        }

        public override long ShieldEffect(long damageValue)
        {
            if (damageValue > 0)
            {
                // A pool of 50 absorbs a 30 hit and keeps 20. A following 40 hit then passes 20
                // damage, empties the pool and removes the buff. A hit equal to the pool also
                // takes the else branch, giving 0 damage and removing the buff.
                if (shieldValue > damageValue)
                {
                    shieldValue -= damageValue;
                    damageValue = 0;
                }
                else
                {
                    damageValue -= shieldValue;
                    shieldValue = 0;
                    owner.RemoveBuff(source);
                }
            }
            return damageValue;
        }
    }
}
