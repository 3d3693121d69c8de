/*
 * Runs one buff on a character for its lifetime. Init stores the owner, caster, level data and
 * source skill and fills the remaining time. Start attaches the visual effect, the base effect,
 * the attribute modifiers and any shield or ability. Update then runs every logic tick to fire
 * interval heals or damage, re-stack attributes and end the buff. Dispose undoes what Start
 * attached and detaches the buff from its owner. Attribute changes are always added and removed
 * with the same attrLayer, so each removal cancels the matching addition.
 */
using UnityEngine;

/// <summary>
/// ---------------------------------------------
/// Buff  
/// --------------------------------------------- 
/// </summary>
namespace Hotfix.Battle
{
    public class Buff : Disposer
    {
        //唯一id
        public long id;
        //具体数据
        public BuffData data;
        //持有者
        public Character Owner;
        //施法者
        public Character Caster;
        //来源技能
        public Skill sourceSkill;
        //来源技能实体
        public Entity sourceSkillEntity;
        //护盾
        public Shield shield;
        //能力
        public Ability ability;
        //经过时间
        public long passTime;
        //特效ID
        public long fxId;
        //剩余时间
        public long syTime;
        //属性层数
        public int attrLayer;
        //配置ID
        public int cid
        {
            get { return data.cf.Id; }
        }
        //总时间
        public int TotalTime
        {
            get { return data.cf.TotalTime; }
        }

        /// <summary>
        /// base.Dispose runs first so that IsDisposed is already set while teardown proceeds.
        /// EffectAttr(false) runs before attrLayer is zeroed so it removes exactly what was added,
        /// and Owner is cleared last because every earlier step goes through it.
        /// </summary>
        public override void Dispose()
        {
            if (IsDisposed) return;

            base.Dispose();

            //该Buff结束技能是否也结束
            if (data.cf.IsEndBySkillEnd && sourceSkill.isExecuting)
            {
                sourceSkill.SkillBreak();
            }

            if (data.cf.BuffEffect != 0)
            {
                Owner.RemoveBaseEffect(data.cf.BuffEffect);
            }

            //减少属性
            EffectAttr(false);

            if (shield != null)
            {
                Owner.RemoveShield(this);
                shield.Dispose();
                shield = null;
            }

            if (ability != null)
            {
                Owner.RemoveAbility(this);
                ability.Dispose();
                ability = null;
            }

            //删除特效
            if (fxId > 0)
            {
                BattleManager.Instance.RemoveFx(fxId);
                fxId = 0;
            }

            Owner.RemoveBuff(this);

            attrLayer = 0;

            Owner = null;
            Caster = null;
            data = null;
            sourceSkill = null;
            sourceSkillEntity = null;
        }

        /// <summary>
        /// syTime is filled from the config's TotalTime through ResetTime, and passTime starts at
        /// zero so the first interval runs a full IntervalTime.
        /// </summary>
        public void Init(long uid, Character owner, Character caster, BuffData data, Skill skill)
        {
            this.id = uid;
            this.Owner = owner;
            this.Caster = caster;
            this.data = data;
            this.passTime = 0;
            if (skill != null)
            {
                this.sourceSkill = skill;
                this.sourceSkillEntity = skill.tirggerEntity;
            }

            ResetTime();
        }

        public void Update()
        {
            //间隔处理
            if (data.cf.IntervalTime > 0)
            {
                // Overshoot is discarded when passTime resets: with IntervalTime 1000 and
                // logicTime 300, the handler fires on the fourth tick at 1200 and the extra 200 is
                // lost.
                this.passTime += Helper.logicTime;
                if (this.passTime >= data.cf.IntervalTime)
                {
                    this.passTime = 0;
                    IntervalHandler();
                }
            }

            if (data.cf.attrRule != null)
            {
                int attrLayer = GetAttrLayer();
                // The old layer count is removed before attrLayer changes, because EffectAttr
                // scales by the current attrLayer; adding first would leave stale modifiers on the
                // owner.
                if (attrLayer != this.attrLayer)
                {
                    //减少之前的层数
                    EffectAttr(false);

                    //设置最新层数
                    this.attrLayer = attrLayer;

                    //增加新
                    EffectAttr(true);

                    Debug.Log($"buff.attrRule 触发,当前{this.attrLayer}层效果");
                }
            }

            //当前技能结束,该Buff也结束
            if (data.cf.IsEndBySkillEnd && !sourceSkill.isExecuting)
            {
                // Return right away, since Dispose nulls data, Owner and Caster, which the checks
                // below read.
                this.Dispose();
                return;
            }

            //释放着死亡结束BUFF
            if (data.cf.IsEndByCasterDeath && Caster.IsDeath)
            {
                this.Dispose();
                return;
            }

            // A TotalTime of zero or less means the buff never expires by time, only through the
            // skill, caster or an outside Dispose.
            if (this.TotalTime > 0)
            {
                this.syTime -= Helper.logicTime;
                if (this.syTime <= 0)
                {
                    this.Dispose();
                }
            }
        }

