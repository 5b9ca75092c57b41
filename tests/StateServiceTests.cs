/*
 * Checks the state wrappers for blackboard values, outfit indexes kept in PlayerPrefs, headset
 * events and Halloween settings. The blackboard hooks all read and write the one store dictionary
 * through the generic Get and Set helpers, so a test can inspect exactly what the wrappers wrote.
 * The outfit tests rely on PlayerPrefs and on listener registration per member that the wrappers
 * keep.
 */
namespace ServiceLayer.Tests;

public class StateServiceTests : HookTest
{
    private readonly Dictionary<string, object> store = new Dictionary<string, object>();
    /// <summary>
    /// Builds a reader that casts the stored object to T; a missing key throws, so reads on an
    /// empty store only work if the wrappers ask the Has hooks first.
    /// </summary>
    private Func<string, T> Get<T>() => key => (T)store[key];
    private void Set<T>(string key, T value) => store[key] = value;

    [Fact]
    public void BlackboardReadsWriteTheDefaultFirstOnAMissButPublicBoolsAreReadStraight()
    {
        HasBoolImpl = HasStringImpl = HasIntImpl = HasVector3Impl = store.ContainsKey;
        GetBoolImpl = Get<bool>();
        GetStringImpl = Get<string>();
        GetIntImpl = Get<int>();
        GetVector3Impl = Get<Vector3>();
        SetBoolImpl = Set;
        SetStringImpl = Set;
        SetIntImpl = Set;
        SetVector3Impl = Set;
        var v = new Vector3(1, 2, 3);

        // On a miss each getter writes its default through the Set hook and returns it, which the
        // store comparison below confirms.
        Assert.Equal(new object[] { true, "x", 3, v }, new object[] { GetBool("b", true), GetString("s", "x"), GetInt("i", 3), GetVector3("v", v) });
        Assert.Equal(new Dictionary<string, object> { ["b"] = true, ["s"] = "x", ["i"] = 3, ["v"] = v }, store);
        SetBool("b", false);
        SetString("s", "y");
        SetInt("i", 4);
        SetVector3("v", Vector3.zero);
        // Once a key is stored, the default passed in is ignored: GetBool("b", true) now gives
        // false.
        Assert.Equal(new object[] { false, "y", 4, Vector3.zero }, new object[] { GetBool("b", true), GetString("s"), GetInt("i"), GetVector3("v", v) });
        Assert.Equal(false, GetBool_Box("b"));
        GetPublicBoolImpl = key => key == "seen";
        SetPublicBoolImpl = Set;
        // HasPublicBool reports false even for a key just set, and GetPublicBool answers from its
        // own hook without writing a default.
        HasPublicBoolImpl = key => false;
        Assert.True(GetPublicBool("seen"));
        SetPublicBool("public", true);
        Assert.True(store.ContainsKey("public") && !HasPublicBool("public"));
    }

    [Fact]
    public void OutfitIndexIsStoredWithZeroOnFirstReadAndChangesFireOnlyTheMembersEvent()
    {
        Action<int> cody = index => Calls.Add("cody " + index);
        RegistEvent(MemberType.Cody, cody);
        RegistEvent(MemberType.Anling, index => Calls.Add("anling " + index));
        // The first read of an unset outfit index stores 0 under the member's preference key
        // before returning it.
        Assert.False(PlayerPrefs.HasKey(pref_anling));
        Assert.Equal(0, GetOutLookIndex(MemberType.Anling));
        Assert.True(PlayerPrefs.HasKey(pref_anling));

        ChangeCharacterOutLook(MemberType.Cody, 2);
        Assert.Equal(2, PlayerPrefs.GetInt(pref_cody));
        Assert.Equal(2, GetOutLookIndex(MemberType.Cody));
        // SafeBreak sets Cody's index to 1 without firing the listener, since Calls ends with only
        // "cody 2" for Cody.
        SafeBreak(MemberType.Cody, 1);
        Assert.Equal(1, CodyOutLookIndex);
        // After unregistering, changing Cody to 3 records nothing, while Anling's listener still
        // receives 1.
        UnRegistEvent(MemberType.Cody, cody);
        ChangeCharacterOutLook(MemberType.Cody, 3);
        ChangeCharacterOutLook(MemberType.Anling, 1);

        Assert.Equal(new[] { "cody 2", "anling 1" }, Calls);
        Assert.Equal(1, AnlingOutLookIndex);
    }

    [Fact]
    public void HeadSetEventsAndStateReachTheirHooks()
    {
        Action<string> listener = Calls.Add;
        CheckHeadSetEnableImpl = id => id == HeadSet_Cody_Halloween_Pumpkin;
        ChangeHeadSetStateImpl = id => Calls.Add("state " + id);

        // Only the trigger made while listener is registered reaches Calls; TryChangeHeadSetState
        // goes to the state hook instead.
        RegistEventV2(listener);
        TriggerChangeHeadSetEvent("hat");
        UnRegistEventV2(listener);
        TriggerChangeHeadSetEvent("cap");
        TryChangeHeadSetState("cap");

        Assert.Equal(new[] { "hat", "state cap" }, Calls);
        Assert.True(CheckHeadSetEnable("HeadSet_Cody_Halloween_Pumpkin"));
        Assert.False(CheckHeadSetEnable("hat"));
    }

    [Fact]
    public void HalloweenStyleAndPickedItemsAreKept()
    {
        CheckHalloweenStyleEnableImpl = () => Calls.Contains("True");
        SetHalloweenStyleEnableImpl = value => Calls.Add(value.ToString());
        HasIntImpl = store.ContainsKey;
        GetIntImpl = Get<int>();
        SetIntImpl = Set;

        SetHalloweenStyleEnable(true);
        // The uint property is kept as an int under PickedHalloweenItemCountKey; += reads 0 from
        // the empty store and writes 3.
        PickedHalloweenItemCount += 3;

        Assert.True(CheckHalloweenStyleEnable());
        Assert.Equal(3u, PickedHalloweenItemCount);
        Assert.Equal(3, store[PickedHalloweenItemCountKey]);
    }
}
