/*
 * Halloween state in three parts: a picked-item count stored as an int on BlackboardService and
 * exposed as uint, a style toggle forwarded to delegates that must be assigned before use, and a
 * check of whether the reward threshold has been met.
 */
using System;
using Undying.Service;
using Undying.Utility;

namespace Undying.Service
{
    public static class HalloweenService
    {
        public const string PickedHalloweenItemCountKey = "PickedHalloweenItemCount";
        private const int PickedHalloweenRequireCount = 5;

        public static Func<bool> CheckHalloweenStyleEnableImpl;
        public static Action<bool> SetHalloweenStyleEnableImpl;

        public static uint PickedHalloweenItemCount
        {
            get => (uint)BlackboardService.GetInt(PickedHalloweenItemCountKey);
            set => BlackboardService.SetInt(PickedHalloweenItemCountKey,(int)value);
        }

        public static bool CheckHalloweenStyleEnable()
        {
            return CheckHalloweenStyleEnableImpl.Invoke();
        }

        public static void SetHalloweenStyleEnable(bool value)
        {
            SetHalloweenStyleEnableImpl.Invoke(value);
        }

        public static bool RewardGeted()
        {
            // Reads the achievement record rather than the blackboard count; a false Item1 gives
            // false, otherwise 5 or more gives true, so a record of 4 gives false and 5 gives
            // true.
            var pickedItemCount = AchievementService.GetRecordInt("Data_PickedHalloweenItemCount");

            if (!pickedItemCount.Item1)
                return false;

            return !(pickedItemCount.Item2 < PickedHalloweenRequireCount);
        }
    }    
}
