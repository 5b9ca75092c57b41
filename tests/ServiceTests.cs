/*
 * Checks that the static service wrappers inherited from HookTest pass their arguments to the
 * matching Impl hook and return that hook's result, one game area per test. Each test first
 * assigns the hooks, mostly to lambdas that append a tagged string to the shared Calls list. It
 * then calls the wrappers and compares Calls, in order, with the expected strings. Some tests also
 * cover logic the wrappers hold themselves: default arguments, log fallbacks to Output and Errors,
 * tutorial step bookkeeping, the Halloween reward threshold and RGB brand state kept in
 * PlayerPrefs.
 */
namespace ServiceLayer.Tests;

public class ServiceTests : HookTest
{
    [Fact]
    public void AchievementsReachThePlatform()
    {
        // Each hook records its own tagged string, so the single Calls comparison checks both that
        // every wrapper reached its own hook and that the calls came in order.
        TriggerAchievementImpl = id => Calls.Add("trigger " + id);
        AchievementSuccess_ToPlatformImpl = id => Calls.Add("platform " + id);
        CheckAchievementImpl = id => id == "a1";
        UpdateRecordImpl = (id, count) => Calls.Add($"update {id} {count}");
        // This stub uses the id's length as the count, so GetRecordInt("abcd") must return the
        // hook's tuple unchanged, (true, 4).
        GetRecordIntImpl = id => (true, id.Length);
        Platform_Achievement_DataClearImpl = () => Calls.Add("data clear");
        Platform_Achievement_AllClearImpl = () => Calls.Add("all clear");

        TriggerAchievement("a1");
        AchievementSuccess_ToPlatform("a1");
        UpdateRecord("a2", 3);
        Platform_Achievement_DataClear();
        Platform_Achievement_AllClear();

        Assert.Equal(new[] { "trigger a1", "platform a1", "update a2 3", "data clear", "all clear" }, Calls);
        Assert.True(CheckAchievement("a1"));
        Assert.Equal((true, 4), GetRecordInt("abcd"));
    }

    [Fact]
    public void LightingObjectsAreRegisteredAndReadBack()
    {
        GameObject first = new GameObject("first"), latest = new GameObject("latest");
        GetDayNightProgressImpl = () => 0.25f;
        // The ?? yields null only if both lookups are null, so this asserts that nothing has been
        // registered yet.
        Assert.Null(GetLightManager() ?? GetLightingScriptObjGameObject());

        RegisterLightManager(first);
        // A second registration replaces the first, so GetLightManager returns latest; the light
        // script object was registered once and stays first.
        RegisterLightManager(latest);
        RegisterLightScriptGameObject(first);

        Assert.Equal(0.25f, GetDayNightProgress());
        Assert.Same(latest, GetLightManager());
        Assert.Same(first, GetLightingScriptObjGameObject());
    }

    [Fact]
    public void CameraZoomsShakesAndFindsThe3DUICameraUnderTheMainCamera()
    {
        GetZoomOutMulti_SneakImpl = () => 1.5f;
        CameraShake_CritImpl = () => Calls.Add("shake");
        // The main object has the MainCamera tag and its own Camera, and the UI camera is parented
        // under it by name.
        var main = new GameObject("Main Camera") { tag = "MainCamera" };
        main.AddComponent<Camera>();
        var ui = new GameObject("3DUICamera");
        ui.transform.SetParent(main.transform);

        CameraShake_Crit();

        Assert.Equal(1.5f, GetZoomOutMulti_Sneak());
        // Only the shake hook writes to Calls; reading the sneak zoom multiplier adds nothing.
        Assert.Single(Calls);
        // The UI camera's Camera component is added only inside this assertion, so Get3DUICamera
        // must find it at call time and return that same instance.
        Assert.Same(ui.AddComponent<Camera>(), Get3DUICamera());
    }

