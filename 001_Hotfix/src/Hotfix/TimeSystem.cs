/*
 * Runs the time tasks: every frame each task is polled with Game.nowTime, highest priority
 * first, and the ones that fire run their callback. TimerTask fires once a day at a clock time.
 */
using System.Collections.Generic;

namespace Hotfix
{
    public class TimeSystem : GameSystem
    {
        public delegate void TimeCallback();

        private readonly List<TimeTask> tasks = new List<TimeTask>();
        private readonly List<TimeTask> fired = new List<TimeTask>();

        public void Add(TimeTask task)
        {
            // Keeps the list ordered from highest priority down by inserting before the first task
            // of lower priority; with none lower, the task goes at the end. Equal priorities
            // therefore keep the order they were added in.
            int i = tasks.FindIndex(t => t.Priority < task.Priority);
            tasks.Insert(i < 0 ? tasks.Count : i, task);
        }

        public void Remove(long id)
        {
            tasks.RemoveAll(t => t.Id == id);
        }

        public override void Update()
        {
            // Firing tasks are collected first and run after the poll, so a callback that calls
            // Add or Remove does not change the list while it is being enumerated.
            fired.Clear();
            foreach (var task in tasks)
            {
                if (task.Detection(Game.nowTime))
                {
                    fired.Add(task);
                }
            }
            foreach (var task in fired)
            {
                task.Do();
            }
        }
    }

    public class TimerTask : TimeTask
    {
        private long triggerMsec;
        private readonly long clockMsec;

        public TimerTask(int hour, int minute, int second, TimeSystem.TimeCallback timeCallback,
            TimeTaskPriority priority = TimeTaskPriority.Max) : base(timeCallback, priority)
        {
            // The long literal keeps the sum in long; 8:30:15 gives (8*60+30)*60+15 = 30615 s,
            // which is 30,615,000 ms.
            clockMsec = ((hour * 60L + minute) * 60 + second) * 1000;
            triggerMsec = Next(Game.nowTime);
        }

        private long Next(long msec)
        {
            long next = TimeHelper.EarlyMorning0(msec) - TimeHelper.TotalMsecOfDay + clockMsec;
            // When the clock time computed from EarlyMorning0 is not later than msec, one day is
            // added.
            return next > msec ? next : next + TimeHelper.TotalMsecOfDay;
        }

        public override bool Detection(long msec)
        {
            if (triggerMsec > msec)
            {
                return false;
            }
            decTime = msec;
            // The next trigger is computed from the current time, so after a long gap the task
            // fires once, not once for each missed day.
            triggerMsec = Next(msec);
            return true;
        }

        public override void Do()
        {
            timeCallback?.Invoke();
        }
    }
}
