/*
 * Checks, module by module, that the root facades hand each call to its hook and return whatever
 * it returns. The hooks mostly record into Calls or read it back, so a later query sees what an
 * earlier command did. Some results are derived, such as a total or a scaled value, which pins
 * down which hook a facade reads.
 */
namespace ServiceLayer.Tests;

public class RootServiceTests : HookTest
{
    [Fact]
    public void HomeDefensesComeFromTheHomeModule()
    {
        // The broken count is shared by three hooks: one RandomBreakOneDefense makes it 1, so the
        // total is 4 + 1 = 5.
        var broken = 0;
        GetCurrentBrokenCountImpl = () => broken;
        RandomBreakOneDefenseImpl = () => broken++;
        GetFixedDefenseCountImpl = () => 4;
        GetTotalDefenseCountImpl = () => 4 + broken;

        RandomBreakOneDefense();

        Assert.Equal(new[] { 1, 4, 5 }, new[] { GetCurrentBrokenCount(), GetFixedDefenseCount(), GetTotalDefenseCount() });
    }

    [Fact]
    public void DlcChecksAndEnableStateGoThroughTheirHooks()
    {
        CheckFesDlcInstalledImpl = dlc => dlc == FestivalDlc.None;
        CheckFesDlcEnableImpl = dlc => dlc == FestivalDlc.None;
        ChangeFesDlcEnableSaveImpl = (dlc, enable) => Calls.Add($"{dlc} {enable}");
        // The id is passed through unchanged, so 7 answers true and 8 answers false.
        CheckDlcInstalledImpl = id => id == 7;

        ChangeFesDlcEnableSave(FestivalDlc.None, true);

        Assert.Equal(new[] { "None True" }, Calls);
        Assert.True(CheckFesDlcInstalled(FestivalDlc.None) && CheckFesDlcEnable(FestivalDlc.None) && CheckDlcInstalled(7));
        Assert.False(CheckDlcInstalled(8));
    }

    [Fact]
    public void DifficultySettingsComeFromTheDifficultyModule()
    {
        var item = new SettingItem();
        GetCurrentDifficultyImpl = () => DifficultyType.Easy;
        GetDamageTakenRateImpl = () => 0.5f;
        // Read by GetDayRealTimeScale, whose name differs from the hook's.
        GetGameDayRealTimeScaleImpl = () => 2f;
        GetCraftTimeScaleImpl = () => 3f;
        GetSymptomDurationScaleImpl = () => 4f;
        GetSymptomLevelRangeImpl = () => new Vector2Int(1, 3);
        GetToughValueScaleImpl = () => 5f;
        GetZombieGenerateSpeedScaleImpl = () => 6f;
        GetResourceRegrowthSpeedScaleImpl = () => 7f;
        GetStackCountScaleImpl = () => 8f;
        // The overload that takes a type reaches this hook; the expected 40 means that
        // ExtremelyDifficult converts to 4.
        GetStackCountScaleByDifficultyTypeImpl = type => 10f * (int)type;
        GetCodyStartSkillCountImpl = () => 9f;
        GetSettingItemImpl = type => type == SettingType.None ? item : null;
        GetSettingOfCurrentWorldImpl = () => { Calls.Add("current"); return default; };
        // Calls shows that both setting queries reached their hooks in call order, the preset one
        // recording the type's name.
        GetPresetWorldSettingImpl = type => { Calls.Add(type.ToString()); return default; };

        Assert.Equal(DifficultyType.Easy, GetCurrentDifficulty());
        Assert.Equal(new[] { 0.5f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 40f, 9f }, new[]
        {
            GetDamageTakenRate(), GetDayRealTimeScale(), GetCraftTimeScale(), GetSymptomDurationScale(), GetToughValueScale(),
            GetZombieGenerateSpeedScale(), GetResourceRegrowthSpeedScale(), GetStackCountScale(),
            GetStackCountScale(DifficultyType.ExtremelyDifficult), GetCodyStartSkillCount()
        });
        Assert.Equal(new Vector2Int(1, 3), GetSymptomLevelRange());
        Assert.Same(item, GetSettingItem(SettingType.None));
        GetSettingOfCurrentWorld();
        GetPresetWorldSetting(DifficultyType.Normal);
        Assert.Equal(new[] { "current", "Normal" }, Calls);
    }

    [Fact]
    public void DisassemblyFiltersItemsAndFindsRecipes()
    {
        var kept = new ItemReference();
        var recipe = new Handed();
        // Keeps only the instance that is the same reference as kept.
        FilterDisassembleImpl = items => items.Where(i => i == kept).ToArray();
        GetRecipeImpl = id => id == "axe" ? recipe : null;

        Assert.Equal(new[] { kept }, FilterDisassembleItem(new[] { new ItemReference(), kept }));
        Assert.Same(recipe, GetRecipe("axe"));
        // A constant of the facade, not a hook.
        Assert.Equal("craft_platform_disassemble", DisassemblePlatformIdPrefix);
    }