    [Fact]
    public void CodyAffectionEventsReachTheAffectionModule()
    {
        CallAffectionEventImpl = (name, ignoreQuest) => Calls.Add($"{name} {ignoreQuest}");
        ChangeCodyAffectionImpl = (delta, type) => Calls.Add($"{delta} {type}");
        GetAffectionEventOptionReduceCountImpl = () => 2;
        CallKillBadNpcEventImpl = npc => Calls.Add("kill " + npc);

        // The one-argument call reaches the hook with ignoreQuest false, as the first entry "None
        // False" shows.
        CallCodyAffectionEvent(CodyAffectionEventName.None);
        CallCodyAffectionEvent(CodyAffectionEventName.None, true);
        ChangeCodyAffection(-1.5f, CodyChangeAffectionInformType.None);
        CallKillBadNpcEvent("thief");

        Assert.Equal(new[] { "None False", "None True", "-1.5 None", "kill thief" }, Calls);
        Assert.Equal(2, GetAffectionEventOptionReduceCount());
    }

    [Fact]
    public void DamageIsPassedToTheDamageModuleInOrder()
    {
        Handed target = new Handed(), attacker = new Handed();
        var buffs = new[] { new Handed() };
        var hit = new GameObject("zombie");
        object[] caused = null;
        // The hook maps only hit to target and anything else to null, so GetAttackTarget must hand
        // back the hook's answer for the object it was given.
        GetAttackTargetImpl = obj => obj == hit ? target : null;
        // Both damage hooks overwrite the same caused array, so each assertion sees only the
        // latest call; the eight CauseDamage values must arrive in the declared order.
        CauseDamageImpl = (t, a, d, p, w, s, f, b) => caused = new object[] { t, a, d, p, w, s, f, b };
        CommonOnDamageImpl = damage => caused = new object[] { damage };

        CauseDamage(target, attacker, 10f, new Vector3(1, 2, 3), true, 0.5f, 2f, buffs);

        Assert.Equal(new object[] { target, attacker, 10f, new Vector3(1, 2, 3), true, 0.5f, 2f, buffs }, caused);
        Assert.Same(target, GetAttackTarget(hit));
        CommonOnDamage(attacker);
        Assert.Equal(new object[] { attacker }, caused);
    }

    /// <summary>
    /// Implements the four AddCommand overloads by appending command, description and delegate to
    /// one Added list, so a single comparison shows which arguments reached the handler and in what
    /// order.
    /// </summary>
    private class CommandConsole : ICommandAddHandler
    {
        public readonly List<object> Added = new List<object>();
        public void AddCommand(string command, string description, Action method) => Add(command, description, method);
        public void AddCommand<T>(string command, string description, Action<T> method) => Add(command, description, method);
        public void AddCommand<T1, T2>(string command, string description, Action<T1, T2> method) => Add(command, description, method);
        public void AddCommand<T1, T2, T3>(string command, string description, Action<T1, T2, T3> method) => Add(command, description, method);
        private void Add(params object[] command) => Added.AddRange(command);
    }

    [Fact]
    public void DebugCommandsReachTheConsoleHandler()
    {
        var console = new CommandConsole();
        // Assigning CommandAddHandler is how the AddCommand wrappers below reach console.
        CommandAddHandler = console;
        CheckConsoleOpenedImpl = () => true;
        Action none = () => { };
        Action<int> one = a => { };
        Action<int, string> two = (a, b) => { };
        Action<int, string, bool> three = (a, b, c) => { };

        // Each call picks the wrapper overload that matches the delegate's arity, from none to
        // three parameters, and the handler must receive a delegate equal to the one passed.
        AddCommand("none", "0", none);
        AddCommand("one", "1", one);
        AddCommand("two", "2", two);
        AddCommand("three", "3", three);

        Assert.Equal(new object[] { "none", "0", none, "one", "1", one, "two", "2", two, "three", "3", three }, console.Added);
        Assert.True(CheckConsoleOpened());
    }

    [Fact]
    public void SoundInstancesAreRegisteredAndUnregistered()
    {
        // The + and - prefixes tell registering from unregistering, and the distinct values 1 and
        // 2 show each wrapper passes its own argument.
        RegistSoundInstanceImpl = instance => Calls.Add("+" + instance);
        UnRegistSoundInstanceImpl = instance => Calls.Add("-" + instance);

        RegistSoundInstance(1);
        UnRegistSoundInstance(2);

        Assert.Equal(new[] { "+1", "-2" }, Calls);
    }

