/*
 * Routes damage application, hit-object-to-target lookup and general damage handling to delegates
 * assigned elsewhere. None of the three wrappers checks for null, so each throws
 * NullReferenceException until its delegate is set.
 */
using UnityEngine;
using System;
using Undying.GameCharacter;
using Undying.GameCharacter.Buff;

namespace Undying.Service
{
    public static class DamageService
    {
        /// <summary>
        /// 造成伤害
        /// </summary>
        public static Action<IAttackTarget, ICharacter, float, Vector3, bool, float, float, ICharacterBuff[]> CauseDamageImpl;
        /// <summary>
        /// 通过击中对象寻找攻击对象
        /// </summary>
        public static Func<GameObject, IAttackTarget> GetAttackTargetImpl;
        /// <summary>
        /// 伤害接口
        /// </summary>
        public static Action<IAttackDamage> CommonOnDamageImpl;

        public static IAttackTarget GetAttackTarget(GameObject hitObj) {
            return GetAttackTargetImpl(hitObj);
        }

        public static void CauseDamage(IAttackTarget target, ICharacter attacker, float damage, 
            Vector3 hitPos, bool causeWeakPoint, float stealthStunTime, float pushForce, ICharacterBuff[] buffs) 
        {
            // The arguments keep the order of CauseDamageImpl's type parameters: target, attacker,
            // damage, hit position, weak-point flag, stealth stun time, push force and buffs.
            CauseDamageImpl(target, attacker, damage, hitPos, causeWeakPoint, stealthStunTime, pushForce, buffs);
        }

        public static void CommonOnDamage(IAttackDamage attackDamage) {
            CommonOnDamageImpl.Invoke(attackDamage);
        }
    }
}
