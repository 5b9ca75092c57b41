/*
 * Passes sleep setup, the from-sleep flag, clearing of sleep info and attribute-change prediction
 * to delegates assigned elsewhere. None of these checks for null, so each throws
 * NullReferenceException until its Impl field is set. SetSleep takes minutes plus a sleep level
 * id, and PredictAttributeChangeInfo takes minutes.
 */
using System;
using Undying;
using UnityEngine;

public class SleepService : MonoBehaviour
{
    // 设置睡眠时间(分钟)
    public static Action<float, string> SetSleepImpl;

    public static void SetSleep(float minutes, string sleepLevelId) {
        SetSleepImpl.Invoke(minutes, sleepLevelId);
    }

    // 获取是否是这一次睡眠（通过床划走时间，并把该次睡眠时间设为睡眠时间）
    public static Func<bool> GetIsFromSleepImpl;
    public static bool IsFromSleep => GetIsFromSleepImpl.Invoke();

    // 清除睡眠信息
    public static Action ClearSleepInfoImpl;

    public static void ClearSleepInfo() {
        ClearSleepInfoImpl.Invoke();
    }

    // 预测睡眠会带来的状态下降
    public static Func<float, SleepAttributeInfo> PredictAttributeChangeInfoImpl;

    public static SleepAttributeInfo PredictAttributeChangeInfo(float sleepMinutes) {
        return PredictAttributeChangeInfoImpl.Invoke(sleepMinutes);
    }
}