    [Fact]
    public void AnalyticsSendsDesignEventsAndTutorialStepsUntilTheOpeningStartsAgain()
    {
        // The method group records the raw content; the parameter variant records content=value.
        SendDesignEventImpl = Calls.Add;
        SendDesignEventParaImpl = (content, value) => Calls.Add($"{content}={value}");

        SendDesignEvent(e_MapUnlock);
        SendDesignEvent(e_Progress, 0.5f);
        // The expected strings show the tutorial step is sent through the plain design event hook
        // with TutorialsAlpha5: put in front of its name.
        SendTutorialEvent(e_Town_Start);

        Assert.Equal(new[] { "MapUnlock", "Progress=0.5", "TutorialsAlpha5:Town_Start" }, Calls);
        // Sent tutorial steps are remembered by name, and HasTutorialEventSent reads that record.
        Assert.True(HasTutorialEventSent("Town_Start"));
        // With the design event hook cleared, sending a tutorial step must not throw and still
        // counts as sent.
        SendDesignEventImpl = null;
        // Sending Opening_Start clears the earlier steps before recording itself, so Town_Start
        // reads false afterwards.
        SendTutorialEvent(e_Opening_Start);
        Assert.False(HasTutorialEventSent("Town_Start"));
        Assert.True(HasTutorialEventSent("Opening_Start"));
    }

    [Fact]
    public void GameOverRequestsReachTheGameOverModule()
    {
        // Only the member type and detail of GameOverInfo are recorded; the Bolt variant passes
        // its four values separately, in order.
        RequestGameOverImpl = info => Calls.Add($"{info.memberType} {info.detail}");
        RequestGameOverForBoltImpl = (member, reason, second, detail) => Calls.Add($"{member} {reason} {second} {detail}");
        BackToMainMenuImpl = () => Calls.Add("menu");
        RetryImpl = () => Calls.Add("retry");
        EndingGameSleepImpl = () => true;
        GetEndGameTypeImpl = () => EndGameType.None;
        TriggerEndGameImpl = type => Calls.Add(type.ToString());

        RequestGameOver(new GameOverInfo { memberType = MemberType.Cody, detail = "bitten" });
        RequestGameOverForBolt(MemberType.Anling, GameOverReason.None, GameOverReason.None, "starved");
        BackToMainMenu();
        Retry();
        TriggerEndGame(EndGameType.None);

        Assert.Equal(new[] { "Cody bitten", "Anling None None starved", "menu", "retry", "None" }, Calls);
        Assert.True(EndingGameSleep());
        Assert.Equal(EndGameType.None, GetEndGameType());
    }

    [Fact]
    public void GameStateComesFromTheStateModule()
    {
        var state = GameState.LevelStart;
        GetPlayerSpawnedImpl = () => true;
        CheckInBattleImpl = () => true;
        // Both hooks share state, so ChangeGameState followed by CurrentGameState shows a round
        // trip through the hooks.
        ChangeGameStateImpl = target => state = target;
        GetCurrentGameStateImpl = () => state;
        GetCurrentGameModeImpl = () => GameModeType.None;
        CheckGameModeSpecifiedSystemLoadedImpl = () => true;

        ChangeGameState(GameState.LevelNormal);

        Assert.True(PlayerSpawned && InBattle && CheckGameModeSpecifiedSystemLoaded());
        // PlayerSpawned_Box gives the same flag as an object, so this compares a boxed bool.
        Assert.Equal(true, PlayerSpawned_Box);
        Assert.Equal(GameState.LevelNormal, CurrentGameState);
        Assert.Equal(GameModeType.None, CurrentGameMode);
        // With the state at LevelNormal, asking for LevelNormal passes and LevelExit fails, so
        // LevelExit is treated as coming after LevelNormal.
        Assert.True(IsGameStateOrAfter(GameState.LevelNormal));
        Assert.False(IsGameStateOrAfter(GameState.LevelExit));
    }

