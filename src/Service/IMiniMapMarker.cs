/*
 * Contract for a minimap marker: the world position and yaw it is drawn from, setters for its
 * local pose and activity, visibility flags, an out-of-sight transform and its owning actor.
 */
using UnityEngine;

namespace Undying.Service
{
    public interface IMiniMapMarker
    {
        Vector3 Position { get; }
        float EulerY { get; }
        void SetMarkerActive(bool active);
        void SetLocalPosition(Vector3 position);
        void SetLocalRotation(Quaternion rotation);
        public bool ShouldShow { get; }
        public bool isImportant { get; set; }
        public bool IgnoreDistance { get; }
        public Transform MarkerOutOfSight { get; set; }
        public IMinimapActor Owner { get; }
        Vector3 LocalPosition { get; }
    }
}
