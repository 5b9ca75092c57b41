/*
 * Holds lighting-related object references and a day/night progress query that returns 0 without a
 * provider. The two GameObjects are plain static fields: the Register methods overwrite them, and
 * the getters return null until registration. The last registered object stays referenced after a
 * scene change until something registers a new one.
 */
using UnityEngine;
using System;

namespace Undying.Service
{
    public static class ArtService
    {
        public static Func<float> GetDayNightProgressImpl;
        public static float GetDayNightProgress()
        {
            if (GetDayNightProgressImpl == null) {
                return 0;
            }
            return GetDayNightProgressImpl.Invoke();
        }
     
        //有回调的函数就去Bridge调用！
        private static GameObject _lightingScriptGameObject;
        private static GameObject _lightManager;
        
        public static void RegisterLightManager(GameObject obj)
        {
            _lightManager = obj;
        }

        /// <summary>
        /// <同步：ColorForLayer.SetPointLightManager(controller.LightingScript.gameObject)>
        /// </summary>
        public static GameObject GetLightManager()
        {
            return _lightManager;
        }


        public static void RegisterLightScriptGameObject(GameObject obj)
        {
            _lightingScriptGameObject = obj;
        }

        public static GameObject GetLightingScriptObjGameObject()
        {
            return _lightingScriptGameObject;
        }
    }
}
