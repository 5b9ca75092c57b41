/*
 * Loading-screen entry points forwarding to delegates: travel from one level id to another, or
 * switch to one level, each with a delay defaulting to zero and each throwing while unassigned.
 */
using System;
using Undying.Battle;

namespace Undying.Service
{
    public static class LoadingScreenService
    {
        public static Action<string,string,float> EnterLoadingLocationTravelImpl;
        public static Action<string,float> EnterLoadingSwitchLevelImpl;
        public static void EnterLoadingLocationTravel(string fromLevelId,string toLevelId,float delay = 0f)
        {
            EnterLoadingLocationTravelImpl.Invoke(fromLevelId, toLevelId,delay);
        }

        public static void EnterLoadingSwitchLevel(string levelId, float delay = 0f)
        {
            EnterLoadingSwitchLevelImpl.Invoke(levelId, delay);
        }
       
    }
}
