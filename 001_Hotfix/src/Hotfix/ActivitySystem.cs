/*
 * Holds the client's activity list. Load fetches it from the gate server and initialises each
 * entry. Init schedules a repeating task that refreshes the state of every activity. Lookups scan
 * the list in order. The single-entry Refresh replaces one activity by id and posts an
 * ActivityRefresh event.
 */
using Data;
using System;
using System.Threading.Tasks;
using UnityEngine;
using Cysharp.Threading.Tasks;
using System.Collections.Generic;
namespace Hotfix
{
    public class ActivitySystem : GameSystem
    {

        public override void Init()
        {
            base.Init();
            //刷新每日活跃信息
            TimeSystem timeSystem = SystemManager.Get<TimeSystem>();
            // The interval is drawn once, between 1000 and 1500, and Refresh is passed as the
            // repeating callback.
            IntervalTask task = new IntervalTask(Helper.RandomVal(1000, 1500), Refresh);
            timeSystem.Add(task);
        }
        public override async Task<bool> Load()
        {
            C2G_GetActivityRequest message = new C2G_GetActivityRequest();

            G2C_GetActivityResponse response = await ClientNetwork.Instance.Call(message, SessionType.Gate) as G2C_GetActivityResponse;
            // On a null response or a nonzero code, false is returned and the existing list stays
            // as it was. With a null response the logged code is empty.
            if (response == null || response.ErrorCode != 0)
            {
                Debug.Log($"ActivitySystem Load fail, errorcode {response?.ErrorCode}.");
                return false;
            }
            // The list is replaced only after a successful response, so a failed reload keeps the
            // old data.
            activitys.Clear();
            activitys.AddRange(response.Activitys);
            //初始化每个节假日状态
            foreach (var item in activitys)
            {
                item.Init();
            }
            return true;
        }

        public void Refresh()
        {
            foreach(var item in activitys)
            {
                item.RefreshState();
            }
        }

        /// <summary>
        /// 通过类型获取到活动信息
        /// </summary>
        /// <returns></returns>
        public ActivityInfo FindByType(ActivityType activityType)
        {
            // The first match wins, so later activities of the same type are never returned.
            foreach(var item in activitys)
            {
                if (item.acType == activityType) return item;
            }
            return null;
        }
        /// <summary>
        /// 根据id查询活动
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public ActivityInfo FindById(int cid)
        {
            foreach (var item in activitys)
            {
                if (item.Id == cid) return item;
            }
            return null;
        }
        /// <summary>
        /// 当前活动是否进行中
        /// </summary>
        /// <param name="activityType"></param>
        /// <returns></returns>
        public bool IsRun(ActivityType activityType)
        {
            ActivityInfo activityInfo = FindByType(activityType);
            // A missing activity counts as not running.
            if (activityInfo == null) return false;
            return activityInfo.state == ActivityState.Run;
        }
        /// <summary>
        /// 刷新某个活动的数据
        /// </summary>
        /// <param name="activityInfo">活动信息</param>
        public void Refresh(ActivityInfo activityInfo)
        {
            ActivityInfo oldAi = FindById(activityInfo.Id);
            if(oldAi != null)
            {
                // The new entry is appended at the end, so the list order changes. Init runs
                // before the event, which carries the type as an int.
                activitys.Remove(oldAi);
            }
            activitys.Add(activityInfo);
            activityInfo.Init();
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.ActivityRefresh, (int)activityInfo.acType));
        }

        public List<ActivityInfo> activitys = new List<ActivityInfo>();
    }
}
