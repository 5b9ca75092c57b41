/*
 * Lighting peripheral control in two layers: delegates report whether a brand is present and
 * switch it on or off, while the chosen on/off state for each brand is kept in PlayerPrefs under
 * the enum member's name.
 */
using System;
using Undying.Service;
using Undying.Utility;
using UnityEngine;

namespace Undying.Service
{
    public enum RGBBrandType
    {
        RGBBrand_RazorChroma = 0,
        RGBBrand_AsusAura = 1,
        RGBBrand_SteelSeries = 2,
        Count = 3
    }

    /// <summary>
    /// RGB服务,提供多个RGB外设的管理。
    /// </summary>
    public static class RGBService
    {
        public static Func<RGBBrandType,bool> CheckRGBBrandExistImpl;
        public static Action<RGBBrandType,bool> TurnOnOffRGBBrandImpl;
        public static Func<bool> RGBIsEnableImpl;

        public static bool RGBIsEnable()
        {
            return RGBIsEnableImpl.Invoke();
        }

        public static bool CheckRGBBrandExist(RGBBrandType brandType)
        {
            // Gives false, not an exception, when no check is assigned.
            return CheckRGBBrandExistImpl != null && CheckRGBBrandExistImpl(brandType);
        }

        public static bool IsAnyRGBBrandExist()
        {
            // Checks the three brand members in order and stops at the first present one; Count is
            // not a brand.
            return CheckRGBBrandExist(RGBBrandType.RGBBrand_RazorChroma) || CheckRGBBrandExist(RGBBrandType.RGBBrand_AsusAura) || CheckRGBBrandExist(RGBBrandType.RGBBrand_SteelSeries);
        }

        public static void TurnOnOffRGBBrand(RGBBrandType brandType, bool turnOn)
        {
            TurnOnOffRGBBrandImpl?.Invoke(brandType,turnOn);
        }
        
        public static bool GetRGBBrandState(RGBBrandType brandType)
        {
            // A missing key reads as the PlayerPrefs default of 0, so a brand never set reports
            // off; only a stored 1 means on.
            return PlayerPrefs.GetInt(brandType.ToString()) == 1;
        }

        public static void SetRGBBrandState(RGBBrandType brandType,bool isOn)
        {
            PlayerPrefs.SetInt(brandType.ToString(),isOn ? 1 : 0);
        }
        
    }
}
