/*
 * Converts the current clock and millisecond or second timestamps counted from a fixed 1970-01-01
 * epoch into day numbers, dates and display strings. It also computes reset moments and activity
 * open and close windows from configured integer arrays. Day numbers divide by TotalMsecOfDay, and
 * date helpers rebuild a DateTime by adding the timestamp back onto epoch. CalculationResetTime
 * finds the next reset for four schedule types. IsInTime, GetStartTime and GetCloseTime share one
 * rule layout: type 1 turns startTime and endTime into day offsets from Game.openServerTime, and
 * loop selects how openTime and closeTime are read: 0 absolute timestamps, 1 hours of day, 2
 * weekdays, 3 days of month, 4 months of year.
 */
using Data;
using System;
using System.Timers;

namespace Hotfix
{
    public static class TimeHelper
    {
        /// <summary>
        /// 86400 seconds; TotalMsecOfDay is 86,400,000. Day counting divides by these, so day
        /// boundaries fall on epoch-aligned 24-hour blocks.
        /// </summary>
        public const long TotalSecOfDay = 1 * 60 * 60 * 24;//一天多少秒
        public const long TotalMsecOfDay = TotalSecOfDay * 1000;//一天多少毫秒
        public const long TotalMsecOfHour = 1000 * 60 * 60;
        public const long TotalSecOfHour = 60 * 60;
        public const long TotalMsecOfSec = 60 * 1000;
        //北京时间
        public const int cz = 8;
        /// <summary>
        /// A mutable static, while epoch below is built from it once when the type initialises.
        /// Changing it later switches the clock source in the ClientNow methods and the Kind of
        /// dates built in the schedule code. It does not change epoch.
        /// </summary>
        public static DateTimeKind dateTimeKind = DateTimeKind.Local;
        /// <summary>
        /// DateTime subtraction ignores Kind, so with Local the timestamps here are local
        /// wall-clock readings measured from 1970-01-01 00:00.
        /// </summary>
        public static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, dateTimeKind); //1970-1-1 0时0分0秒
        /// <summary>
        /// 客户端时间戳 保留13位 毫秒级
        /// </summary>
        /// <returns></returns>
        public static long ClientNow()
        {
            // Picks UtcNow or Now to match dateTimeKind, so the difference from epoch compares
            // readings of the same kind.
            DateTime now = dateTimeKind == DateTimeKind.Utc ? DateTime.UtcNow : DateTime.Now;
            // Convert.ToInt64 rounds the double millisecond count to the nearest whole number
            // instead of truncating it.
            return Convert.ToInt64((now - epoch).TotalMilliseconds);
        }
        /// <summary>
        /// 客户端时间戳 保留10位 原来从 1970 1 1计算的秒数
        /// </summary>
        /// <returns></returns>
        public static long ClientNowSeconds()
        {
            // The same difference in whole seconds, rounded the same way.
            return Convert.ToInt64(((dateTimeKind == DateTimeKind.Utc ? DateTime.UtcNow : DateTime.Now) - epoch).TotalSeconds);
        }
        /// <summary>
        /// 客户端时间戳  秒转化为Tick
        /// </summary>
        /// <returns></returns>
        public static long ClientNowTicks()
        {
            // Ticks are 100-nanosecond units and already a long, so the conversion does not change
            // the value.
            return Convert.ToInt64(((dateTimeKind == DateTimeKind.Utc ? DateTime.UtcNow : DateTime.Now) - epoch).Ticks);
        }
        /// <summary>
        /// 秒转化为从 1970 1 1 开始的天数
        /// </summary>
        public static int TotalDays(long sec)
        {
            // Integer division truncates, e.g. 90000 s gives day 1.
            return (int)(sec / TotalSecOfDay);
        }
        /// <summary>
        /// 毫秒转化为从 1970 1 1 开始的天数
        /// </summary>
        public static int TotalDaysOfMsec(long msec)
        {
            // e.g. 172,800,000 ms gives day 2, and 172,799,999 ms still gives day 1.
            return (int)(msec / TotalMsecOfDay);
        }
        /// <summary>
        /// 计算下一天的零点时间
        /// </summary>
        /// <param name="msec">毫秒</param>
        /// <returns></returns>
        public static long EarlyMorning0(long msec)
        {
            // Returns the start of the following epoch day. For example, msec 90,000,000 is day 1,
            // so the result is 2 × 86,400,000 = 172,800,000. An input exactly on a day boundary
            // returns the next boundary, not itself.
            return (TotalDaysOfMsec(msec) + 1) * TotalMsecOfDay;//计算天数
        }
        public static DateTime LocalDateFromSec(long sec)
        {
            // Adds the fixed offset cz after the conversion, so sec 0 becomes 1970-01-01 08:00.
            DateTime dt = epoch.AddSeconds(sec);
            return dt.AddHours(cz);
        }
        public static DateTime LocalDateFromMsec(long msec)
        {
            // Millisecond version of LocalDateFromSec, with the same cz hour offset.
            DateTime dt = epoch.AddMilliseconds(msec);
            return dt.AddHours(cz);
        }
        /// <summary>
        /// 计算两个时间相差的天数，返回1表示t2比t1大,相差一天
        /// </summary>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        public static int DifferDay2(long t1, long t2)
        {
            // Counts day boundaries crossed, not 24-hour spans. A t1 at 23:00 on day 0 and a t2 at
            // 01:00 on day 1 give 1, and a negative result means t2 is on an earlier day.
            return TotalDaysOfMsec(t2) - TotalDaysOfMsec(t1);
        }
        /// <summary>
        /// "yyyy-MM-dd"
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string DateToString(long time)
        {
            // No cz offset is applied here. Months and days are not zero-padded, so month 3 prints
            // as 3, not 03.
            DateTime datetime = epoch.AddMilliseconds(time);
            return $"{datetime.Year}-{datetime.Month}-{datetime.Day}";
        }
        /// <summary>
        /// "yyyy-MM-dd hh:mm:ss"
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string DateToString2(long time)
        {
            DateTime datetime = epoch.AddMilliseconds(time);
            // Hour is the 24-hour value; no field is zero-padded.
            return $"{datetime.Year}-{datetime.Month}-{datetime.Day} {datetime.Hour}:{datetime.Minute}:{datetime.Second}";
        }
        /// <summary>
        /// "yyyy-MM-dd hh:mm"
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string DateToString3(long time)
        {
            DateTime datetime = epoch.AddMilliseconds(time);
            // Same unpadded layout, ending at minutes.
            return $"{datetime.Year}-{datetime.Month}-{datetime.Day} {datetime.Hour}:{datetime.Minute}";
        }
        /// <summary>
        /// "yyyy-MM-dd hh"
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string DateToString4(long time)
        {
            DateTime datetime = epoch.AddMilliseconds(time);
            // Same unpadded layout, ending at the hour.
            return $"{datetime.Year}-{datetime.Month}-{datetime.Day} {datetime.Hour}";
        }
        