        //刷新时间
        public void ResetTime()
        {
            this.syTime = TotalTime;
        }

        /// <summary>
        /// Call after Init, since every step reads data and Owner.
        /// </summary>
        public void Start()
        {
            if (data.cf.FxId > 0)
            {
                //创建特效
                fxId = BattleManager.Instance.CreateFx(data.cf.FxId, Owner, sourceSkillEntity);
            }

            //绑定角色特效
            if (data.cf.BuffEffect != 0)
            {
                Owner.SetBaseEffect(data.cf.BuffEffect, Caster);
            }

            //计算属性层数
            attrLayer = GetAttrLayer();

            EffectAttr(true);

            if (data.cf.Ability > 0)
            {
                // Ability ids 1 to 199 create a shield and 200 and above create an ability;
                // Dispose releases each through the owner.
                if (data.cf.Ability < 200)
                {
                    //护盾
                    shield = Owner.CreateShield(this);
                }
                else
                {
                    //能力
                    ability = Owner.CreateAbility(this);
                }
            }
        }

        //获取增加层数
        private int GetAttrLayer()
        {
            // Rule type 1 stacks by missing health in units of 1/10000: with maxHp 1000, hp 700
            // and attrRule[1] 1000, value is 3000 and layer is 3. At full health the layer is 0,
            // so no modifier applies; without a rule, or with another rule type, the layer is
            // always 1.
            if (data.cf.attrRule != null && data.cf.attrRule[0] == 1)
            {
                //取精度到小数点后两位
                int value = (int)((Owner.maxHp - Owner.hp) / (double)Owner.maxHp * 10000);
                int layer = value / data.cf.attrRule[1];//每x%增加1层
                return layer;
            }
            return 1;
        }

        /// <summary>
        /// Reset and Refresh remove and reapply the modifiers at the current layer without changing
        /// it, so callers must pair them.
        /// </summary>
        public void Reset()
        {
            EffectAttr(false);
        }

        public void Refresh()
        {
            EffectAttr(true);
        }

        public void IntervalHandler()
        {
            // A negative value is negated before the call, so the owner always receives a positive
            // amount, and the sign alone chooses cure or damage. A percent effect and a flat
            // effect can both fire in the same interval.
            if (data.hpPercent == 0 && data.hpVal == 0) return;

            //按生命比例处理  hpPercent放大了10000 , 30%伤害    hpPercent = 3000
            if (data.hpPercent > 0)
            {
                Owner.BuffPercentCure(this, data.hpPercent);
            }
            else if (data.hpPercent < 0)
            {
                Owner.BuffPercentDamage(this, -data.hpPercent);
            }

            //按数值处理
            if (data.hpVal > 0)
            {
                Owner.BuffValCure(this, data.hpVal);
            }
            else if (data.hpVal < 0)
            {
                Owner.BuffValDamage(this, -data.hpVal);
            }
        }

        /// <summary>
        /// Up to four attribute slots are applied; a slot whose configured attribute id is zero or
        /// less is skipped.
        /// </summary>
        private void EffectAttr(bool isAdd)
        {
            if (this.attrLayer <= 0) return;

            if (data.cf.Attribute1 > 0)
            {
                EffectAttr((AttrType)data.cf.Attribute1, data.AttributeValue1, data.AttributePercent1, isAdd);
            }
            if (data.cf.Attribute2 > 0)
            {
                EffectAttr((AttrType)data.cf.Attribute2, data.AttributeValue2, data.AttributePercent2, isAdd);
            }
            if (data.cf.Attribute3 > 0)
            {
                EffectAttr((AttrType)data.cf.Attribute3, data.AttributeValue3, data.AttributePercent3, isAdd);
            }
            if (data.cf.Attribute4 > 0)
            {
                EffectAttr((AttrType)data.cf.Attribute4, data.AttributeValue4, data.AttributePercent4, isAdd);
            }
        }

        /// <summary>
        /// Both amounts scale with the layer count: a value of 50 at 3 layers changes the attribute
        /// by 150. Removal passes the same magnitude with isAdd false.
        /// </summary>
        private void EffectAttr(AttrType attrType, int val, int percent, bool isAdd)
        {
            if (val != 0)
            {
                //属性值增加/免伤比例
                Owner.ChangeAttributeByVal(attrType, val * this.attrLayer, isAdd);
            }
            if (percent != 0)
            {
                //属性百分比增加
                Owner.ChangeAttributeByPercent(attrType, percent * this.attrLayer, isAdd);
            }
        }
    }
}
