/*
 * Statistics facade: records are int values keyed by string, and the StatisticalDataType overloads
 * turn the enum into its name with ToString before calling the string versions, so
 * StatisticalDataType.None uses the key "None". Ending key info is a separate record of string
 * value and day count, read back as a dictionary, and two summary getters return name/value data
 * for display. Each call throws while its delegate is unassigned.
 */
using System;
using System.Collections.Generic;
using Undying.Service;

namespace Undying.Service
{
    public enum OutLookName
    {
        Anling_Base,
        Anling_Panda,
        Anling_Explorer,
        Cody_Base,
        Cody_Base_Rain,
        Cody_Dinor,
        Cody_Dinor_Rain
    }

    public enum StatisticalDataType
    {
        None
    }

    public static class StatisticsService
    {
        public static Action<string, int> AddRecordImpl;
        public static Func<string, int> GetRecordValueImpl;
        public static Action<string, int> AddEndingKeyInfoRecordImpl;
        public static Func<Dictionary<string, int>> GetEndingKeyInfoRecordImpl;
        /// <summary>
        /// Each row is a (name, value) pair of strings.
        /// </summary>
        public static Func<(string name, string value)[]> GetALlStatisticalDataStringImpl;
        public static Func<(string name, Dictionary<string,int> nameValuePairs)> GetEndingShowKeyInfoDataStringImpl;

        public static void AddRecord(StatisticalDataType dataType, int count)
        {
            AddRecord(dataType.ToString(), count);
        }

        public static void AddRecord(string key, int count)
        {
            AddRecordImpl.Invoke(key, count);
        }

        public static void AddEndingKeyInfoRecord(string value,int days)
        {
            // The day count travels together with the string value as a single entry.
            AddEndingKeyInfoRecordImpl.Invoke(value,days);
        }

        public static Dictionary<string,int> GetEndingKeyInfoRecord () 
        { 
            return GetEndingKeyInfoRecordImpl.Invoke();
        }

        public static int GetRecordValue(StatisticalDataType dataType)
        {
            return GetRecordValue(dataType.ToString());
        }

        public static int GetRecordValue(string key)
        {
            return GetRecordValueImpl.Invoke(key);
        }

        public static (string name, string value)[] GetALlStatisticalDataString()
        {
            return GetALlStatisticalDataStringImpl.Invoke();
        }

        public static (string name, Dictionary<string, int> nameValuePairs) GetEndingShowKeyInfoDataString()
        {
            return GetEndingShowKeyInfoDataStringImpl.Invoke();
        }
    }
}
