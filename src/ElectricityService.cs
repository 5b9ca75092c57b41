/*
 * Reads remaining power and the infinite-power flag through delegates, and each property throws
 * NullReferenceException until its delegate is set.
 */
using System;
using UnityEngine;

public static class ElectricityService {
	// 获取剩余电量
	public static Func<float> GetRemainPowerImpl;
	public static float RemainPower => GetRemainPowerImpl.Invoke();

	// 是否有无限电量
	public static Func<bool> GetInfinitePowerImpl;
	public static bool InfinitePower => GetInfinitePowerImpl.Invoke();
}
