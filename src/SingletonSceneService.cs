/*
 * Reports whether the singleton scene is initialized, which is false without a provider. It
 * unloads that scene through a delegate that must be assigned, because UnloadSingletonScene
 * invokes it without a null check. isCracking is a plain mutable static flag.
 */
using System;

namespace Undying
{
    public static class SingletonSceneService
    {
        public static Func<bool> CheckSingletonSceneInitializedImpl;
        public static bool CheckSingletonSceneInitialized()
        {
            if (CheckSingletonSceneInitializedImpl == null) {
                return false;
            }
            return CheckSingletonSceneInitializedImpl();
        }

        public static Action UnloadSingletonSceneImpl;
        public static void UnloadSingletonScene()
        {
            UnloadSingletonSceneImpl();
        }

        public static bool isCracking = false;
    }
}
