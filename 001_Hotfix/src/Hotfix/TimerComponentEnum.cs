/*
 * Timer task priorities from Low to Max, and calendar units from Day to Year.
 */
namespace Hotfix
{
    public enum TimeTaskPriority
    {
        Low,
        Middle,
        Max
    }

    public enum TimerUnit
    {
        Day,
        Week,
        Month,
        Year
    }
}
