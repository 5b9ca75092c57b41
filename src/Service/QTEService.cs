/*
 * Forwards quick-time events to delegates: StartQTEBeat passes a time, a character to track, a
 * value and a type, QTEAcive and QTEInActive show and hide the display, and others stop the event
 * or add to its count. Every call except CheckQteState throws while its delegate is unassigned.
 */
using System;
using Undying.GameCharacter;
using Object = UnityEngine.Object;

namespace Undying.Service
{
    public enum QTEType
    {
        None
    }

    public enum QTEState
    {
        None
    }

    public static class QTEService
    {
        public static Action<float,ICharacter,float,QTEType> StartQTEBeatImpl;
        public static Func<QTEState> CheckQteStateImpl;
        public static Action StopQteImpl;
        public static Action<int> AddQTECountImpl;
        public static Action HideQTEImpl;
        public static Action ShowQTEImpl;

        public static void StartQTEBeat(float time ,ICharacter trackTarget, float value,QTEType qteType)
        {
            StartQTEBeatImpl.Invoke(time,trackTarget,value,qteType);
        }

        public static void QTEAcive()
        {
            ShowQTEImpl.Invoke();
        }

        public static void QTEInActive()
        {
            HideQTEImpl.Invoke();
        }

        public static QTEState CheckQteState()
        {
            if (CheckQteStateImpl != null)
                return CheckQteStateImpl.Invoke();

            // An unregistered state check warns and reports QTEState.None instead of throwing.
            UnityEngine.Debug.LogWarning("QteService Not Regist");
            return QTEState.None;
        }

        public static void StopQte()
        {
            StopQteImpl.Invoke();
        }
        
        public static void AddQTECount(int count)
        {
            AddQTECountImpl.Invoke(count);
        }
        
    }
}
