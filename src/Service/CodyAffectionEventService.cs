/*
 * Defines two enums that hold only None, and passes affection events, affection changes and the
 * bad-NPC kill event to delegates set elsewhere. The event-style calls do nothing when unset.
 * GetAffectionEventOptionReduceCount, by contrast, invokes its delegate directly and throws
 * NullReferenceException if none is assigned.
 */
using System;

namespace Undying.Service
{
    public enum CodyAffectionEventName
    {
        None
    }

    public enum CodyChangeAffectionInformType
    {
        None
    }

    public static class CodyAffectionEventService
    {
        public static Action<CodyAffectionEventName, bool> CallAffectionEventImpl;
        public static Action<float, CodyChangeAffectionInformType> ChangeCodyAffectionImpl;
        public static Func<int> GetAffectionEventOptionReduceCountImpl;
        public static Action<string> CallKillBadNpcEventImpl;

        /// <summary>
        /// ignoreQuest defaults to false and is passed on unchanged.
        /// </summary>
        public static void CallCodyAffectionEvent(CodyAffectionEventName eventName,bool ignoreQuest = false)
        {
            CallAffectionEventImpl?.Invoke(eventName,ignoreQuest);
        }

        public static void ChangeCodyAffection(float delta, CodyChangeAffectionInformType type)
        {
            ChangeCodyAffectionImpl?.Invoke(delta, type);
        }


        //获得last Room event的选项减少值，用于对话选项的变化
        public static int GetAffectionEventOptionReduceCount()
        {
            return GetAffectionEventOptionReduceCountImpl();
        }

        public static void CallKillBadNpcEvent(string npcId)
        {
            CallKillBadNpcEventImpl?.Invoke(npcId);
        }
    }
}
