/*
 * Checks what the facades do when no hook is set: the bool queries listed answer false, the other
 * queries give fixed fallbacks, and the commands return without effect. Console output is captured
 * by HookTest, so the single line that unhooked calls write can be pinned.
 */
namespace ServiceLayer.Tests;

public class FallbackTests : HookTest
{
    [Fact]
    public void UnhookedQueriesAnswerTheirFallbacksAndCommandsAreSkipped()
    {
        // A fresh MiniMapService has none of its instance hooks set.
        var map = new MiniMapService();

        // DoesNotContain(true) proves that every listed bool query answers false.
        Assert.DoesNotContain(true, new[]
        {
            CheckFesDlcInstalled(FestivalDlc.None), CheckFesDlcEnable(FestivalDlc.None), CheckDlcInstalled(1), CheckAchievement("a"), CheckHeadSetEnable("hat"),
            CheckConsoleOpened(), EndingGameSleep(), PlayerSpawned, InBattle, InPerformance, IsAnyRGBBrandExist(), CheckSingletonSceneInitialized(), HasMiniMap()
        });
        // Expected fallbacks pair with the calls below by position; boxed values compare by type
        // as well, so 0u matches only a uint result and 0 only an int.
        Assert.Equal(new object[]
        {
            0, DifficultyType.Hard, 1f, default(WorldSetting), ("", "", ""), (false, 0), 0f, 1f, EndGameType.None,
            GameState.LevelPrepare, GameModeType.None, InputDeviceModel.PC, null, QTEState.None, 0u, Vector3.zero, null, 1f, 1f
        }, new object[]
        {
            GetCurrentBrokenCount(), GetCurrentDifficulty(), GetResourceRegrowthSpeedScale(), GetPresetWorldSetting(DifficultyType.Easy),
            GetLoginUserData(), GetRecordInt("a"), GetDayNightProgress(), GetZoomOutMulti_Sneak(), GetEndGameType(), CurrentGameState,
            CurrentGameMode, CurrentInputDevice, GetButtonSpriteByName("A"), CheckQteState(), GetGameTotalSeconds(),
            map.GetMinimapOriginPos(), map.GetMarkerRoot(), map.GetWorldDistanceToPixel(), map.GetMapScale()
        });
        // Across all the calls above, exactly one line reaches the console.
        Assert.Equal("QteService Not Regist", Output.ToString().Trim());
        // Unlike the other queries, this one has no fallback and throws when its hook is unset.
        Assert.Throws<NullReferenceException>(() => GetFixedDefenseCount());
        // The commands below only need to return without throwing; with no hooks set, Register and
        // Unregister accept null.
        RandomBreakOneDefense();
        ChangeFesDlcEnableSave(FestivalDlc.None, true);
        StorePage("store");
        map.SetMapTexture(new Sprite());
        map.Register(null);
        map.Unregister(null);
        SwitchToFullMapMode();
        SwitchToMainPlayerMode();
    }
}
