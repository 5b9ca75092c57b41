/*
 * Skill tracking through delegates: an asset instance answers whether a skill id is being tracked,
 * and a static entry tracks a skill's unlock condition. Each throws while unassigned, and no
 * method here invokes UntrackSkillImpl.
 */
using System;
using UnityEngine;

namespace Undying.Service
{
    [CreateAssetMenu(menuName ="Undying/Services/TrackService")]
    public class TrackService: ScriptableObject
    {
        public Func<string,bool> CheckIsTrackingSkillImpl;
        public Action<string> UntrackSkillImpl;
        public static Action<string> TrackSkillUnlockConditionImpl;

        public bool CheckIsTrackingSkill(string skillId)
        {
            return CheckIsTrackingSkillImpl.Invoke(skillId);
        }

        public static void TrackSkillUnlockCondition(string skillId)
        {
            TrackSkillUnlockConditionImpl.Invoke(skillId);
        }
    }
}
