/*
 * Passes Addressables operation handles to an auto-release registrar assigned elsewhere. Calling
 * it before RegisterAutoReleaseHandleImpl is set throws NullReferenceException.
 */
using System;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Undying {
    public static class GameAssetService {
        public static Action<AsyncOperationHandle> RegisterAutoReleaseHandleImpl;

        public static void RegisterAutoReleaseHandle(AsyncOperationHandle handle) {
            RegisterAutoReleaseHandleImpl.Invoke(handle);
        }
    }
}
