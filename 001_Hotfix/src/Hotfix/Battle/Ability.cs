/*
 * Base for abilities carried by a buff: Init stores the buff, callers check IsCanTrigger before
 * calling Trigger, and the default check reads the use limit and cooldown from the buff's data
 * while subclasses update triggerCount and preTriggerTime when they fire.
 */
namespace Hotfix.Battle
{
    public enum AbilityType
    {
        UnitTime_EveryOne,  //间隔时间触发  每个人
        OwnerDeath, //拥有者死亡时触发
        DeathNotDamage, //死亡时触发一次免疫攻击
        AttackedNotDamage_EveryOne, //受到攻击时简短无敌 每个人
        AttackedNotDamage_Self, //受到攻击时简短无敌 只能触发一次
        CauseCritDamage,    //himself 一定会暴击
        RandomNum,  //himself 随机增伤 element = [min,max]
        PylonHasHalfHpScope,// himself只有一半血时可以产生伤害

    }
    public abstract class Ability: Disposer
    {
        public Buff buff;

        public int triggerCount = 0;
        public long preTriggerTime = 0;

        public abstract AbilityType abilityType { get;  }

        public int LimitCount
        {
            get
            {
                return buff.data.AbilityLimit;
            }
        }

        public int CD
        {
            get
            {
                return buff.data.AbilityCD;
            }
        }

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();
            triggerCount = 0;
            preTriggerTime = 0;
            buff = null;
        }

        public virtual void Init(Buff buff)
        {
            this.buff = buff;
        }

        public virtual bool IsCanTrigger(FuncParam param)
        {
            // A limit of zero or less means unlimited uses; with a limit of 2, the third attempt
            // is refused.
            if (LimitCount > 0 && triggerCount >= LimitCount) return false;
            // With CD 500 and the last trigger at 1000, calls are refused until Game.gameTime
            // reaches 1500.
            if (CD > 0 && Game.gameTime - preTriggerTime<CD) return false;
            return true;
        }

        public abstract void Trigger(FuncParam param);
    }
}