    [Fact]
    public void HalloweenRewardNeedsACompleteRecordOfAtLeastFive()
    {
        // Installs a record hook that answers only the Halloween item key with the given tuple and
        // any other key with (true, 99), then asks RewardGeted, so only that record decides the
        // result.
        bool RewardFor((bool, int) record)
        {
            GetRecordIntImpl = id => id == "Data_PickedHalloweenItemCount" ? record : (true, 99);
            return RewardGeted();
        }

        // (false, 9) fails because the record is incomplete despite its count, (true, 4) is one
        // short, and (true, 5) is the first value that passes.
        Assert.Equal(new[] { false, false, true }, new[] { RewardFor((false, 9)), RewardFor((true, 4)), RewardFor((true, 5)) });
    }

    [Fact]
    public void LoadingScreensAreEnteredWithNoDelayByDefault()
    {
        EnterLoadingLocationTravelImpl = (from, to, delay) => Calls.Add($"{from}>{to} {delay}");
        EnterLoadingSwitchLevelImpl = (level, delay) => Calls.Add($"{level} {delay}");

        // Leaving out the delay sends 0 to the hook, as "home>town 0" shows; the explicit 2f
        // formats as 2.
        EnterLoadingLocationTravel("home", "town");
        EnterLoadingSwitchLevel("city", 2f);

        Assert.Equal(new[] { "home>town 0", "city 2" }, Calls);
    }

    [Fact]
    public void LogsReachTheLoggerWithTheirLabelsAsNamesOrTheConsoleWithErrorsAsErrors()
    {
        // Labels are joined with commas, so the test sees their order and sees that enum labels
        // arrive as their names.
        LogImpl = (content, labels) => Calls.Add($"{content} [{string.Join(",", labels)}]");
        LogErrorImpl = (content, labels) => Calls.Add($"error {content} [{string.Join(",", labels)}]");

        Log("a", "x", "y");
        Log("b", LogLabelType.Battle, LogLabelType.Achievement);
        LogError("c", LogLabelType.Symptom);

        Assert.Equal(new[] { "a [x,y]", "b [Battle,Achievement]", "error c [Symptom]" }, Calls);
        // With both hooks cleared, Log writes to Output and LogError to Errors, each with the
        // content only and no labels.
        LogImpl = LogErrorImpl = null;
        Log("plain", LogLabelType.Common);
        LogError("broken", LogLabelType.Common);
        Assert.Equal("plain", Output.ToString().Trim());
        Assert.Equal("broken", Errors.ToString().Trim());
    }

    [Fact]
    public async Task CutscenesAreQueuedPlayedAndSkipped()
    {
        var queue = new List<IPerformance>();
        var performance = new Handed();
        var director = new PlayableDirector { name = "intro" };
        // One list backs all four queue hooks, so the count, the current item and InPerformance
        // all follow the same contents.
        AddPerformanceToQueueImpl = queue.Add;
        GetQueuePerformanceCountImpl = () => queue.Count;
        GetCurrentPerformanceImpl = () => queue.FirstOrDefault();
        SkipCurrentPerformanceImpl = () => queue.RemoveAt(0);
        // The hook's task adds the director's name only after a short delay, so the Calls check
        // after the await passes only if PlayPerformance returns that task rather than finishing
        // early.
        PlayPerformanceImpl = played => new UniTask(Task.Delay(1).ContinueWith(t => Calls.Add(played.name)));

        AddPerformanceToQueue(performance);
        Assert.Equal(1, QueuePerformanceCount);
        Assert.Same(performance, CurrentPerformance);
        // InPerformance is true while the queue holds an item and false once
        // SkipCurrentPerformance empties it.
        Assert.True(InPerformance);
        await PlayPerformance(director);
        Assert.Equal(new[] { "intro" }, Calls);
        SkipCurrentPerformance();
        Assert.False(InPerformance);
    }

