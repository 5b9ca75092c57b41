/*
 * Facade over a performance queue run elsewhere: performances are queued, or a PlayableDirector is
 * played as an awaitable UniTask, through delegates. Queueing, playing and the queue count need
 * their delegates assigned, while skipping does nothing without one.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine.Playables;

namespace Undying.Service
{
    public static class PerformanceService
    {
        public static Func<PlayableDirector,UniTask> PlayPerformanceImpl;
        public static Func<int> GetQueuePerformanceCountImpl;
        public static Action SkipCurrentPerformanceImpl;
        public static Func<IPerformance> GetCurrentPerformanceImpl;
        public static Action<IPerformance> AddPerformanceToQueueImpl;

        public static void AddPerformanceToQueue(IPerformance performance)
        {
            AddPerformanceToQueueImpl(performance);
        }

        public static UniTask PlayPerformance(PlayableDirector director)
        {
            return PlayPerformanceImpl.Invoke(director);
        }

        public static void SkipCurrentPerformance()
        {
            SkipCurrentPerformanceImpl?.Invoke();
        }

        public static int QueuePerformanceCount => GetQueuePerformanceCountImpl();
        /// <summary>
        /// Null when no getter is assigned, so InPerformance then reads false.
        /// </summary>
        public static IPerformance CurrentPerformance => GetCurrentPerformanceImpl != null ? GetCurrentPerformanceImpl() : null;
        public static bool InPerformance => CurrentPerformance != null;
    }
}