    [Fact]
    public void ElectricityIsReadFromItsHooks()
    {
        GetRemainPowerImpl = () => 42f;
        GetInfinitePowerImpl = () => true;

        Assert.Equal(42f, RemainPower);
        Assert.True(InfinitePower);
    }

    [Fact]
    public void AnAssetHandleIsHandedOnForAutoRelease()
    {
        RegisterAutoReleaseHandleImpl = handle => Calls.Add("handle");

        RegisterAutoReleaseHandle(new AsyncOperationHandle());

        Assert.Single(Calls);
    }

    [Fact]
    public void PlatformOpensStorePagesAndGivesTheLoginUser()
    {
        // A method group, so the store id is recorded as it is.
        StorePageImpl = Calls.Add;
        GetLoginUserDataImpl = () => ("id", "name", "token");

        StorePage("store-1");

        Assert.Equal(new[] { "store-1" }, Calls);
        Assert.Equal(("id", "name", "token"), GetLoginUserData());
    }

    [Fact]
    public void PublicSaveReachesTheSaveModule()
    {
        var record = new EndlessModeRecord();
        LoadImpl = () => Calls.Add("load");
        // By the time the save hook runs, the console holds a single line, which the expected text
        // pins down.
        SaveImpl = () => Calls.Add("save after " + Output.ToString().Trim());
        // Returns the id's length, so "ach1" gives 4.
        AddAchievementRecordImpl = id => id.Length;
        SetHeadSetIdImpl = Calls.Add;
        // Answers the last recorded call, which is "pumpkin" because SetHeadSetId runs last.
        GetHeadSetIdImpl = () => Calls.Last();
        UnlockEndlessModeImpl = () => Calls.Add("unlock");
        CheckEndlessModeUnlockedImpl = () => Calls.Contains("unlock");
        // Records whether the same record instance arrived.
        AddEndlessModeRecordImpl = added => Calls.Add("add " + (added == record));
        GetAllEndlessModeRecordsImpl = () => new[] { record };
        DeleteEndlessModeRecordImpl = index => Calls.Add("delete " + index);
        ReplaceEndlessModeRecordImpl = (replacement, index) => Calls.Add($"replace {replacement == record} {index}");
        CheckHiddenFoodIsRecordedImpl = Calls.Contains;
        RecordHiddenFoodImpl = Calls.Add;

        Load();
        Save();
        UnlockEndlessMode();
        AddEndlessModeRecord(record);
        DeleteEndlessModeRecord(0);
        ReplaceEndlessModeRecord(record, 1);
        RecordHiddenFood("cake");
        SetHeadSetId("pumpkin");

        Assert.Equal(new[] { "load", "save after PublicSave存档", "unlock", "add True", "delete 0", "replace True 1", "cake", "pumpkin" }, Calls);
        Assert.Equal("pumpkin", GetHeadSetId());
        Assert.True(CheckHiddenFoodIsRecorded("cake") && CheckEndlessModeUnlocked());
        Assert.Equal(4, AddAchievementRecord("ach1"));
        // GetAllEndlessModeRecord, without the s, reaches GetAllEndlessModeRecordsImpl.
        Assert.Equal(new[] { record }, GetAllEndlessModeRecord());
    }

    [Fact]
    public void SingletonSceneIsCheckedAndUnloaded()
    {
        // True only while Calls is empty, so unloading flips it.
        CheckSingletonSceneInitializedImpl = () => Calls.Count == 0;
        UnloadSingletonSceneImpl = () => Calls.Add("unload");

        Assert.True(CheckSingletonSceneInitialized());
        UnloadSingletonScene();
        Assert.False(CheckSingletonSceneInitialized());
    }

    [Fact]
    public void SleepReachesTheSleepModule()
    {
        var info = new SleepAttributeInfo();
        SetSleepImpl = (minutes, level) => Calls.Add($"sleep {minutes} {level}");
        // IsFromSleep follows Calls: it is true once SetSleep records, and false after
        // ClearSleepInfo empties the list.
        GetIsFromSleepImpl = () => Calls.Count > 0;
        ClearSleepInfoImpl = Calls.Clear;
        // Only 480 minutes predicts info; any other length gives null.
        PredictAttributeChangeInfoImpl = minutes => minutes == 480 ? info : null;

        SetSleep(90, "bed");
        Assert.Equal(new[] { "sleep 90 bed" }, Calls);
        Assert.True(IsFromSleep);
        ClearSleepInfo();
        Assert.False(IsFromSleep);
        Assert.Same(info, PredictAttributeChangeInfo(480));
    }
}
