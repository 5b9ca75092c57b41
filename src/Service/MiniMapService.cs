/*
 * Minimap access is split between a ScriptableObject asset and static state: instance delegates
 * set on the asset answer map geometry and take marker registration, while static delegates drive
 * map mode, movement, sight distance and out-of-sight icons. Each wrapper forwards to its
 * delegate; some fall back to zero, null, 1 or a no-op when it is unassigned, and the rest throw.
 * Two static helpers turn a marker's world position into map coordinates, either normalized by map
 * size or scaled by a factor.
 */
using System;
using UnityEngine;

namespace Undying.Service
{
    [CreateAssetMenu(menuName = "Undying/Services/MiniMapService")]
    public class MiniMapService : ScriptableObject
    {
        public static bool SightDistanceDirty { get; set; }

        public Func<Vector3> GetMinimapOriginalPosImpl;
        public Func<Transform> GetMarkerRootImpl;
        public Action<Sprite> SetMapTextureImpl;
        public Func<float> GetMapScaleImpl;

        public Action CreateMarkerImpl;
        public Action<IMiniMapMarker> RegisterMarkerImpl;
        public Action<IMiniMapMarker> UnregisterMarkerImpl;
        public Func<float> GetScaleFactorImpl;
        public Func<float> GetMapSizeImpl;
        public Func<Vector3> GetRightBottomImpl;
        public Func<Vector3> GetLeftTopImpl;


        public static Action SwitchToFullMapModeImpl;
        public static Action SwitchToMainPlayerModeImpl;
        public static Func<float> GetMiniMapScaleImpl;
        public static Action<Vector2> MoveMiniMapImpl;
        public static Func<float> GetDefaultVCamRotateAngleImpl;
        public static Func<float> GetMiniMapSightDistanceImpl;
        public static Func<Transform> GetIconOutOfSightImpl;
        public static Action<Transform> ReturnIconOutOfSightImpl;
        /// <summary>
        /// At startup, before the first scene loads, this clears only the map-mode, scale and move
        /// delegates; the others keep their values. Clearing GetMiniMapScaleImpl makes HasMiniMap
        /// false until that delegate is assigned again.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static void Reload()
        {
            SwitchToFullMapModeImpl = null;
            SwitchToMainPlayerModeImpl = null;
            GetMiniMapScaleImpl = null;
            MoveMiniMapImpl = null;
        }

        public Vector3 GetRightBottom()
        {
            return GetRightBottomImpl.Invoke();
        }

        public Vector3 GetLeftTop()
        {
            return GetLeftTopImpl.Invoke();
        }

        public Vector3 GetMinimapOriginPos()
        {
            // Falls back to a zero origin, so positions are then measured from the world origin.
            if (GetMinimapOriginalPosImpl == null)
            {
                return Vector3.zero;
            }

            return GetMinimapOriginalPosImpl.Invoke();
        }

        public Transform GetMarkerRoot()
        {
            if (GetMarkerRootImpl == null)
            {
                return null;
            }

            return GetMarkerRootImpl.Invoke();
        }

        public void SetMapTexture(Sprite sprite)
        {
            if (SetMapTextureImpl == null)
                return;

            SetMapTextureImpl.Invoke(sprite);
        }

        /// <summary>
        /// Whether a minimap exists is judged only by GetMiniMapScaleImpl being assigned.
        /// </summary>
        public static bool HasMiniMap()
        {
            //minimapCamera可能有场景残留么,加个判空
            return GetMiniMapScaleImpl != null;
        }

        public float GetWorldDistanceToPixel()
        {
            // A factor of 1 when unassigned leaves world distances unscaled.
            if (GetScaleFactorImpl == null)
                return 1.0f;

            return GetScaleFactorImpl();
        }

        public float GetMapSize()
        {
             // Unlike the getters with fallbacks, this one, GetRightBottom, GetLeftTop and the
             // static angle, sight and icon members throw when their delegate is unassigned.
             return GetMapSizeImpl.Invoke();
        }

        public float GetMapScale()
        {
            if(GetMapScaleImpl == null)
                return 1.0f;

            return GetMapScaleImpl.Invoke();
        }

        public void Register(IMiniMapMarker marker)
        {
            if (RegisterMarkerImpl == null)
                return;
            RegisterMarkerImpl(marker);
        }

        public void Unregister(IMiniMapMarker miniMapMarker)
        {
            if (UnregisterMarkerImpl == null)
                return;
            UnregisterMarkerImpl(miniMapMarker);
        }

        public static float DefaultVCamRotateAngle => GetDefaultVCamRotateAngleImpl();

        public static float MiniMapSightDistance => GetMiniMapSightDistanceImpl();
            

        public static void SwitchToFullMapMode()
        {
            if (SwitchToFullMapModeImpl == null)
                return;
            SwitchToFullMapModeImpl();
        }

        public static void SwitchToMainPlayerMode()
        {
            if (SwitchToMainPlayerModeImpl == null)
                return;
            SwitchToMainPlayerModeImpl();
        }

        public static Transform GetIconOutOfSight()
        {
            return GetIconOutOfSightImpl();
        }

        /// <summary>
        /// Hands an icon back through ReturnIconOutOfSightImpl, the counterpart of
        /// GetIconOutOfSight.
        /// </summary>
        public static void ReturnIconOUtOfSight(Transform icon)
        {
            ReturnIconOutOfSightImpl(icon);
        }

        public static void MoveMiniMap(Vector2 move)
        {
            MoveMiniMapImpl?.Invoke(move);
        }

        /// <summary>
        /// Projects the XZ offset from the origin onto the map plane and divides it by map size;
        /// marker (60,0,40) with origin (10,0,-10) and size 100 gives (0.5,0.5). A size of zero
        /// yields infinite or NaN components.
        /// </summary>
        public static (Vector2 normalizedPos, Quaternion relativeQ) GetMarkerNormalizedPositionAndRelativeRotation(IMiniMapMarker marker,Vector3 markerPos,Vector3 minimapOriginPos,float realMapSize)
        {
            var relativePosition = markerPos - minimapOriginPos;

            var normalizedPos = new Vector2(relativePosition.x, relativePosition.z) / realMapSize;

            // Yaw is negated into a Z rotation so the icon turns in the map plane; a marker at
            // EulerY 90 gets -90 degrees. Only EulerY is read from marker, while the position
            // comes from markerPos.
            var relativeQ = Quaternion.Euler(0, 0, -marker.EulerY);

            return (normalizedPos, relativeQ);
        }

        public static (Vector2 normalizedPos, Quaternion relativeQ) GetMarkerLocalPositionAndRotation(IMiniMapMarker marker, Vector3 markerPos, Vector3 minimapOriginPos, float scaleFactor)
        {
            var relativePosition = markerPos - minimapOriginPos;

            // Same offset as the normalized variant but multiplied by scaleFactor, so offset
            // (50,50) with factor 2 gives (100,100).
            var localPos = new Vector2(relativePosition.x, relativePosition.z) * scaleFactor;

            var relativeQ = Quaternion.Euler(0, 0, -marker.EulerY);

            return (localPos, relativeQ);
        }
    }
}
