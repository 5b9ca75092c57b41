/*
 * Checks the day and clock arithmetic the time wrappers derive from one count of game seconds,
 * held in total and reached through the hooks set up in the constructor.
 */
namespace ServiceLayer.Tests;

public class TimeServiceTests : HookTest
{
    private const uint Day = 86400, Hour = 3600;
    private uint total;

    public TimeServiceTests()
    {
        GetGameTotalSecondsImpl = () => total;
        SetGameTotalSecondsImpl = seconds => total = seconds;
        PassTimeSecondsImpl = seconds => total += seconds;
    }

    [Fact]
    public void TheClockIsReadSetAndPassedInGameSeconds()
    {
        var paused = new List<bool>();
        PauseTimeImpl = paused.Add;
        CheckIsPassingTimeImpl = () => !paused.Contains(true);
        Assert.Equal(1, GetCurrentDay());
        total = Day - 1;
        Assert.Equal(1, GetCurrentDay());
        // 2 days, 7 h, 30 min and 15 s give day 3 (days count from 1), hour 7, minute 30, 27015
        // seconds and 450 minutes into the day.
        total = 2 * Day + 7 * Hour + 30 * 60 + 15;

        Assert.Equal(3, GetCurrentDay());
        Assert.Equal(new uint[] { 7, 30, 27015, 450 }, new[] { GetCurrentHour(), GetCurrentMinutes(), GetDayTotalSeconds(), GetDayTotalMinutes() });
        // SetCurrentDay(5) keeps the 27015 seconds of time of day over 4 full days; SetDayTime
        // then keeps the day and replaces the time.
        SetCurrentDay(5);
        Assert.Equal(4 * Day + 27015, total);
        SetDayTime(Hour);
        Assert.Equal(4 * Day + Hour, total);
        PassTime(60);
        // 1.5 hours adds 5400 seconds on top of the 60 passed just before.
        PassTime_Hour(1.5f);
        Assert.Equal(4 * Day + 2 * Hour + 30 * 60 + 60, total);
        Assert.True(CheckIsPassingTime());
        PauseTime(true);
        Assert.False(CheckIsPassingTime());
        // 90061 seconds is one day, one hour, one minute and one second, giving (1, 1, 1, 1).
        Assert.Equal((1, 1, 1, 1), ConvertTicksToDateTime(90061));
        GetGameDayRealTimeScaleImpl = () => 2f;
        Assert.Equal(3600 * 19.5f * 2 / 1440, GetTimeCountSeconds(total - 3600), 3);
    }

    [Fact]
    public void PassingToAnHourTodayStopsOnceReachedAndTomorrowGoesOn()
    {
        total = Day + 5 * Hour;
        // From 5:00 on day 2, passing to hour 6 moves one hour forward; a second call at 6:00
        // leaves total unchanged, and hour 3 tomorrow lands on day 3 even though 3 comes before
        // the current hour.
        PassTimeTo_Hour_Today(6);
        Assert.Equal(Day + 6 * Hour, total);
        PassTimeTo_Hour_Today(6);
        Assert.Equal(Day + 6 * Hour, total);
        PassTimeTo_Hour_Tommorow(3);
        Assert.Equal(2 * Day + 3 * Hour, total);
    }
}
