/*
 * Holds the per-level numbers of one buff, taken from the array fields of a BuffConfig. Init
 * stores the config and calls Refresh, which picks one entry from each array for the given level.
 * A Buff reads these fields for its timed heals or damage, attribute changes and ability settings,
 * and reaches its config through cf.
 */
using Hotfix.Config;
using UnityEngine;

/// <summary>
/// ---------------------------------------------
/// Buff数据
/// --------------------------------------------- 
/// </summary>
namespace Hotfix.Battle
{
    public class BuffData : Disposer
    {
        //配置参数
        public BuffConfig cf;
        //等级
        public int lv;
        //持续伤害(按生命比例)
        public int hpPercent;
        //持续伤害(按伤害比例)
        public int hpVal;
        //属性修改(数值)
        public int AttributeValue1;
        //属性修改(百分比)
        public int AttributePercent1;
        //属性修改(数值)
        public int AttributeValue2;
        //属性修改(百分比)
        public int AttributePercent2;
        //属性修改(数值)
        public int AttributeValue3;
        //属性修改(百分比)
        public int AttributePercent3;
        //属性修改(数值)
        public int AttributeValue4;
        //属性修改(百分比)
        public int AttributePercent4;
        //cd
        public int AbilityCD;
        //限制使用次数
        public int AbilityLimit;
        public int AbilityParam;
        public int AbilityParam2;
        //功能生效概率
        public int HitProbability;

        public override void Dispose()
        {
            if (IsDisposed) return;

            base.Dispose();

            cf = null;
        }

        /// <summary>
        /// cf is assigned before Refresh, because Refresh reads every array from it.
        /// </summary>
        public void Init(BuffConfig cf, int lv)
        {
            this.cf = cf;
            Refresh(lv);
        }

        /// <summary>
        /// Each array is read at index lv - 1 while lv is below its length, and at its last entry
        /// otherwise. With length 3, levels 1, 2 and 3 give indexes 0, 1 and 2, and level 5 also
        /// gives 2, so levels past the table reuse its last entry.
        /// </summary>
        public void Refresh(int lv)
        {
            this.lv = lv;

            // A null array is skipped, so the field keeps its earlier value: zero on the first
            // fill, or the previous level's value when Refresh is called again.
            if (cf.HitProbability != null)
            {
                this.HitProbability = cf.HitProbability[lv < cf.HitProbability.Length ? (lv - 1) : (cf.HitProbability.Length - 1)];
            }
            if (cf.AbilityCD != null)
            {
                this.AbilityCD = cf.AbilityCD[lv < cf.AbilityCD.Length ? (lv - 1) : (cf.AbilityCD.Length - 1)];
            }
            if (cf.AbilityLimit != null)
            {
                this.AbilityLimit = cf.AbilityLimit[lv < cf.AbilityLimit.Length ? (lv - 1) : (cf.AbilityLimit.Length - 1)];
            }
            if (cf.AbilityParam != null)
            {
                this.AbilityParam = cf.AbilityParam[lv < cf.AbilityParam.Length ? (lv - 1) : (cf.AbilityParam.Length - 1)];
            }
            if (cf.AbilityParam2 != null)
            {
                this.AbilityParam2 = cf.AbilityParam2[lv < cf.AbilityParam2.Length ? (lv - 1) : (cf.AbilityParam2.Length - 1)];
            }

            // The sign carries meaning here: Buff.IntervalHandler heals on a positive value and
            // damages on a negative one.
            if (cf.hpPercent != null)
            {
                this.hpPercent = cf.hpPercent[lv < cf.hpPercent.Length ? (lv - 1) : (cf.hpPercent.Length - 1)];
            }
            if (cf.hpVal != null)
            {
                this.hpVal = cf.hpVal[lv < cf.hpVal.Length ? (lv - 1) : (cf.hpVal.Length - 1)];
            }

            // Each numbered value and percent pair belongs with the attribute id in the same
            // numbered config slot, and Buff applies them together.
            if (cf.AttributeValue1 != null)
            {
                this.AttributeValue1 = cf.AttributeValue1[lv < cf.AttributeValue1.Length ? (lv - 1) : (cf.AttributeValue1.Length - 1)];
            }
            if (cf.AttributePercent1 != null)
            {
                this.AttributePercent1 = cf.AttributePercent1[lv < cf.AttributePercent1.Length ? (lv - 1) : (cf.AttributePercent1.Length - 1)];
            }
            if (cf.AttributeValue2 != null)
            {
                this.AttributeValue2 = cf.AttributeValue2[lv < cf.AttributeValue2.Length ? (lv - 1) : (cf.AttributeValue2.Length - 1)];
            }
            if (cf.AttributePercent2 != null)
            {
                this.AttributePercent2 = cf.AttributePercent2[lv < cf.AttributePercent2.Length ? (lv - 1) : (cf.AttributePercent2.Length - 1)];
            }
            if (cf.AttributeValue3 != null)
            {
                this.AttributeValue3 = cf.AttributeValue3[lv < cf.AttributeValue3.Length ? (lv - 1) : (cf.AttributeValue3.Length - 1)];
            }
            if (cf.AttributePercent3 != null)
            {
                this.AttributePercent3 = cf.AttributePercent3[lv < cf.AttributePercent3.Length ? (lv - 1) : (cf.AttributePercent3.Length - 1)];
            }
            if (cf.AttributeValue4 != null)
            {
                this.AttributeValue4 = cf.AttributeValue4[lv < cf.AttributeValue4.Length ? (lv - 1) : (cf.AttributeValue4.Length - 1)];
            }
            if (cf.AttributePercent4 != null)
            {
                this.AttributePercent4 = cf.AttributePercent4[lv < cf.AttributePercent4.Length ? (lv - 1) : (cf.AttributePercent4.Length - 1)];
            }
        }
    }
}
