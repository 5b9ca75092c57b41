/*
 * Exposes home-defense counts and a break-one-defense action as static delegate slots that other
 * code assigns, with callers going through the static wrappers. The broken count returns 0 and the
 * break action does nothing while their delegates are unset. The fixed and total counts invoke
 * their delegates directly and throw NullReferenceException until those are assigned.
 */
using System;
using UnityEngine;
using Undying;

namespace Undying.Actor
{
    public class HomeService : MonoBehaviour
    {
        public static Func<int> GetCurrentBrokenCountImpl;
        public static int GetCurrentBrokenCount()
        {
            if (GetCurrentBrokenCountImpl == null) {
                return 0;
            }
            return GetCurrentBrokenCountImpl();
        }

        // 这个函数调用可以被无视，如果是控制台
        public static Action RandomBreakOneDefenseImpl;
        public static void RandomBreakOneDefense()
        {
            RandomBreakOneDefenseImpl?.Invoke();
        }

        public static Func<int> GetFixedDefenseCountImpl;
        public static int GetFixedDefenseCount() => GetFixedDefenseCountImpl.Invoke();

        public static Func<int> GetTotalDefenseCountImpl;
        public static int GetTotalDefenseCount() => GetTotalDefenseCountImpl.Invoke();
    }
}
