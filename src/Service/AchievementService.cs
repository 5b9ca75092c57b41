/*
 * Connects achievement triggers, record tracking and platform-side achievement calls to delegates
 * set elsewhere. Every method tolerates an unset delegate: actions do nothing, CheckAchievement
 * returns false and GetRecordInt returns (false, 0). Gameplay code can therefore report
 * achievements whether or not a platform backend is assigned.
 */
using System;

namespace Undying.Service
{
    public static class AchievementService
    {
        public static Action<string> TriggerAchievementImpl;

        public static void TriggerAchievement(string id)
        {
            TriggerAchievementImpl?.Invoke(id);
        }


        public static Action<string> AchievementSuccess_ToPlatformImpl;

        /// <summary>
        /// This slot is separate from TriggerAchievementImpl, and calling one does not invoke the
        /// other here.
        /// </summary>
        public static void AchievementSuccess_ToPlatform(string id)
        {
            AchievementSuccess_ToPlatformImpl?.Invoke(id);
        }

        public static Func<string, bool> CheckAchievementImpl;

        public static bool CheckAchievement(string id)
        {
            if(CheckAchievementImpl==null)
            {
                return false;
            }
            return CheckAchievementImpl.Invoke(id);
        }

        /// <summary>
        /// 更新成就已解锁部分的记录
        /// </summary>
        public static Action<string,int> UpdateRecordImpl;

        public static void UpdateRecord(string id, int count)
        {
            UpdateRecordImpl?.Invoke(id, count);
        }

        /// <summary>
        /// 通过成就ID获得，成就是否完成，已解锁的数量
        /// </summary>
        public static Func<string, (bool,int)> GetRecordIntImpl;

        public static (bool, int) GetRecordInt(string id)
        {
            if (GetRecordIntImpl!=null)
            {
                return GetRecordIntImpl(id);
            }
            // (false, 0) reads as not completed, with nothing unlocked.
            return (false,0);
        }

        public static Action Platform_Achievement_DataClearImpl;
        /// <summary>
        /// DataClear and AllClear are separate slots, and what each one clears is decided by its
        /// implementation.
        /// </summary>
        public static void Platform_Achievement_DataClear()
        {
            Platform_Achievement_DataClearImpl?.Invoke();
        }

        public static Action Platform_Achievement_AllClearImpl;
        public static void Platform_Achievement_AllClear()
        {
            Platform_Achievement_AllClearImpl?.Invoke();
        }
    }
}
