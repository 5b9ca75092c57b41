/*
 * Lets code register and unregister sound instances, typed as object, with a tracker assigned
 * elsewhere. Both calls do nothing while their delegate is unset, and the object is passed on
 * without any type check.
 */
using System;

namespace Undying.Service
{
    public static class FmodSoundService
    {
        // 新添加一个 Instance
        public static Action<object> RegistSoundInstanceImpl;

        public static void RegistSoundInstance(object newInstance) 
        {
            RegistSoundInstanceImpl?.Invoke(newInstance);
        }

        // 销毁一个 Instance
        public static Action<object> UnRegistSoundInstanceImpl;

        public static void UnRegistSoundInstance(object newInstance)
        {
            UnRegistSoundInstanceImpl?.Invoke(newInstance);
        }
    }
}
