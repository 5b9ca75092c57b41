/*
 * Serves difficulty-dependent scales and world settings through static Func slots that an
 * implementation assigns. Only three getters have fallbacks: current difficulty defaults to Hard,
 * resource regrowth scale to 1, and the preset world setting to default(WorldSetting). Every other
 * getter invokes its delegate directly and throws NullReferenceException if it is called before
 * assignment. SetDifficultyImpl has no wrapper here, so setting difficulty means invoking that
 * field itself.
 */
using System;
using Ludiq;
using Undying.World;
using UnityEngine;

namespace Undying {
    public static class DifficultyService {
        public static Func<DifficultyType> GetCurrentDifficultyImpl;

        public static DifficultyType GetCurrentDifficulty() {
            if (GetCurrentDifficultyImpl == null) {
                return DifficultyType.Hard;
            }

            return GetCurrentDifficultyImpl.Invoke();
        }

        public static Action<DifficultyType> SetDifficultyImpl;

        public static Func<float> GetDamageTakenRateImpl;

        public static float GetDamageTakenRate() {
            return GetDamageTakenRateImpl.Invoke();
        }
        
        // 游戏内时间和实际时间的换算率
        public static Func<float> GetGameDayRealTimeScaleImpl;

        public static float GetDayRealTimeScale() {
            return GetGameDayRealTimeScaleImpl.Invoke();
        }


        public static Func<float> GetCraftTimeScaleImpl;

        public static float GetCraftTimeScale() {
            return GetCraftTimeScaleImpl.Invoke();
        }

        public static Func<float> GetSymptomDurationScaleImpl;

        public static float GetSymptomDurationScale() {
            return GetSymptomDurationScaleImpl.Invoke();
        }

        public static Func<Vector2Int> GetSymptomLevelRangeImpl;

        public static Vector2Int GetSymptomLevelRange() {
            return GetSymptomLevelRangeImpl.Invoke();
        }

        public static Func<float> GetToughValueScaleImpl;

        public static float GetToughValueScale() {
            return GetToughValueScaleImpl.Invoke();
        }

        public static Func<float> GetZombieGenerateSpeedScaleImpl;

        public static float GetZombieGenerateSpeedScale() {
            return GetZombieGenerateSpeedScaleImpl.Invoke();
        }

        public static Func<float> GetResourceRegrowthSpeedScaleImpl;

        public static float GetResourceRegrowthSpeedScale() {
            if (GetResourceRegrowthSpeedScaleImpl == null) {
                // A multiplier of 1 leaves regrowth speed unchanged when no provider exists.
                return 1;
            }

            return GetResourceRegrowthSpeedScaleImpl.Invoke();
        }


        public static Func<float> GetStackCountScaleImpl;

        public static float GetStackCountScale() {
            return GetStackCountScaleImpl.Invoke();
        }

        /// <summary>
        /// This slot is separate from GetStackCountScaleImpl and maps an explicit difficulty, so a
        /// caller can ask for the scale of a difficulty other than the current one.
        /// </summary>
        public static Func<DifficultyType, float> GetStackCountScaleByDifficultyTypeImpl;

        /// <summary>
        /// The overload is picked by its argument: GetStackCountScale() uses the current-difficulty
        /// provider and this one uses the per-difficulty provider, and each needs its own delegate
        /// assigned.
        /// </summary>
        public static float GetStackCountScale(DifficultyType difficultyType) {
            return GetStackCountScaleByDifficultyTypeImpl.Invoke(difficultyType);
        }

        public static Func<float> GetCodyStartSkillCountImpl;

        /// <summary>
        /// Returns a float even though the name speaks of a count, so callers that need an integer
        /// must convert it.
        /// </summary>
        public static float GetCodyStartSkillCount() => GetCodyStartSkillCountImpl.Invoke();

        public static Func<SettingType, SettingItem> GetSettingItemImpl;

        public static SettingItem GetSettingItem(SettingType type) {
            return GetSettingItemImpl.Invoke(type);
        }

        public static Func<WorldSetting> GetSettingOfCurrentWorldImpl;

        public static WorldSetting GetSettingOfCurrentWorld() => GetSettingOfCurrentWorldImpl.Invoke();

        public static Func<DifficultyType, WorldSetting> GetPresetWorldSettingImpl;
        public static WorldSetting GetPresetWorldSetting(DifficultyType difficultyType)
        {
	        if (GetPresetWorldSettingImpl == null) {
		        // default(WorldSetting) is null for a reference type or all-zero fields for a
		        // value type, and callers must handle whichever applies.
		        return default;
	        }
            return GetPresetWorldSettingImpl.Invoke(difficultyType);
        }
    }
}
