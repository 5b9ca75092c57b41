/*
 * Exposes a named key-value store for bools, strings, ints and Vector3 values, plus a separate
 * public-bool set, through static delegates assigned elsewhere. Typed getters check for the key
 * first; a missing key is written with the default through the setter and then read back, so a get
 * can create an entry. No wrapper checks for null, so each type needs its Has, Get and Set
 * delegates assigned. Public bools have no default and no write-on-read.
 */
using System;
using UnityEngine;
using Undying.Service;
using Undying.Constants;

namespace Undying.Service
{
    public class BlackboardService : MonoBehaviour
    {
        #region ---------------- GetBool ----------------------
        //BoolN
        public static Func<string, bool> GetBoolImpl;
        /// <summary>
        /// The order is HasBoolImpl, then SetBoolImpl if the key is missing, then GetBoolImpl. For
        /// example, GetBool("a") with no entry stores false and returns false, and a later
        /// GetBool("a", true) still returns false because the default applies only when the key is
        /// absent.
        /// </summary>
        public static bool GetBool(string name, bool defaultValue = false) {
            if(!HasBool(name))
                SetBool(name, defaultValue);
            return GetBoolImpl.Invoke(name);
        }

        /// <summary>
        /// Both overloads box the result through GameConstants.Wrap. A call with only a name binds
        /// to this overload, because C# prefers the candidate that fills no optional parameter.
        /// </summary>
        public static object GetBool_Box(string name) => GameConstants.Wrap(GetBool(name));
        public static object GetBool_Box(string name, bool defaultValue = false) => GameConstants.Wrap(GetBool(name, defaultValue));

        public static Action<string, bool> SetBoolImpl;
        public static void SetBool(string name, bool value) {
            SetBoolImpl.Invoke(name, value);
        }

        public static Func<string, bool> HasBoolImpl;
        public static bool HasBool(string name)
        {
            return HasBoolImpl.Invoke(name);
        }
        #endregion  ----------------------------------------------------




        #region --------------- GetString -------------------
        // String
        public static Func<string, string> GetStringImpl;
        /// <summary>
        /// With the default left as the empty string, the first read of an unknown name stores and
        /// returns "".
        /// </summary>
        public static string GetString(string name, string defaultValue = "") {
            if (!HasString(name))
                SetString(name, defaultValue);
            return GetStringImpl.Invoke(name);
        }

        public static Action<string, string> SetStringImpl;
        public static void SetString(string name, string value) {
            SetStringImpl.Invoke(name, value);
        }

        public static Func<string, bool> HasStringImpl;
        public static bool HasString(string name) {
            return HasStringImpl.Invoke(name);
        }
        #endregion  ----------------------------------------




        #region ------------------ GetInt -------------------

        public static Func<string, int> GetIntImpl;
        /// <summary>
        /// A missing key is created with defaultValue, which is 0 if omitted, before the read.
        /// </summary>
        public static int GetInt(string name, int defaultValue = 0) {
            if (!HasInt(name))
                SetInt(name, defaultValue);
            return GetIntImpl.Invoke(name);
        }

        public static Action<string, int> SetIntImpl;
        public static void SetInt(string name, int value) {
            SetIntImpl.Invoke(name, value);
        }

        public static Func<string, bool> HasIntImpl;
        public static bool HasInt(string name) {
            return HasIntImpl.Invoke(name);
        }
        #endregion  ---------------------------------------------




        #region ------------------------ Vector3 ----------------------
        public static Action<string, Vector3> SetVector3Impl;
        public static void SetVector3(string key, Vector3 value) {
            SetVector3Impl.Invoke(key, value);
        }

        public static Func<string, Vector3> GetVector3Impl;
        /// <summary>
        /// Unlike the other getters, this one requires a default, so there is no implicit zero
        /// vector.
        /// </summary>
        public static Vector3 GetVector3(string key, Vector3 defaultValue) {
            if (!HasVector3(key))
                SetVector3(key, defaultValue);
            return GetVector3Impl.Invoke(key);
        }

        public static Func<string, bool> HasVector3Impl;
        public static bool HasVector3(string key) {
            return HasVector3Impl.Invoke(key);
        }
        #endregion  ------------------------------------------

        #region ------------ for public bool --------------
        public static Func<string, bool> GetPublicBoolImpl;
        /// <summary>
        /// There is no check and no default, so for a missing name the result is whatever
        /// GetPublicBoolImpl returns.
        /// </summary>
        public static bool GetPublicBool(string name) {
            return GetPublicBoolImpl.Invoke(name);
        }

        public static Action<string, bool> SetPublicBoolImpl;
        public static void SetPublicBool(string name, bool value) {
            SetPublicBoolImpl.Invoke(name, value);
        }

        public static Func<string, bool> HasPublicBoolImpl;
        public static bool HasPublicBool(string name) {
            return HasPublicBoolImpl.Invoke(name);
        }
        #endregion
    }
}
