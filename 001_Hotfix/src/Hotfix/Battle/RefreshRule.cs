/*
 * Spawns monster waves on a timer: Update adds logic time, fires the first wave at startTime and
 * each later wave after interval, and Create asks BattleManager for permission before counting the
 * wave and resetting the timer.
 */
using UnityEngine;

namespace Hotfix.Battle
{
    public class RefreshRule
    {
        public Config.LevelRefreshRuleConfig cf;
        public long passTime;            // 已经经过的时间
        public int curCount;       // 当前刷新的波数

        public void Update()
        {
            //如果是挂机，继续往下执行，不考虑波数，一直刷怪
            if (!BattleManager.Instance.isGuaJi && cf.refreshCount > 0 && curCount >= cf.refreshCount)
            {
                return;
            }
            passTime += Helper.logicTime;
            if (curCount <= 0)
            {
                //第一阶段从0开始刷，时间不足时直接返回，【第一波一定会在startTime刷新】
                if (cf.startTime <= passTime && !Create())
                {
                    // If spawning is refused, the timer is set 1000 short of the threshold, so the
                    // next try waits that much more logic time instead of retrying every tick.
                    passTime = cf.startTime - 1000;
                    return;
                }
                return;
            }
            if (passTime >= cf.interval && !Create())
            {
                passTime = cf.interval - 1000;
                return;
            }
        }

        public bool Create()
        {
            if (!BattleManager.Instance.IsCanCreateMonster()) return false;
            curCount++;
            passTime = 0;
            BattleManager.Instance.Create(this);
            return true;
        }
    }
}
