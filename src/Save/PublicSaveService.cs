/*
 * Fronts a save store through static delegates: load and save, achievement records, the headset
 * id, endless-mode unlock and records, and hidden-food records. Every wrapper invokes its delegate
 * without a null check, so each throws NullReferenceException until the matching Impl field is
 * assigned. The meaning of the record indices used by delete and replace is left to the
 * implementation.
 */
using System;
using UnityEngine;

namespace Undying.Save
{
    public static class PublicSaveService
    {
        public static Action LoadImpl;
        public static Action SaveImpl;
                
        public static Func<string, int> AddAchievementRecordImpl;

        public static Action<string> SetHeadSetIdImpl;
        public static Func<string> GetHeadSetIdImpl;

        public static Action UnlockEndlessModeImpl;
        public static Func<bool> CheckEndlessModeUnlockedImpl;
        
        public static Action<EndlessModeRecord> AddEndlessModeRecordImpl;
        public static Func<EndlessModeRecord[]> GetAllEndlessModeRecordsImpl;
        
        public static Func<string, bool> CheckHiddenFoodIsRecordedImpl;
        public static Action<string> RecordHiddenFoodImpl;
        public static Action<int> DeleteEndlessModeRecordImpl;
        public static Action<EndlessModeRecord, int> ReplaceEndlessModeRecordImpl;
        
        
        
        /// <summary>  成就记录 </summary>
        public static int AddAchievementRecord(string achievementId)
        {
            // The int result comes straight from AddAchievementRecordImpl, and nothing here
            // interprets it.
            return AddAchievementRecordImpl.Invoke(achievementId);
        }

        public static void Load() 
            => LoadImpl.Invoke();

        public static void Save() 
        {
            // Logging happens before the delegate call, so every save request shows in the Unity
            // console even if SaveImpl then throws.
            Debug.Log("PublicSave存档");
            SaveImpl.Invoke();
        }
        

        public static void SetHeadSetId(string newHeadSetId) 
            => SetHeadSetIdImpl.Invoke(newHeadSetId);

        public static string GetHeadSetId()
            => GetHeadSetIdImpl.Invoke();
        
        public static void UnlockEndlessMode()
            => UnlockEndlessModeImpl.Invoke();
        
        public static bool CheckEndlessModeUnlocked()
            => CheckEndlessModeUnlockedImpl.Invoke();
        
        public static void AddEndlessModeRecord(EndlessModeRecord record) 
            => AddEndlessModeRecordImpl.Invoke(record);

        public static EndlessModeRecord[] GetAllEndlessModeRecord()
            => GetAllEndlessModeRecordsImpl.Invoke();

        /// <summary>
        /// Only the index is passed on, and any range checking is up to
        /// DeleteEndlessModeRecordImpl.
        /// </summary>
        public static void DeleteEndlessModeRecord(int index) 
            => DeleteEndlessModeRecordImpl.Invoke(index);

        public static void ReplaceEndlessModeRecord(EndlessModeRecord newRecord, int targetIndex) 
            => ReplaceEndlessModeRecordImpl.Invoke(newRecord, targetIndex);

        public static bool CheckHiddenFoodIsRecorded(string itemId) => 
            CheckHiddenFoodIsRecordedImpl.Invoke(itemId);

        public static void RecordHiddenFood(string itemId) =>
            RecordHiddenFoodImpl.Invoke(itemId);
    }
}
