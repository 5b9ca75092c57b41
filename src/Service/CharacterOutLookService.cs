/*
 * Tracks and changes the outfit index of the two members and manages head-set events. Outfit
 * indices persist in PlayerPrefs under pref_anling and pref_cody. ChangeCharacterOutLook stores
 * the index and then raises the member's event, while SafeBreak stores it without raising
 * anything. RegistEvent and UnRegistEvent add and remove listeners on those same delegate fields.
 * The head-set part uses ChangeHeadEvent_CodyImpl as a multicast event carrying string ids, and
 * passes enable checks and state changes to delegates set elsewhere.
 */
using System;
using UnityEngine;

namespace Undying.Service
{
    //角色换装为单一事件，触发事件后应启动资源下载确保随时切皮肤不会没资源（除非每一次都要检查是否存在）
    public static class CharacterOutLookService
    {
        /// <summary>
        /// Handlers are added to this field with +=, so assigning it directly with = would drop
        /// every handler already registered through RegistEventV2.
        /// </summary>
        public static Action<string> ChangeHeadEvent_CodyImpl;
        public static Func<string, bool> CheckHeadSetEnableImpl;
        public static Action<string> ChangeHeadSetStateImpl;

        #region Cody头套
        public const string HeadSet_Cody_Halloween_Pumpkin = "HeadSet_Cody_Halloween_Pumpkin";
        #endregion
        
        /// <summary>
        /// 换装触发事件V2
        /// </summary>
        public static Action<int> ChangeOutLookEvent_CodyImpl;
        /// <summary>
        /// 换装触发事件V2
        /// </summary>
        public static Action<int> ChangeOutLookEvent_AnlingImpl;
        //换装触发事件名
        public const string eventName_changeCody = "ChangeOutLookCody";
        //换装触发事件名
        public const string eventName_changeAnling = "ChangeOutLookAnling";

        //暂存换装key
        public const string pref_anling = "AnlingOutLookIndex";
        //暂存换装key
        public const string pref_cody = "CodyOutLookIndex";

        public static int AnlingOutLookIndex
        {
            get
            {
                // Because of the HasKey guard, the first read writes 0, so later reads see a
                // stored value rather than GetInt's fallback.
                if (!PlayerPrefs.HasKey(pref_anling))
                {
                    PlayerPrefs.SetInt(pref_anling, 0);
                }
                return PlayerPrefs.GetInt(pref_anling);
            }
            set
            {
                // There is no range check, and any int is stored as given.
                PlayerPrefs.SetInt(pref_anling, value);
            }
        }

        public static int CodyOutLookIndex
        {
            get
            {
                if (!PlayerPrefs.HasKey(pref_cody))
                {
                    PlayerPrefs.SetInt(pref_cody, 0);
                }
                return PlayerPrefs.GetInt(pref_cody);
            }
            set
            {
                PlayerPrefs.SetInt(pref_cody, value);
            }
        }

        /// <summary>
        /// Writes go through the setters without invoking the change events, so listeners are not
        /// notified. MemberType values other than these two fall through the switch with no effect.
        /// </summary>
        public static void SafeBreak(MemberType memberType , int safeNum)
        {
            switch (memberType)
            {
                case MemberType.Anling:
                    AnlingOutLookIndex = safeNum;
                    break;
                case MemberType.Cody:
                    CodyOutLookIndex = safeNum;
                    break;
            }
        }

        /// <summary>
        /// 换装API，直接调用即可换装
        /// </summary>
        public static void ChangeCharacterOutLook(MemberType memberType, int targetIndex)
        {
            // The index is saved before the event fires, so a handler that calls GetOutLookIndex
            // sees the new value. For example, ChangeCharacterOutLook(MemberType.Cody, 2) sets
            // CodyOutLookIndex to 2 and then calls each Cody handler with 2.
            switch (memberType)
            {
                case MemberType.Anling:
                    AnlingOutLookIndex = targetIndex;
                    ChangeOutLookEvent_AnlingImpl?.Invoke(targetIndex);
                    break;
                case MemberType.Cody:
                    CodyOutLookIndex = targetIndex;
                    ChangeOutLookEvent_CodyImpl?.Invoke(targetIndex);
                    break;
            }
        }

        public static int GetOutLookIndex(MemberType memberType)
        {
            switch (memberType)
            {
                case MemberType.Anling:
                    return AnlingOutLookIndex;
                case MemberType.Cody:
                    return CodyOutLookIndex;
            }
            // Any other member returns 0 and reads no PlayerPrefs key.
            return 0;
        }

        /// <summary>
        /// Registering the same action twice makes it run twice per change, and each UnRegistEvent
        /// call removes one occurrence.
        /// </summary>
        public static void RegistEvent(MemberType memberType, Action<int> action)
        {
            switch (memberType)
            {
                case MemberType.Anling:
                    ChangeOutLookEvent_AnlingImpl += action;
                    break;
                case MemberType.Cody:
                    ChangeOutLookEvent_CodyImpl += action;
                    break;
            }
        }
        public static void UnRegistEvent(MemberType memberType, Action<int> action)
        {
            switch (memberType)
            {
                case MemberType.Anling:
                    ChangeOutLookEvent_AnlingImpl -= action;
                    break;
                case MemberType.Cody:
                    ChangeOutLookEvent_CodyImpl -= action;
                    break;
            }
        }

        #region 换发型，事件参数string
        
        public static void RegistEventV2(Action<string> action)
        {
            ChangeHeadEvent_CodyImpl += action;
        }

        public static void UnRegistEventV2(Action<string> action)
        {
            ChangeHeadEvent_CodyImpl -= action;
        }

        /// <summary>
        /// 换头套触发事件
        /// </summary>
        public static void TriggerChangeHeadSetEvent(string headSetId)
        {
            ChangeHeadEvent_CodyImpl?.Invoke(headSetId);
        }

        public static bool CheckHeadSetEnable(string headSetId)
        {
            // Returns false when no checker is assigned.
            return CheckHeadSetEnableImpl != null && CheckHeadSetEnableImpl(headSetId);
        }

        public static void TryChangeHeadSetState(string headSetId)
        {
            // Only passes the id on, and does nothing when the delegate is unset.
            ChangeHeadSetStateImpl?.Invoke(headSetId);
        }
        
        #endregion
    }
}
