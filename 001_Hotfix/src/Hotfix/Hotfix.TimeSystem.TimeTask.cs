/*
 * TimeTask is a task polled with a time in milliseconds: Detection decides whether it fires and
 * records that time, and Do runs the callback. IntervalTask fires whenever the polled time reaches
 * its trigger time, then schedules the next trigger one interval after that poll.
 */
using Base;

namespace Hotfix
{
    public abstract class TimeTask
    {
        protected long id;

        protected TimeSystem.TimeCallback timeCallback;

        protected TimeTaskPriority priority = TimeTaskPriority.Max;

        protected long decTime;

        public long DecTime => decTime;
        public long Id => id;

        public TimeTaskPriority Priority => priority;

        public TimeTask(TimeSystem.TimeCallback timeCallback, TimeTaskPriority priority)
        {
            this.priority = priority;
            this.timeCallback = timeCallback;
            this.id = IdGenerater.GenerateId();
        }

        public abstract bool Detection(long msec);

        public abstract void Do();
    }

    public class IntervalTask : TimeTask
    {
        private long interval;

        private long triggerMsec;

        public IntervalTask(long interval, TimeSystem.TimeCallback timeCallback,
            TimeTaskPriority priority = TimeTaskPriority.Max) : base(timeCallback, priority)
        {
            this.interval = interval;
            // The first firing is one interval after Game.nowTime at construction.
            triggerMsec = Game.nowTime + interval;
        }

        public void SetInterval(int interval)
        {
            // triggerMsec is not recomputed here, so the new interval applies only after the next
            // firing.
            this.interval = interval;
        }

        public override bool Detection(long msec)
        {
            if (triggerMsec <= msec)
            {
                decTime = msec;
                // Rescheduling is based on the poll time, not the old trigger. With an interval of
                // 1000 and a trigger at 1000 polled at 1050, the next trigger is 2050, so lateness
                // is carried forward rather than caught up.
                triggerMsec = msec + interval;
                return true;
            }

            return false;
        }

        public override void Do()
        {
            if (timeCallback != null)
            {
                timeCallback();
            }
        }
    }
}
