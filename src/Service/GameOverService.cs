/*
 * Passes game-over requests, return to the main menu, retry and end-game handling to delegates set
 * elsewhere. RequestGameOver, RequestGameOverForBolt, BackToMainMenu and Retry invoke their
 * delegates directly and throw NullReferenceException when unset. EndingGameSleep returns false,
 * GetEndGameType returns EndGameType.None and TriggerEndGame does nothing when there is no
 * implementation.
 */
using System;

namespace Undying.Service
{
    public static class GameOverService
    {
        public static Action<GameOverInfo> RequestGameOverImpl;
        public static Action BackToMainMenuImpl;
        public static Action RetryImpl;
        
        public static Action<MemberType, 
            GameOverReason, GameOverReason, string> RequestGameOverForBoltImpl;
        
        public static Func<bool> EndingGameSleepImpl;
        public static Func<EndGameType> GetEndGameTypeImpl;
        public static Action<EndGameType> TriggerEndGameImpl;

        public static void RequestGameOver(GameOverInfo info) {
            RequestGameOverImpl.Invoke(info);
        }

        /// <summary>
        /// Takes the game-over data as separate arguments (member, main reason, second reason,
        /// detail) rather than a GameOverInfo, and has its own delegate.
        /// </summary>
        public static void RequestGameOverForBolt(MemberType memberType, 
            GameOverReason reason, GameOverReason secondReason, string detail) 
        {
            RequestGameOverForBoltImpl.Invoke(memberType, reason, secondReason, detail);
        }

        public static void BackToMainMenu() {
            BackToMainMenuImpl.Invoke();
        }

        public static void Retry() {
            RetryImpl.Invoke();
        }

        public static bool EndingGameSleep()
        {
	        return EndingGameSleepImpl != null && EndingGameSleepImpl.Invoke();
        }

        public static EndGameType GetEndGameType() {
            if (GetEndGameTypeImpl != null) {
                return GetEndGameTypeImpl.Invoke();
            }
            return EndGameType.None;
        }

        public static void TriggerEndGame(EndGameType type) {
            TriggerEndGameImpl?.Invoke(type);
        }
    }
}
