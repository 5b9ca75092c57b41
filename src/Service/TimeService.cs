/*
 * Game clock arithmetic over one unsigned total of game seconds, read and written through
 * delegates: day, hour and minute come from dividing that total and taking remainders, and the
 * setters rebuild it from parts. The PassTime methods compute a second count and feed it to
 * PassTimeSecondsImpl. With no getter assigned the total reads as zero, so the day reads as 1 and
 * the hour as 0.
 */
using System;
using Undying.Player;
using Undying.Service;
using Undying.Utility;
using Random = UnityEngine.Random;

namespace Undying.Service
{
    public static class TimeService
    {
        private const uint DayTotalSeconds = 24 * HourSeconds;
        private const uint HourSeconds = 60 * MinutesSeconds;
        private const uint MinutesSeconds = 60;

        public static Action<uint> PassTimeSecondsImpl;
        public static Func<bool> CheckIsPassingTimeImpl;
        public static Action<uint> SetGameTotalSecondsImpl;
        public static Func<uint> GetGameTotalSecondsImpl;
        public static Action<bool> PauseTimeImpl;

        public static int GetCurrentDay()
        {
            // Days are one-based: totals 0 to 86399 give day 1 and 86400 gives day 2.
            return (int)(GetGameTotalSeconds() / DayTotalSeconds) + 1;
        } 

        public static void SetCurrentDay(uint day)
        {
            // Keeps the time within the day and replaces the day; day 3 at 10:00 (36000s) stores
            // 2*86400+36000 = 208800.
            var dayTime = GetGameTotalSeconds() % DayTotalSeconds;

            SetGameTotalSeconds((day -1 ) * DayTotalSeconds + dayTime);
        }

        public static void SetDayTime(uint seconds)
        {
            // Integer division drops to the start of the current day before adding seconds: total
            // 100000 with seconds 3600 becomes 90000, and seconds past 86400 roll into later days.
            SetGameTotalSeconds(GetGameTotalSeconds() / DayTotalSeconds * DayTotalSeconds + seconds);
        }

        public static uint GetGameTotalSeconds()
        {
            if (GetGameTotalSecondsImpl == null)
                return 0;

            return GetGameTotalSecondsImpl();
        }

        public static float GetTimeCountSeconds(uint _startTime)
        {
            // Divides elapsed game seconds since _startTime by 1440/(19.5*scale); at scale 1 the
            // divisor is about 73.85, so 7385 elapsed seconds give about 100.
            var perMinute = 24 * 60 / (19.5f * DifficultyService.GetDayRealTimeScale());
            return (GetGameTotalSeconds() - _startTime) / perMinute;

        }

        public static void SetGameTotalSeconds(uint seconds)
        {
            SetGameTotalSecondsImpl.Invoke(seconds);
        }

        public static void PassTime_Hour(float hour)
        {
            // The cast drops fractions of a second, so 1.5 hours passes 5400 seconds.
            PassTimeSecondsImpl.Invoke((uint)(hour * HourSeconds));
        }

        public static uint GetCurrentHour()
        {
            return GetGameTotalSeconds() % DayTotalSeconds / HourSeconds;
        }

        public static uint GetCurrentMinutes()
        {
            return GetDayTotalSeconds() % HourSeconds / MinutesSeconds;
        }

        public static uint GetDayTotalSeconds()
        {
            return GetGameTotalSeconds() % DayTotalSeconds;
        }

        public static uint GetDayTotalMinutes()
        {
            return GetDayTotalSeconds() / MinutesSeconds;
        }

        public static void PassTime(uint seconds)
        {
            PassTimeSecondsImpl.Invoke(seconds);
        }

        public static void PassTimeTo_Hour_Today(uint hour)
        {
            var todayTotalSeconds = GetDayTotalSeconds();

            var hourTotalSeconds = hour * HourSeconds;

            // Does nothing once the hour has been reached today, so it never crosses into the next
            // day.
            if (todayTotalSeconds >= hourTotalSeconds)
                return;

            PassTime(hourTotalSeconds - todayTotalSeconds);
        }

        public static void PassTimeTo_Hour_Tommorow(uint hour)
        {
            var todayTotalSeconds = GetDayTotalSeconds();

            // Aims at the hour on the next day; from 22:00 (79200s) to hour 8 it passes 115200 -
            // 79200 = 36000 seconds.
            var tommorowHourTotalSeconds = hour * HourSeconds + DayTotalSeconds;

            if (todayTotalSeconds >= tommorowHourTotalSeconds)
                return;

            PassTime(tommorowHourTotalSeconds - todayTotalSeconds);
        }

        public static void PauseTime(bool pause)
        {
            PauseTimeImpl?.Invoke(pause);
        }

        public static bool CheckIsPassingTime()
        {
            return CheckIsPassingTimeImpl.Invoke();
        }

        /// <summary>
        /// Splits a second count into days, hours, minutes and seconds: 90061 gives (1, 1, 1, 1).
        /// Integer division truncates toward zero, so negative input leaves negative parts.
        /// </summary>
        public static (int day, int hour, int minute, int seonds) ConvertTicksToDateTime(int ticks)
        {
            int totalSeconds = 86400; // 1天的总秒数

            // 计算天数
            int days = ticks / totalSeconds;
            int remainingTicks = ticks - days * totalSeconds;

            // 计算小时数
            int hours = remainingTicks / 3600;
            remainingTicks = remainingTicks - hours * 3600;

            // 计算分钟数
            int minutes = remainingTicks / 60;
            remainingTicks =  remainingTicks - minutes * 60;

            return (days, hours, minutes, remainingTicks);
        }
    }
}
