/*
 * Checks that the minimap facade's instance and static calls reach their hooks, that a
 * BeforeSceneLoad reload clears some of the static hooks, and the marker placement math. The
 * placement test traces a marker's offset from the origin through map size and scale into a
 * normalized position, a local position and a z rotation.
 */
namespace ServiceLayer.Tests;

public class MiniMapServiceTests : HookTest
{
    /// <summary>
    /// Gives fixed answers throughout; only EulerY feeds the rotation under test.
    /// </summary>
    private class Marker : IMiniMapMarker
    {
        public Vector3 Position => default;
        public float EulerY { get; set; }
        public void SetMarkerActive(bool active) { }
        public void SetLocalPosition(Vector3 position) { }
        public void SetLocalRotation(Quaternion rotation) { }
        public bool ShouldShow => true;
        public bool isImportant { get; set; }
        public bool IgnoreDistance => false;
        public Transform MarkerOutOfSight { get; set; }
        public IMinimapActor Owner => null;
        public Vector3 LocalPosition => default;
    }

    [Fact]
    public void MiniMapCallsReachTheirHooksUntilReloadBeforeSceneLoadClearsFourOfThem()
    {
        var root = new GameObject("markers").transform;
        var icon = new GameObject("icon").transform;
        var marker = new Marker();
        // Instance hooks live on the MiniMapService object and are set here by an initializer; the
        // static hooks follow.
        var map = new MiniMapService
        {
            GetMinimapOriginalPosImpl = () => new Vector3(1, 2, 3),
            GetMarkerRootImpl = () => root,
            SetMapTextureImpl = sprite => Calls.Add("texture"),
            GetMapScaleImpl = () => 2f,
            RegisterMarkerImpl = m => Calls.Add("register"),
            UnregisterMarkerImpl = m => Calls.Add("unregister"),
            GetScaleFactorImpl = () => 3f,
            GetMapSizeImpl = () => 200f,
            GetRightBottomImpl = () => new Vector3(100, 0, -100),
            GetLeftTopImpl = () => new Vector3(-100, 0, 100)
        };
        SwitchToFullMapModeImpl = () => Calls.Add("full");
        SwitchToMainPlayerModeImpl = () => Calls.Add("player");
        GetMiniMapScaleImpl = () => 1f;
        MoveMiniMapImpl = move => Calls.Add($"move {move.x} {move.y}");
        GetDefaultVCamRotateAngleImpl = () => 45f;
        GetMiniMapSightDistanceImpl = () => 30f;
        GetIconOutOfSightImpl = () => icon;
        ReturnIconOutOfSightImpl = t => Calls.Add("return " + t.gameObject.name);

        map.SetMapTexture(new Sprite());
        map.Register(marker);
        map.Unregister(marker);
        SwitchToFullMapMode();
        SwitchToMainPlayerMode();
        MoveMiniMap(new Vector2(1, -1));
        ReturnIconOUtOfSight(icon);

        Assert.Equal(new[] { "texture", "register", "unregister", "full", "player", "move 1 -1", "return icon" }, Calls);
        Assert.Equal(new[] { new Vector3(1, 2, 3), new Vector3(100, 0, -100), new Vector3(-100, 0, 100) }, new[] { map.GetMinimapOriginPos(), map.GetRightBottom(), map.GetLeftTop() });
        Assert.Same(root, map.GetMarkerRoot());
        // GetWorldDistanceToPixel is expected to answer GetScaleFactorImpl's 3, and the two
        // properties the static angle and sight-distance hooks.
        Assert.Equal(new[] { 2f, 3f, 200f, 45f, 30f }, new[] { map.GetMapScale(), map.GetWorldDistanceToPixel(), map.GetMapSize(), DefaultVCamRotateAngle, MiniMapSightDistance });
        Assert.True(HasMiniMap());
        Assert.Same(icon, GetIconOutOfSight());
        // The reload unsets the full-map, player-mode and move hooks and whatever HasMiniMap
        // reads, yet keeps the sight-distance hook, so 30 stays.
        RunAtLoad(RuntimeInitializeLoadType.BeforeSceneLoad);
        Assert.True(SwitchToFullMapModeImpl == null && SwitchToMainPlayerModeImpl == null && MoveMiniMapImpl == null && !HasMiniMap());
        Assert.Equal(30f, MiniMapSightDistance);
    }

    [Fact]
    public void MarkerPositionIsTheXZOffsetScaledAndItsRotationTheNegatedYaw()
    {
        var marker = new Marker { EulerY = 90 };
        Vector3 markerPos = new Vector3(60, 5, 30), origin = new Vector3(10, 0, -20);

        // The offset from the origin is (50, 5, 50); only x and z are used, so 50 / 200 map size
        // gives 0.25 on each axis.
        var (normalized, rotation) = GetMarkerNormalizedPositionAndRelativeRotation(marker, markerPos, origin, 200);
        // The same x and z offset times scale 2 gives the local position (100, 100).
        var (local, localRotation) = GetMarkerLocalPositionAndRotation(marker, markerPos, origin, 2);

        Assert.Equal(new Vector2(0.25f, 0.25f), normalized);
        Assert.Equal(new Vector2(100, 100), local);
        Assert.Equal(rotation, localRotation);
        // Yaw 90 becomes -90 about z: the half angle of -45 degrees gives z = sin(-45°) ≈ -0.7071
        // and w = cos(-45°) ≈ 0.7071, with x and y zero.
        Assert.Equal((0f, 0f), (rotation.x, rotation.y));
        Assert.Equal(-0.7071068f, rotation.z, 5);
        Assert.Equal(0.7071068f, rotation.w, 5);
    }
}
