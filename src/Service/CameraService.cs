/*
 * Camera helpers: a sneak zoom multiplier that is 1 without a provider, a crit shake that does
 * nothing when unset, and a lookup of the 3D UI camera.
 */
using System;
using UnityEngine;

namespace Undying.Service
{
    public static class CameraService
    {
        public static Func<float> GetZoomOutMulti_SneakImpl;
        public static float GetZoomOutMulti_Sneak() {
            if (GetZoomOutMulti_SneakImpl != null)
                return GetZoomOutMulti_SneakImpl();
            return 1f;
        }

        public static Action CameraShake_CritImpl;
        public static void CameraShake_Crit() {
            CameraShake_CritImpl?.Invoke();
        }

        public static Camera Get3DUICamera() {
            // Transform.Find looks among the main camera's children for "3DUICamera". If there is
            // no MainCamera-tagged camera or no such child, a null is dereferenced and this
            // throws.
            var uiCamTransform = Camera.main.transform.Find("3DUICamera");
            return uiCamTransform.GetComponent<Camera>();
        }
    }
}