        /// <summary>
        /// 计算重置时间，参数为方案参数
        /// </summary>
        /// <param name="preTime">重置时间</param>
        /// <param name="param">时间类型及其参数</param>
        /// <returns></returns>
        public static long CalculationResetTime(long preTime, int[] param)
        {
            // The array is [type, param1, param2, param3]; missing trailing entries become 0. A
            // length of 0 or 1 falls into the last branch and indexes past the end, and entries
            // after the fourth are ignored.
            if (param.Length== 2)
            {
                return CalculationResetTime(preTime, param[0], param[1], 0, 0);
            }
            else if(param.Length== 3)
            {
                return CalculationResetTime(preTime, param[0], param[1], param[2], 0);
            }
            else
            {
                return CalculationResetTime(preTime, param[0], param[1], param[2], param[3]);
            }
        }
        /// <summary>
        /// 计算重置时间
        /// </summary>
        /// <param name="preTime">重置时间</param>
        /// <param name="type">时间类型  1 开服第几天  2 每周几几点   3每月几几点  4每年几月几日几点</param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <returns></returns>
        public static long CalculationResetTime(long preTime, int type, int param1 = 0, int param2 = 0, int param3 = 0)
        {
            // Remains 0 when type matches none of the four branches.
            long nextTime = 0;
            if (type == 1)
            {
                // Type 1 works in hours: the start hour of preTime's day plus param1 hours. For
                // example, with preTime at 05:00 on day 10 and param1 4, day is 244, which is
                // 04:00 on day 10. That is before preTime, so it moves on to 04:00 on day 11.
                int day = TotalDaysOfMsec(preTime) * 24 + param1;
                nextTime = day * TimeHelper.TotalMsecOfHour;
                // Strict comparison, so a preTime exactly on the reset hour is returned unchanged.
                if (nextTime < preTime)
                {
                    day = day+24;
                    nextTime = day * TimeHelper.TotalMsecOfHour;
                }
            }
            else if (type == 2)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(preTime);
                // Sunday is 0 in DayOfWeek and is mapped to 7, giving Monday 1 through Sunday 7;
                // param1 uses this scale and param2 is the hour.
                int week = dt1.DayOfWeek == 0 ? 7 : (int)dt1.DayOfWeek;     //星期
                DateTime dt2;
                if (week == param1)//配置时间为同一天
                {
                    // On the configured weekday, an hour before param2 resets today; at or after
                    // param2 it resets on the same weekday next week.
                    if (dt1.Hour < param2)
                    {
                        dt2 = new DateTime(dt1.Year, dt1.Month, dt1.Day, param2, 0, 0, dateTimeKind);
                    }
                    else
                    {
                        dt2 = new DateTime(dt1.Year, dt1.Month, dt1.Day, param2, 0, 0, dateTimeKind).AddDays(7);
                    }
                }
                else if (week < param1)//配置时间在本周之后
                {
                    // For example, Tuesday (2) with param1 5 moves forward 3 days to Friday.
                    dt2 = new DateTime(dt1.Year, dt1.Month, dt1.Day, param2, 0, 0, dateTimeKind).AddDays(param1 - week);
                }
                else
                {
                    // Wraps into next week, e.g. Friday (5) with param1 2 moves 7 − 5 + 2 = 4 days
                    // to Tuesday.
                    dt2 = new DateTime(dt1.Year, dt1.Month, dt1.Day, param2, 0, 0, dateTimeKind).AddDays(7 - week + param1);
                }
                nextTime = Convert.ToInt64((dt2 - TimeHelper.epoch).TotalMilliseconds);
            }
            else if (type == 3)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(preTime);
                // Type 3: param1 is the day of month, clamped to the month length, so 31 in a
                // 30-day month becomes 30; param2 is the hour.
                DateTime dt2 = new DateTime(dt1.Year, dt1.Month, Math.Min(param1, DateTime.DaysInMonth(dt1.Year, dt1.Month)), param2, 0, 0, dateTimeKind);
                nextTime = Convert.ToInt64((dt2 - TimeHelper.epoch).TotalMilliseconds);
                // Uses <=, so a preTime exactly at this month's reset moves to next month.
                if (nextTime <= preTime)
                {
                    dt2 = dt2.AddMonths(1);
                    // Rebuilt after AddMonths so the day is clamped against the new month's
                    // length, letting a configured 31 land on that month's last day.
                    dt2 = new DateTime(dt2.Year, dt2.Month, Math.Min(param1, DateTime.DaysInMonth(dt2.Year, dt2.Month)), param2, 0, 0, dateTimeKind);
                    nextTime = Convert.ToInt64((dt2 - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            else if (type == 4)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(preTime);
                // Type 4: param1 is the month, param2 the day and param3 the hour. There is no
                // clamping, so a day the month lacks makes the DateTime constructor throw
                // ArgumentOutOfRangeException.
                DateTime dt2 = new DateTime(dt1.Year, param1, param2, param3, 0, 0, dateTimeKind);
                nextTime = Convert.ToInt64((dt2 - TimeHelper.epoch).TotalMilliseconds);
                if (nextTime <= preTime)
                {
                    // AddYears keeps the month, day and hour, except that February 29 becomes
                    // February 28 in a non-leap year.
                    dt2 = dt2.AddYears(1);
                    nextTime = Convert.ToInt64((dt2 - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            return nextTime;
        }
        /// <summary>
        /// 判断该时间是否在事件限制里面
        /// </summary>
        /// <param name="decTime"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static bool IsInTime(long decTime,int type, long startTime, long endTime,int loop, long[] openTime, long[] closeTime)
        {
            if (type == 1)
            {
                // Type 1 treats startTime and endTime as 1-based day numbers from the server's
                // opening day. For example, with startTime 1 and endTime 3, the window runs from
                // the start of the opening day to the start of the fourth day.
                startTime = (TotalDaysOfMsec(Game.openServerTime) + startTime -1) * TimeHelper.TotalMsecOfDay;//计算起始时间
                endTime = (TotalDaysOfMsec(Game.openServerTime) + endTime) * TimeHelper.TotalMsecOfDay;//计算截止时间
            }
            // A start or end of 0 or less means that side has no bound; decTime exactly equal to
            // endTime still passes.
            if ((startTime > 0 && decTime < startTime) || (endTime > 0 && decTime > endTime))
            {
                return false;
            }
            if (loop == 0)
            {
                // Loop 0 reads openTime[0] and closeTime[0] as absolute timestamps, with open
                // inclusive and close exclusive; a null array skips its check.
                if (openTime != null && openTime[0] > decTime)
                {
                    return false;
                }
                if (closeTime != null && decTime >= closeTime[0])
                {
                    return false;
                }
                return true;

            }
            else if (loop == 1)
            {
                // Loop 1 compares only the hour, inclusive at both ends, so a close hour of 20
                // still matches at 20:59. The range does not wrap, so an open hour greater than
                // the close hour never matches.
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                if (openTime[0] <= dt1.Hour && dt1.Hour <= closeTime[0])
                {
                    return true;
                }
            }
            else if (loop == 2)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                // Loop 2 reads openTime and closeTime as [weekday 1–7, hour]. For example, with
                // open [5,18] and close [7,22], Friday 17:30 is false, any Saturday time is true,
                // Sunday 22:30 is true and Sunday 23:00 is false.
                int week = dt1.DayOfWeek == 0 ? 7 : (int)dt1.DayOfWeek;     //星期
                if (openTime[0] <= week && week <= closeTime[0])
                {
                    if (openTime[0] == week)
                    {
                        if (openTime[1] > dt1.Hour)
                        {
                            return false;
                        }
                    }
                    if (closeTime[0] == week)
                    {
                        if (closeTime[1] < dt1.Hour)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            else if (loop == 3)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                // Loop 3 reads [day of month, hour]; both days are clamped to this month's length,
                // so a close day of 31 acts as 30 in a 30-day month.
                int day =DateTime.DaysInMonth(dt1.Year, dt1.Month);
                int openDay= openTime[0] > day ? day : (int)openTime[0];
                int closeDay= closeTime[0] > day ? day : (int)closeTime[0];
                if (openDay <= dt1.Day && dt1.Day <= closeDay)
                {
                    if (openDay == dt1.Day)
                    {
                        if (openTime[1] > dt1.Hour)
                        {
                            return false;
                        }
                    }
                    if (closeDay == dt1.Day)
                    {
                        if (closeTime[1] < dt1.Hour)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            else if (loop == 4)
            {
                // Loop 4 reads [month, day, hour]. A day is clamped to the current month's length
                // only when checking that side's own month.
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                if (openTime[0] <= dt1.Month && dt1.Month <= closeTime[0])
                {
                    if (openTime[0] == dt1.Month)
                    {
                        int day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                        int chooseDay= openTime[1] > day ? day : (int)openTime[1];
                        if (chooseDay > dt1.Day)
                        {
                            return false;
                        }
                        else if (chooseDay == dt1.Day)
                        {
                            if (openTime[2] > dt1.Hour)
                            {
                                return false;
                            }
                        }
                    }
                    if (closeTime[0] == dt1.Month)
                    {
                        int day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                        int chooseDay = closeTime[1] > day ? day : (int)closeTime[1];
                        if (chooseDay < dt1.Day)
                        {
                            return false;
                        }
                        else if (chooseDay == dt1.Day)
                        {
                            if (closeTime[2] < dt1.Hour)
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
            }
            // Reached when the date falls outside the range, or when loop is none of 0 to 4.
            return false;
        }
        /// <summary>
        /// Returns the opening moment of the window that contains decTime, or of the next window
        /// when decTime is outside one. It takes the same arguments as IsInTime, and the converted
        /// startTime is used only by the loop 0 fallback.
        /// </summary>
        public static long GetStartTime(long decTime,int type, long startTime, long endTime, int loop, long[] openTime, long[] closeTime)
        {
            if (type == 1)
            {
                startTime = (TotalDaysOfMsec(Game.openServerTime) + (startTime - 1)) * TimeHelper.TotalMsecOfDay;//计算起始时间
                endTime = (TotalDaysOfMsec(Game.openServerTime) + endTime) * TimeHelper.TotalMsecOfDay;//计算截止时间
            }
            if (loop == 0)
            {
                // Loop 0 returns the configured open timestamp if there is one, otherwise the
                // (possibly day-converted) startTime.
                if (openTime != null)
                {
                    return (long)openTime[0];
                }
                else
                {
                    return startTime;
                }

            }
            else if (loop == 1)
            {
                DateTime dt = TimeHelper.epoch.AddMilliseconds(decTime);
                // For example, with open 10 and close 20: at 15:00 today's 10:00 is returned even
                // though it has passed, at 21:00 it is tomorrow's 10:00, and at 08:00 it is
                // today's 10:00.
                if (openTime[0] <= dt.Hour)
                {
                    if(dt.Hour <= closeTime[0])
                    {
                        dt = new DateTime(dt.Year, dt.Month, dt.Day, (int)openTime[0], 0, 0, dateTimeKind);
                        return Convert.ToInt64((dt - TimeHelper.epoch).TotalMilliseconds);
                    }
                    else
                    {
                        dt = new DateTime(dt.Year, dt.Month, dt.Day, (int)openTime[0], 0, 0, dateTimeKind);
                        dt = dt.AddDays(1);
                        return Convert.ToInt64((dt - TimeHelper.epoch).TotalMilliseconds);
                    }
                }
                else
                {
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, (int)openTime[0], 0, 0, dateTimeKind);
                    return Convert.ToInt64((dt - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            else if (loop == 2)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                int week = dt1.DayOfWeek == 0 ? 7 : (int)dt1.DayOfWeek;     //星期
                if (openTime[0] <= week && week <= closeTime[0])
                {
                    // On the opening weekday before the opening hour, the answer is later today.
                    if (openTime[0] == week && openTime[1] > dt1.Hour)
                    {
                        dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)openTime[1], 0, 0, dateTimeKind);
                        return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                    // Past the close hour on the closing weekday, it jumps to next week's opening
                    // day. For example, open Friday (5), close Sunday (7), now Sunday 23:00: 7 − 7
                    // + 5 = 5 days ahead.
                    if (closeTime[0] == week && closeTime[1] < dt1.Hour)
                    {
                        dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)openTime[1], 0, 0, dateTimeKind);
                        dt1 = dt1.AddDays(7-week+openTime[0]);
                        return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                    dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)openTime[1], 0, 0, dateTimeKind);
                    // Inside the window, openTime[0] − week is zero or negative, so this moves
                    // back to this week's opening day.
                    dt1 = dt1.AddDays(openTime[0]-week);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (week < openTime[0])
                {
                    dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)openTime[1], 0, 0, dateTimeKind);
                    // Before the opening weekday, this moves forward to it within the same week.
                    dt1 = dt1.AddDays(openTime[0] - week);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (week > closeTime[0])
                {
                    dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)openTime[1], 0, 0, dateTimeKind);
                    // After the closing weekday, this wraps to the opening day of next week.
                    dt1 = dt1.AddDays(7 - week + openTime[0]);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            else if (loop == 3)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                int day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                // Both configured days are clamped to this month's length before any comparison.
                int openDay = openTime[0] > day ? day : (int)openTime[0];
                int closeDay = closeTime[0] > day ? day : (int)closeTime[0];
                if (openDay <= dt1.Day && dt1.Day <= closeDay)
                {
                    if (openDay == dt1.Day)
                    {
                        if (openTime[1] > dt1.Hour)
                        {
                            dt1 = new DateTime(dt1.Year, dt1.Month, openDay, (int)openTime[1], 0, 0, dateTimeKind);
                            return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                        }
                    }
                    if (closeDay == dt1.Day)
                    {
                        if (closeTime[1] < dt1.Hour)
                        {
                            // Built on today's date first so AddMonths stays valid. It is then
                            // rebuilt on the next month's opening day, clamped to that month's
                            // length.
                            dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)openTime[1], 0, 0, dateTimeKind);
                            dt1 = dt1.AddMonths(1);
                            day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                            openDay = openTime[0] > day ? day : (int)openTime[0];
                            dt1 = new DateTime(dt1.Year, dt1.Month, openDay, (int)openTime[1], 0, 0, dateTimeKind);
                            return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                        }
                    }
                    // Inside the window, the result is this month's opening day and hour, which
                    // may already have passed.
                    dt1 = new DateTime(dt1.Year, dt1.Month, openDay, (int)openTime[1], 0, 0, dateTimeKind);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (dt1.Day < openDay)
                {
                    // Before the opening day, the result is later in the same month.
                    dt1 = new DateTime(dt1.Year, dt1.Month, openDay, (int)openTime[1], 0, 0, dateTimeKind);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (dt1.Day > closeDay)
                {
                    // After the closing day, the result is next month's opening day, clamped the
                    // same way.
                    dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)openTime[1], 0, 0, dateTimeKind);
                    dt1 = dt1.AddMonths(1);
                    day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                    openDay = openTime[0] > day ? day : (int)openTime[0];
                    dt1 = new DateTime(dt1.Year, dt1.Month, openDay, (int)openTime[1], 0, 0, dateTimeKind);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            else if (loop == 4)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                if (openTime[0] <= dt1.Month && dt1.Month <= closeTime[0])
                {
                    if (openTime[0] == dt1.Month)
                    {
                        int day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                        int chooseDay = openTime[1] > day ? day : (int)openTime[1];
                        // In the opening month, before the opening day and hour, the result is
                        // this year's opening moment.
                        if (chooseDay > dt1.Day || (chooseDay == dt1.Day && openTime[2] > dt1.Hour))
                        {
                            dt1 = new DateTime(dt1.Year, (int)openTime[0], chooseDay, (int)openTime[2], 0, 0, dateTimeKind);
                            return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                        }
                    }
                    if (closeTime[0] == dt1.Month)
                    {
                        int day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                        int chooseDay = closeTime[1] > day ? day : (int)closeTime[1];
                        if (chooseDay < dt1.Day || (chooseDay == dt1.Day && closeTime[2] < dt1.Hour))
                        {
                            // Past the close moment in the closing month, the result is next
                            // year's opening moment, with the day clamped to that month in next
                            // year, so February 29 survives only in a leap year.
                            day = DateTime.DaysInMonth(dt1.Year + 1, (int)openTime[0]);
                            int openday = openTime[1] > day ? day : (int)openTime[1];
                            dt1 = new DateTime(dt1.Year + 1, (int)openTime[0], openday, (int)openTime[2], 0, 0, dateTimeKind);
                            return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                        }
                    }
                    // Otherwise inside the window, the result is this year's opening moment,
                    // clamped to the opening month's length.
                    int day2 = DateTime.DaysInMonth(dt1.Year, (int)openTime[0]);
                    int chooseDay2 = openTime[1] > day2 ? day2 : (int)openTime[1];
                    dt1 = new DateTime(dt1.Year, (int)openTime[0], chooseDay2, (int)openTime[2], 0, 0, dateTimeKind);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (openTime[0] > dt1.Month)
                {
                    // Before the opening month, the result is later this year.
                    int day2 = DateTime.DaysInMonth(dt1.Year, (int)openTime[0]);
                    int chooseDay2 = openTime[1] > day2 ? day2 : (int)openTime[1];
                    dt1 = new DateTime(dt1.Year, (int)openTime[0], chooseDay2, (int)openTime[2], 0, 0, dateTimeKind);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (dt1.Month > closeTime[0])
                {
                    // After the closing month, the result is next year's opening moment.
                    int day = DateTime.DaysInMonth(dt1.Year + 1, (int)openTime[0]);
                    int openday = openTime[1] > day ? day : (int)openTime[1];
                    dt1 = new DateTime(dt1.Year + 1, (int)openTime[0], openday, (int)openTime[2], 0, 0, dateTimeKind);
                    return Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            // Returned for loop values other than 0 to 4, or when no branch above matched.
            return 0;
        }
        /// <summary>
        /// 获取关闭时间
        /// </summary>
        /// <param name="decTime"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static long GetCloseTime(long decTime, int type, long startTime, long endTime, int loop, long[] openTime, long[] closeTime)
        {
            if (type == 1)
            {
                startTime = (TotalDaysOfMsec(Game.openServerTime) + (startTime - 1)) * TimeHelper.TotalMsecOfDay;//计算起始时间
                endTime = (TotalDaysOfMsec(Game.openServerTime) + endTime) * TimeHelper.TotalMsecOfDay;//计算截止时间
            }
            long time = 0;
            if (loop == 0)
            {
                if (closeTime != null)
                {
                    // Loop 0 returns here, so the extra hour and the endTime cap below are not
                    // applied.
                    return (long)closeTime[0];
                }
                else
                {
                    return endTime;
                }

            }
            else if (loop == 1)
            {
                DateTime dt = TimeHelper.epoch.AddMilliseconds(decTime);
                // Same choice as GetStartTime's loop 1, built on the close hour: after the close
                // hour it is tomorrow's close, otherwise today's.
                if (openTime[0] <= dt.Hour)
                {
                    if (dt.Hour <= closeTime[0])
                    {
                        dt = new DateTime(dt.Year, dt.Month, dt.Day, (int)closeTime[0], 0, 0, dateTimeKind);
                        time = Convert.ToInt64((dt - TimeHelper.epoch).TotalMilliseconds);
                    }
                    else
                    {
                        dt  = new DateTime(dt.Year, dt.Month, dt.Day, (int)closeTime[0], 0, 0, dateTimeKind);
                        dt = dt.AddDays(1);
                        time = Convert.ToInt64((dt - TimeHelper.epoch).TotalMilliseconds);
                    }
                }
                else
                {
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, (int)closeTime[0], 0, 0, dateTimeKind);
                    time = Convert.ToInt64((dt - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            else if (loop == 2)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                int week = dt1.DayOfWeek == 0 ? 7 : (int)dt1.DayOfWeek;     //星期
                if (openTime[0] <= week && week <= closeTime[0])
                {
                    // Before the opening hour on the opening weekday, the answer is this week's
                    // closing day.
                    if (openTime[0] == week && openTime[1] > dt1.Hour)
                    {
                        dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)closeTime[1], 0, 0, dateTimeKind);
                        dt1 = dt1.AddDays(closeTime[0] - week);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                    else if (closeTime[0] == week && closeTime[1] < dt1.Hour)
                    {
                        dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)closeTime[1], 0, 0, dateTimeKind);
                        dt1 = dt1.AddDays(7-week + closeTime[0]);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                    else
                    {
                        // Inside the window, closeTime[0] − week is zero or positive, giving this
                        // week's closing day.
                        dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)closeTime[1], 0, 0, dateTimeKind);
                        dt1 = dt1.AddDays(closeTime[0] - week);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                }
                else if (week < openTime[0])
                {

                    // Before the opening weekday, the answer is this week's closing day.
                    dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)closeTime[1], 0, 0, dateTimeKind);
                    dt1 = dt1.AddDays(closeTime[0] - week);
                    time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (week > closeTime[0])
                {

                    // After the closing weekday, the answer wraps to next week's closing day.
                    dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)closeTime[1], 0, 0, dateTimeKind);
                    dt1 = dt1.AddDays(7-week + closeTime[0]);
                    time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            else if (loop == 3)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                int day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                int openDay = openTime[0] > day ? day : (int)openTime[0];
                int closeDay = closeTime[0] > day ? day : (int)closeTime[0];
                if (openDay <= dt1.Day && dt1.Day <= closeDay)
                {
                    // Before the opening hour on the opening day, the answer is this month's
                    // closing day and hour.
                    if (openDay == dt1.Day && openTime[1] > dt1.Hour)
                    {
                        dt1 = new DateTime(dt1.Year, dt1.Month, closeDay, (int)closeTime[1], 0, 0, dateTimeKind);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                    else if (closeDay == dt1.Day && closeTime[1] < dt1.Hour)
                    {
                        // Built on today's date so AddMonths is valid, then rebuilt on next
                        // month's closing day, clamped to that month's length.
                        dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)closeTime[1], 0, 0, dateTimeKind);
                        dt1 = dt1.AddMonths(1);
                        day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                        closeDay = closeTime[0] > day ? day : (int)closeTime[0];
                        dt1 = new DateTime(dt1.Year, dt1.Month, closeDay, (int)closeTime[1], 0, 0, dateTimeKind);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                    else
                    {
                        // Inside the window, the answer is this month's clamped closing day.
                        dt1 = new DateTime(dt1.Year, dt1.Month, closeDay, (int)closeTime[1], 0, 0, dateTimeKind);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                }
                else if (dt1.Day < openDay)
                {
                    // Before the opening day, the answer is this month's closing day.
                    dt1 = new DateTime(dt1.Year, dt1.Month, closeDay, (int)closeTime[1], 0, 0, dateTimeKind);
                    time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (dt1.Day > closeDay)
                {
                    // After the closing day, the answer is next month's closing day, clamped the
                    // same way.
                    dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, (int)closeTime[1], 0, 0, dateTimeKind);
                    dt1 = dt1.AddMonths(1);
                    day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                    closeDay = closeTime[0] > day ? day : (int)closeTime[0];
                    dt1 = new DateTime(dt1.Year, dt1.Month, closeDay, (int)closeTime[1], 0, 0, dateTimeKind);
                    time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            else if (loop == 4)
            {
                DateTime dt1 = TimeHelper.epoch.AddMilliseconds(decTime);
                if (openTime[0] <= dt1.Month && dt1.Month <= closeTime[0])
                {
                    int day = DateTime.DaysInMonth(dt1.Year, dt1.Month);
                    // These clamped days are used only for comparing against today. The returned
                    // date clamps closeTime[1] again against the closing month of the target year.
                    int chooseDay = openTime[1] > day ? day : (int)openTime[1];
                    int chooseDay2 = closeTime[1] > day ? day : (int)closeTime[1];
                    if (openTime[0] == dt1.Month && (chooseDay > dt1.Day || (chooseDay == dt1.Day && openTime[2] > dt1.Hour)))
                    {
                        // Before the opening moment in the opening month, the answer is this
                        // year's closing moment.
                        day = DateTime.DaysInMonth(dt1.Year, (int)closeTime[0]);
                        int dayTemp = closeTime[1] > day ? day : (int)closeTime[1];
                        dt1 = new DateTime(dt1.Year, (int)closeTime[0], dayTemp, (int)closeTime[2], 0, 0, dateTimeKind);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                    else if (closeTime[0] == dt1.Month && (chooseDay2 < dt1.Day || (chooseDay2 == dt1.Day && closeTime[2] < dt1.Hour)))
                    {
                        // Past the close moment in the closing month, the answer is next year's
                        // closing moment.
                        day = DateTime.DaysInMonth(dt1.Year + 1, (int)closeTime[0]);
                        int dayTemp = closeTime[1] > day ? day : (int)closeTime[1];
                        dt1 = new DateTime(dt1.Year + 1, (int)closeTime[0], dayTemp, (int)closeTime[2], 0, 0, dateTimeKind);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                    else
                    {
                        // Otherwise inside the window, the answer is this year's closing moment.
                        day = DateTime.DaysInMonth(dt1.Year, (int)closeTime[0]);
                        int dayTemp = closeTime[1] > day ? day : (int)closeTime[1];
                        dt1 = new DateTime(dt1.Year, (int)closeTime[0], dayTemp, (int)closeTime[2], 0, 0, dateTimeKind);
                        time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                    }
                }
                else if (openTime[0] > dt1.Month)
                {
                    // Before the opening month, the answer is this year's closing moment.
                    int day = DateTime.DaysInMonth(dt1.Year, (int)closeTime[0]);
                    int dayTemp = closeTime[1] > day ? day : (int)closeTime[1];
                    dt1 = new DateTime(dt1.Year, (int)closeTime[0], dayTemp, (int)closeTime[2], 0, 0, dateTimeKind);
                    time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
                else if (dt1.Month > closeTime[0])
                {
                    // After the closing month, the answer is next year's closing moment.
                    int day = DateTime.DaysInMonth(dt1.Year + 1, (int)closeTime[0]);
                    int dayTemp = closeTime[1] > day ? day : (int)closeTime[1];
                    dt1 = new DateTime(dt1.Year + 1, (int)closeTime[0], dayTemp, (int)closeTime[2], 0, 0, dateTimeKind);
                    time = Convert.ToInt64((dt1 - TimeHelper.epoch).TotalMilliseconds);
                }
            }
            // IsInTime treats the close hour as inclusive, so the window ends at the start of the
            // following hour. A close hour of 20 becomes 21:00. When no loop branch set time, the
            // result is just one hour past 0.
            time = time + TimeHelper.TotalMsecOfHour;
            // A positive endTime earlier than the computed close wins. With type 1, that is the
            // start of the day after the last configured day.
            if(endTime >0 && endTime < time)
            {
                return endTime;
            }
            return time;
        }
    }

}
