/*
 * Checks that the input facade forwards each call to its hook, that GetActionButtonString picks
 * bindings by the current device's control scheme, and that the SubsystemRegistration reload
 * disables and disposes a left-over PlayerInput only once. The hooks either record into Calls or
 * hold local state such as device, so each assertion traces a value back to the hook that made it.
 */
namespace ServiceLayer.Tests;

public class InputServiceTests : HookTest
{
    [Fact]
    public async Task InputCallsReachTheInputModule()
    {
        var device = InputDeviceModel.PC;
        var sprite = new Sprite();
        // The getter and setter hooks share the local device, so the property assignment below is
        // read back by the getter.
        GetCurrentInputDeviceImpl = () => device;
        SetCurrentInputDeviceImpl = value => device = value;
        GetButtonSpriteByNameImpl = (name, model) => name == "A" && model == InputDeviceModel.Xbox ? sprite : null;
        GetButtonSpriteByInputActionTypeImpl = (type, model) => model == InputDeviceModel.PC ? sprite : null;
        RebindImpl = path => new UniTask<string>(Task.Run(() => path + " rebound"));
        GetInputBindValueImpl = path => "current " + path;
        GetInputDefaultBindValueImpl = path => "default " + path;
        GetLastInputBindValueImpl = path => "saved " + path;
        CheckAllBindingAvailableImpl = () => true;
        ClearAllRebindingImpl = () => Calls.Add("clear");
        SaveCurrentRebindsImpl = () => Calls.Add("save");
        AbortUnsavedRebindsImpl = () => Calls.Add("abort");
        ClearOperationTipButtonNameCacheImpl = () => Calls.Add("tips");
        RegisterInputDeviceChangeListenerImpl = listener => Calls.Add("register");
        UnregisterInputDeviceChangeListenerImpl = listener => Calls.Add("unregister");
        UnregisterAllInputDeviceChangeListenerImpl = () => Calls.Add("all");
        SetMouseHoverHudImpl = value => Calls.Add("hover " + value);
        // Reads back whether SetMouseHoverHud(true) reached its hook.
        CheckMouseHoverHudImpl = () => Calls.Contains("hover True");

        CurrentInputDevice = InputDeviceModel.Switch;
        ClearAllRebinding();
        SaveCurrentRebinds();
        AbortUnsavedRebinds();
        ClearOperationTipButtonNameCache();
        RegisterInputDeviceChangeListener(new Handed());
        UnregisterInputDeviceChangeListener(new Handed());
        UnregisterAllInputDeviceChangeListener();
        SetMouseHoverHud(true);

        Assert.Equal(new[] { "clear", "save", "abort", "tips", "register", "unregister", "all", "hover True" }, Calls);
        Assert.Equal(InputDeviceModel.Switch, CurrentInputDevice);
        Assert.Same(sprite, GetButtonSpriteByName("A", InputDeviceModel.Xbox));
        // The hook gives the sprite only for PC, so with no model passed the call is expected to
        // use PC, even though the current device is Switch by now.
        Assert.Same(sprite, GetButtonSpriteByInputActionType(MainPlayerInputActionType.None));
        // Rebind is awaited through the UniTask wrapper around Task.Run; GetSavedInputBindValue
        // reaches GetLastInputBindValueImpl.
        Assert.Equal(new[] { "jump rebound", "current jump", "default jump", "saved jump" },
            new[] { await Rebind("jump"), GetInputBindValue("jump"), GetInputDefaultBindValue("jump"), GetSavedInputBindValue("jump") });
        Assert.True(CheckAllBindingAvailable() && CheckMouseHoverHud());
    }

    [Fact]
    public void ButtonTextFollowsTheCurrentDevicesControlScheme()
    {
        var action = new InputAction(
            new InputBinding("<Keyboard>/space", "PC"),
            new InputBinding("<Gamepad>/a", "Xbox"),
            new InputBinding("<Gamepad>/cross", "PS4"),
            new InputBinding("<Mouse>/leftButton", "PC"));
        // Each call re-points the device hook, so the facade reads that device when building the
        // text.
        string TextOn(InputDeviceModel device)
        {
            GetCurrentInputDeviceImpl = () => device;
            return GetActionButtonString(action);
        }

        // PC joins both PC bindings with " | ", and PS matches the "PS4" scheme; Switch is
        // expected to give only "space", and model 9, outside the enum, an empty string.
        Assert.Equal(new[] { "space | leftButton", "a", "cross", "space", "" }, new[]
        {
            TextOn(InputDeviceModel.PC), TextOn(InputDeviceModel.Xbox), TextOn(InputDeviceModel.PS), TextOn(InputDeviceModel.Switch), TextOn((InputDeviceModel)9)
        });
    }

    [Fact]
    public void ReloadAtSubsystemRegistrationDisposesOnlyALeftOverPlayerInput()
    {
        // Reading PlayerInput creates the wrapper and sets Initialized; a second read gives the
        // same instance.
        var leftOver = InputService.PlayerInput;
        Assert.True(Initialized);
        Assert.Same(leftOver, InputService.PlayerInput);
        var disposed = PlayerInput.DisposedCount;

        // DisposedCount is process-wide, so it is compared with the snapshot; Disabled being true
        // shows that Disable ran before Dispose, since Disable throws on a disposed wrapper.
        RunAtLoad(RuntimeInitializeLoadType.SubsystemRegistration);
        Assert.Equal(disposed + 1, PlayerInput.DisposedCount);
        Assert.True(leftOver.Disabled);
        Assert.False(Initialized);

        // A second reload finds nothing left over, so there is no further dispose and Initialized
        // stays false.
        RunAtLoad(RuntimeInitializeLoadType.SubsystemRegistration);
        Assert.Equal(disposed + 1, PlayerInput.DisposedCount);
        Assert.False(Initialized);
    }
}
