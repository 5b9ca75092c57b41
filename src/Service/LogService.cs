/*
 * Logging front end: content with string or LogLabelType labels goes to LogImpl or LogErrorImpl
 * when assigned, otherwise straight to the Unity console with the labels dropped.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Undying.Service
{
    public enum LogLabelType
    {
        Common,
        Symptom,
        Battle,
        GameState,
        Achievement
    }

    public static class LogService
    {
        public static Action<string,string[]> LogImpl;
        public static Action<string,string[]> LogErrorImpl;

        public static void Log(string content,params string[] labels)
        {
            if (LogImpl == null)
            {
                Debug.Log(content);
                return;
            }
            
            LogImpl.Invoke(content,labels);
        }

        public static void Log(string content, params LogLabelType[] labels)
        {
            if (LogImpl == null)
            {
                Debug.Log(content);
                return;
            }

            // Enum labels become their names, so (Battle, GameState) is passed as ["Battle",
            // "GameState"]; a null array is passed on as null.
            LogImpl.Invoke(content, labels?.Select(x => Enum.GetName(typeof(LogLabelType), x)).ToArray());
        }

        /// <summary>
        /// Errors take only enum labels; there is no string-label overload.
        /// </summary>
        public static void LogError(string content, params LogLabelType[] labels)
        {
            // With no implementation registered, the error goes to the Unity console as an error.
            if (LogErrorImpl == null)
            {
                Debug.LogError(content);
                return;
            }

            LogErrorImpl.Invoke(content, labels?.Select(x => Enum.GetName(typeof(LogLabelType), x)).ToArray());
        }
    }
}
