// One of the game's modules joining the service layer: it keeps the clock and the blackboard in
// its own fields, fills the facades' hooks with them, then calls through the facades.
using System;
using System.Collections.Generic;
using Undying;
using Undying.Service;

uint totalSeconds = 0;
TimeService.GetGameTotalSecondsImpl = () => totalSeconds;
TimeService.PassTimeSecondsImpl = seconds => totalSeconds += seconds;
DifficultyService.GetGameDayRealTimeScaleImpl = () => 1f;

var start = TimeService.GetGameTotalSeconds();
TimeService.PassTimeTo_Hour_Today(6);
TimeService.PassTime_Hour(1.5f);
Console.WriteLine($"Day {TimeService.GetCurrentDay()}, {TimeService.GetCurrentHour():00}:{TimeService.GetCurrentMinutes():00}");
Console.WriteLine($"Real seconds passed: {TimeService.GetTimeCountSeconds(start):0.0}");

var ints = new Dictionary<string, int>();
BlackboardService.HasIntImpl = ints.ContainsKey;
BlackboardService.GetIntImpl = key => ints[key];
BlackboardService.SetIntImpl = (key, value) => ints[key] = value;
HalloweenService.PickedHalloweenItemCount += 2;
HalloweenService.PickedHalloweenItemCount += 1;
Console.WriteLine($"Picked Halloween items: {HalloweenService.PickedHalloweenItemCount}");

LogService.Log("No log hook is set, so this line goes to the console.", LogLabelType.Common);
