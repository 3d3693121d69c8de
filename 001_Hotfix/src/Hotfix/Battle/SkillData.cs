/*
 * Holds a skill's per-level numbers taken from its SkillConfig, together with one BuffData for
 * each buff the config lists. Init stores the config and calls Refresh, which picks the level's
 * entry from each array and then updates the buffs. Calling Refresh again with a new level updates
 * the same BuffData objects instead of adding new ones. Dispose disposes the buffs but keeps the
 * emptied list.
 */
using System.Collections.Generic;
using UnityEngine;
using Hotfix.Config;

namespace Hotfix.Battle
{
    /// <summary>
    /// 技能数据 技能立即生效部分
    /// </summary>
    public class SkillData : Disposer
    {
        public SkillConfig cf;
        public List<BuffData> buffDatas;
        /// <summary>
        /// 技能等级
        /// </summary>
        public int lv;
        /// <summary>
        /// 技能基础伤害值
        /// </summary>
        public int PhyBasicValue;
        /// <summary>
        /// 伤害系数
        /// </summary>
        public int Phy_XS;
        /// <summary>
        /// 技能触发概率
        /// </summary>
        public int trigger_gl;
        /// <summary>
        /// CD
        /// </summary>
        public int CD;

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            base.Dispose();

            if (buffDatas != null)
            {
                for (int i = 0; i < buffDatas.Count; i++)
                {
                    // Each BuffData is disposed here because RefreshBuffData created it for this
                    // object.
                    buffDatas[i].Dispose();
                }
                buffDatas.Clear();
            }
            cf = null;
        }

        public void Init(SkillConfig cf, int lv)
        {
            this.cf = cf;
            Refresh(lv);
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void Refresh(int lv)
        {
            this.lv = lv;
            if (cf.CD != null)
            {
                // Level lv uses index lv - 1, and levels at or past the array length use the last
                // entry: with 3 entries, lv 2 gives index 1, and lv 3 or 5 gives index 2. A null
                // array leaves its field at the previous value.
                CD = cf.CD[lv < cf.CD.Length ? lv - 1 : cf.CD.Length - 1];
            }
            if (cf.trigger_gl != null)
            {
                trigger_gl = cf.trigger_gl[lv < cf.trigger_gl.Length ? lv - 1 : cf.trigger_gl.Length - 1];
            }
            if (cf.PhyBasicValue != null)
            {
                PhyBasicValue = cf.PhyBasicValue[lv < cf.PhyBasicValue.Length ? lv - 1 : cf.PhyBasicValue.Length - 1];
            }
            if (cf.Phy_XS != null)
            {
                Phy_XS = cf.Phy_XS[lv < cf.Phy_XS.Length ? lv - 1 : cf.Phy_XS.Length - 1];
            }
            RefreshBuffData();
        }

        public BuffData FindBuffData(int buffId)
        {
            if (buffDatas == null)
            {
                return null;
            }
            for (int i = 0; i < buffDatas.Count; i++)
            {
                if (buffDatas[i].cf.Id == buffId)
                {
                    return buffDatas[i];
                }
            }
            return null;
        }

        public void RefreshBuffData()
        {
            // With no buff ids listed, any existing entries in buffDatas are left as they are.
            if (cf.BuffID == null || cf.BuffID.Length == 0)
            {
                return;
            }
            if (buffDatas == null)
            {
                buffDatas = new List<BuffData>();
            }
            BuffConfig buffConfig = null;
            for (int i = 0; i < cf.BuffID.Length; i++)
            {
                buffConfig = ConfigManager.Instance.Get<BuffConfig>(cf.BuffID[i]);
                if(buffConfig == null)
                {
                    // A buff id with no config is logged and skipped, so buffDatas can hold fewer
                    // entries than BuffID.
                    Debug.LogError(string.Format("不存在buff{0}", cf.BuffID[i]));
                    continue;
                }
                // Looking up by config id first means a repeated Refresh only raises the level of
                // an existing BuffData rather than adding a duplicate. A buff id listed twice also
                // ends up as a single entry.
                BuffData buffData = FindBuffData(buffConfig.Id);
                if (buffData == null)
                {
                    buffData = new BuffData();
                    buffData.Init(buffConfig, lv);
                    buffDatas.Add(buffData);
                }
                else
                {
                    buffData.Refresh(lv);
                }
            }
        }
    }
}
