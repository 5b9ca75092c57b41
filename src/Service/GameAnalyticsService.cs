/*
 * Sends design analytics events through delegates and holds the event name constants, where
 * colon-joined names such as "Progress:TaskComplete" form compound ids. Tutorial steps are sent as
 * "TutorialsAlpha5:<step>" and are also recorded in a static set that HasTutorialEventSent reads
 * later. Sending e_Opening_Start clears that set first. Sends do nothing when their delegate is
 * unset, but tutorial steps are still recorded.
 */
using System;
using System.Collections.Generic;

namespace Undying.Service
{
    /// <summary>
    /// 给成就服务和成因服务用了
    /// </summary>
    public static class GameAnalyticsService
    {
        public static Action<string> SendDesignEventImpl;
        public static Action<string,float> SendDesignEventParaImpl;
        
        #region 分类
        public const string g_Anling = "Anling";
        public const string g_Cody = "Cody";
        #endregion




        #region 事件
        public const string e_Application_Launch = "Application:Launch";
        public const string e_Application_Exit = "Application:Exit";
        public const string e_Progress = "Progress";
        public const string e_Progress_TrailerEnd = "Progress:TrailerEnd";
        public const string e_Progress_TaskComplete = "Progress:TaskComplete";
        public const string e_Progress_ReachEnd = "Progress:GameEnd";
        public const string e_MapUnlock = "MapUnlock";
        public const string e_UseItem = "UseItem_Consume";
        public const string e_PlayerDeath = "PlayerDeath";
        /// <summary>
        /// 科迪习得技能时附带Progress
        /// </summary>
        public const string e_CodyLearnSkill = "CodyLearnSkill";
        #endregion 事件




        #region 积分
        public const string e_TutorialAlpha5 = "TutorialsAlpha5";
        public const string e_Opening_Start = "Opening_Start";
        public const string e_Opening_ArtStart = "Opening_ArtStart";
        public const string e_Opening_ArtEnd = "Opening_ArtEnd";
        public const string e_Opening_End = "Opening_End";
        public const string e_WindowCutscene_Start = "WindowCutscene_Start";
        public const string e_WindowCutscene_End = "WindowCutscene_End";
        public const string e_HomeL2_Start = "HomeL2_Start";
        public const string e_HomeL1_Downstairst = "HomeL1_Downstairs";
        public const string e_Town_Start = "Town_Start";
        public const string e_Town_Key_Pick = "Town_Key_Pick";
        public const string e_HomeL1_OpenBackDoor = "HomeL1_OpenBackDoor";
        public const string e_Backyard_Dialog_Zombie = "Backyard_Dialog_Zombie";
        public const string e_Backyard_Dialog_Weapon = "Backyard_Dialog_Weapon";
        public const string e_Backyard_WeaponEquip = "Backyard_WeaponEquip";
        public const string e_Backyard_ZombieKilled = "Backyard_ZombieKilled";
        public const string e_Backyard_Backhome = "Backyard_Backhome";
        public const string e_City_Start = "City_Start";
        #endregion 积分
        


        public static void SendDesignEvent(string eventContent) {
            SendDesignEventImpl?.Invoke(eventContent);
        }

        /// <summary>
        /// This overload carries a float value and goes to SendDesignEventParaImpl, a different
        /// slot from the one-argument form.
        /// </summary>
        public static void SendDesignEvent(string eventContent,float eventPara)
        {
	        SendDesignEventParaImpl?.Invoke(eventContent,eventPara);
        }

        /// <summary>
        /// Only the e_Opening_Start branch clears this set, so it holds every tutorial step seen
        /// since the last opening start for the life of the process.
        /// </summary>
        private static HashSet<string> tutorialEventCalled = new HashSet<string>();
        
        public static void SendTutorialEvent(string eventString) {
            // Clearing before the Add means that after Town_Start and then Opening_Start,
            // HasTutorialEventSent(e_Town_Start) is false and
            // HasTutorialEventSent(e_Opening_Start) is true. A null eventString throws here.
            if (eventString.Equals(e_Opening_Start)) {
                tutorialEventCalled.Clear();
            }

            tutorialEventCalled.Add(eventString);
            // For example, "Town_Key_Pick" goes out as "TutorialsAlpha5:Town_Key_Pick". It is
            // recorded before sending, so it counts as sent even when no sender is assigned.
            SendDesignEvent($"{e_TutorialAlpha5}:{eventString}");
        }

        public static bool HasTutorialEventSent(string eventString) {
            return tutorialEventCalled.Contains(eventString);
        }
        
    }
}
