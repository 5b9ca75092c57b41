/*
 * Answers game-state queries through delegates with fallbacks and passes state changes on.
 * PlayerSpawned and InBattle are false without a provider, CurrentGameState falls back to
 * LevelPrepare and CurrentGameMode to None. CheckGameModeSpecifiedSystemLoaded has no fallback and
 * throws when unset, and IsNewGame is a plain static flag.
 */
using Ludiq;
using System;
using Undying.Constants;
using UnityEngine;

namespace Undying.Service {
    [RenamedFrom("GameStateService")]
    public static class GameStateService {
        public static Func<bool> GetPlayerSpawnedImpl;

        public static bool PlayerSpawned {
            get {
                if (GetPlayerSpawnedImpl == null) {
                    return false;
                }

                return GetPlayerSpawnedImpl();
            }
        }


        /// <summary>
        /// Boxes the value through GameConstants.Wrap for callers that need an object.
        /// </summary>
        public static object PlayerSpawned_Box => GameConstants.Wrap(PlayerSpawned);

        public static Func<bool> CheckInBattleImpl;

        public static bool InBattle {
            get {
                if (CheckInBattleImpl == null) {
                    return false;
                }

                return CheckInBattleImpl();
            }
        }

        public static Action<GameState> ChangeGameStateImpl;

        public static void ChangeGameState(GameState targetGameState) {
            ChangeGameStateImpl?.Invoke(targetGameState);
        }

        public static Func<bool> CheckGameModeSpecifiedSystemLoadedImpl;
        public static bool CheckGameModeSpecifiedSystemLoaded()
        {
            return CheckGameModeSpecifiedSystemLoadedImpl();
        }

        public static Func<GameState> GetCurrentGameStateImpl;
        public static Func<GameModeType> GetCurrentGameModeImpl;

        /// <summary>
        /// ?. yields null when the delegate is unset, and ?? then supplies the fallback.
        /// </summary>
        public static GameState CurrentGameState => GetCurrentGameStateImpl?.Invoke() ?? GameState.LevelPrepare;
        public static GameModeType CurrentGameMode => GetCurrentGameModeImpl?.Invoke() ?? GameModeType.None;
        public static bool IsNewGame { get; set; }
        
        // 是否大于等于指定的游戏状态
        public static bool IsGameStateOrAfter(GameState state) {
            // Relies on the enum's numeric order. With no provider the state is LevelPrepare, so
            // this is true only for states whose value is at most LevelPrepare's.
            return CurrentGameState >= state;
        }
    }
}