    [Fact]
    public void QteCallsReachTheQteModule()
    {
        var target = new Handed();
        // track == target checks that the same object reaches the hook; QTEAcive and QTEInActive
        // map to the show and hide hooks.
        StartQTEBeatImpl = (time, track, value, type) => Calls.Add($"beat {time} {track == target} {value} {type}");
        ShowQTEImpl = () => Calls.Add("show");
        HideQTEImpl = () => Calls.Add("hide");
        CheckQteStateImpl = () => QTEState.None;
        StopQteImpl = () => Calls.Add("stop");
        AddQTECountImpl = count => Calls.Add("add " + count);

        StartQTEBeat(1.5f, target, 3f, QTEType.None);
        QTEAcive();
        QTEInActive();
        StopQte();
        AddQTECount(2);

        Assert.Equal(new[] { "beat 1.5 True 3 None", "show", "hide", "stop", "add 2" }, Calls);
        Assert.Equal(QTEState.None, CheckQteState());
    }

    [Fact]
    public void RgbBrandsAreCheckedSwitchedAndTheirStateKept()
    {
        RGBIsEnableImpl = () => true;
        // Only SteelSeries is reported present, which is enough for IsAnyRGBBrandExist to return
        // true.
        CheckRGBBrandExistImpl = brand => brand == RGBBrandType.RGBBrand_SteelSeries;
        TurnOnOffRGBBrandImpl = (brand, on) => Calls.Add($"{brand} {on}");

        // Switching a brand goes to the hook but stores no state, so GetRGBBrandState still reads
        // false until SetRGBBrandState runs.
        TurnOnOffRGBBrand(RGBBrandType.RGBBrand_AsusAura, true);
        Assert.False(GetRGBBrandState(RGBBrandType.RGBBrand_AsusAura));
        // SetRGBBrandState saves the flag in PlayerPrefs under the brand's enum name as 1 for
        // true, which GetRGBBrandState reads back.
        SetRGBBrandState(RGBBrandType.RGBBrand_AsusAura, true);

        Assert.Equal(new[] { "RGBBrand_AsusAura True" }, Calls);
        Assert.True(RGBIsEnable() && IsAnyRGBBrandExist());
        Assert.False(CheckRGBBrandExist(RGBBrandType.RGBBrand_RazorChroma));
        Assert.Equal(1, PlayerPrefs.GetInt("RGBBrand_AsusAura"));
        Assert.True(GetRGBBrandState(RGBBrandType.RGBBrand_AsusAura));
    }

    [Fact]
    public void StatisticsAreRecordedByKeyAndByEnumName()
    {
        var records = new Dictionary<string, int>();
        var all = new[] { ("kills", "3") };
        // One dictionary backs the statistic hooks, so a value written through one wrapper can be
        // read back through another.
        AddRecordImpl = (key, count) => records[key] = count;
        GetRecordValueImpl = key => records[key];
        AddEndingKeyInfoRecordImpl = (value, days) => records[value] = days;
        GetEndingKeyInfoRecordImpl = () => records;
        GetALlStatisticalDataStringImpl = () => all;
        GetEndingShowKeyInfoDataStringImpl = () => ("ending", records);

        AddRecord("kills", 2);
        // The enum overload records under the enum's name, so StatisticalDataType.None lands at
        // key "None".
        AddRecord(StatisticalDataType.None, 1);
        AddEndingKeyInfoRecord("rescued", 12);

        Assert.Equal(new[] { 2, 1, 1, 12 }, new[] { GetRecordValue("kills"), GetRecordValue(StatisticalDataType.None), records["None"], GetEndingKeyInfoRecord()["rescued"] });
        Assert.Same(all, GetALlStatisticalDataString());
        Assert.Equal(("ending", records), GetEndingShowKeyInfoDataString());
    }

    [Fact]
    public void SkillTrackingIsCheckedOnTheAssetAndUnlockConditionsTracked()
    {
        // CheckIsTrackingSkill is an instance hook on TrackService, answered here from Calls,
        // which TrackSkillUnlockCondition fills through the static hook; so sprint reads as
        // tracked and swim does not.
        var track = new TrackService { CheckIsTrackingSkillImpl = Calls.Contains };
        TrackSkillUnlockConditionImpl = Calls.Add;

        TrackSkillUnlockCondition("sprint");

        Assert.True(track.CheckIsTrackingSkill("sprint"));
        Assert.False(track.CheckIsTrackingSkill("swim"));
    }
}
