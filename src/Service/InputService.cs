/*
 * Static input facade: other code assigns the Impl delegates, and the wrappers here forward device
 * queries, button sprites, rebinding, binding lookups, listener registration and HUD hover state
 * to them. Wrappers that call Invoke directly throw NullReferenceException while their delegate is
 * unassigned, the ones using ?. return null or do nothing, and CurrentInputDevice reads as PC. The
 * only state owned here is a global::PlayerInput instance created on first read, which Reload
 * releases when play starts.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.InputSystem;
using Undying.Utility;

namespace Undying.Service
{
    public static class InputService
    {
        public static Func<InputDeviceModel> GetCurrentInputDeviceImpl;
        public static Action<InputDeviceModel> SetCurrentInputDeviceImpl;
        public static Func<string,InputDeviceModel,Sprite> GetButtonSpriteByNameImpl;
        public static Func<MainPlayerInputActionType,InputDeviceModel, Sprite> GetButtonSpriteByInputActionTypeImpl;
        public static Func<string,UniTask<string>> RebindImpl;
        public static Func<string, string> GetInputBindValueImpl;
        public static Func<string, string> GetInputDefaultBindValueImpl;
        public static Func<string, string> GetLastInputBindValueImpl;
        public static Action ClearAllRebindingImpl;
        public static Func<bool> CheckAllBindingAvailableImpl;
        public static Action SaveCurrentRebindsImpl;
        public static Action AbortUnsavedRebindsImpl;
        public static Action<IInputDeviceChangeListener> RegisterInputDeviceChangeListenerImpl;
        public static Action<IInputDeviceChangeListener> UnregisterInputDeviceChangeListenerImpl;
        public static Action UnregisterAllInputDeviceChangeListenerImpl;
        public static Action ClearOperationTipButtonNameCacheImpl;
        public static Func<InputAction, InputDeviceModel,string> GetActionButtonDisplayStringImpl;
        public static Action<bool> SetMouseHoverHudImpl;
        public static Func<bool> CheckMouseHoverHudImpl;
        /// <summary>
        /// Null until PlayerInput is first read and again after Reload; Initialized reports on this
        /// field.
        /// </summary>
        private static global::PlayerInput _playerInput;

        /// <summary>
        /// Runs at subsystem registration, before scenes load, so an instance that outlived a
        /// previous play session (statics survive when domain reload is disabled) is released and
        /// the next read builds a new one.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
        private static void Reload()
        {
            // Tests the field, not the property, whose getter would create an instance to dispose;
            // disables the asset before disposing it.
            if (_playerInput != null)
            {
                PlayerInput.Disable();
                PlayerInput.Dispose();
                _playerInput = null;
            }
        }

        public static InputDeviceModel CurrentInputDevice
        {
            get => GetCurrentInputDeviceImpl != null ? GetCurrentInputDeviceImpl() : InputDeviceModel.PC;
            // The setter has no fallback and needs SetCurrentInputDeviceImpl assigned.
            set => SetCurrentInputDeviceImpl.Invoke(value); 
        }

        /// <summary>
        /// Created on first read and reused afterwards; reading it is what makes Initialized true.
        /// </summary>
        public static global::PlayerInput PlayerInput => _playerInput ??= new global::PlayerInput();

        public static bool Initialized => _playerInput != null;

        public static Sprite GetButtonSpriteByName(string buttonName,InputDeviceModel device = InputDeviceModel.PC)
        {
            // Returns null rather than throwing when no lookup is assigned.
            return GetButtonSpriteByNameImpl?.Invoke(buttonName, device);
        }

        public static Sprite GetButtonSpriteByInputActionType(MainPlayerInputActionType inputAction,InputDeviceModel device = InputDeviceModel.PC)
        {
            return GetButtonSpriteByInputActionTypeImpl.Invoke(inputAction, device);
        }

        public static UniTask<string> Rebind(string bindingPath)
        {
            return RebindImpl.Invoke(bindingPath);
        }

        public static void ClearOperationTipButtonNameCache()
        {
            ClearOperationTipButtonNameCacheImpl?.Invoke();
        }

        public static string GetInputBindValue(string bindingPath)
        {
            return GetInputBindValueImpl.Invoke(bindingPath);
        }
        
        public static string GetInputDefaultBindValue(string bindingPath)
        {
            return GetInputDefaultBindValueImpl.Invoke(bindingPath);
        }

        public static string GetSavedInputBindValue(string bindingPath)
        {
            return GetLastInputBindValueImpl.Invoke(bindingPath);
        }

        public static void ClearAllRebinding()
        {
            ClearAllRebindingImpl.Invoke();
        }

        public static bool CheckAllBindingAvailable()
        {
            return CheckAllBindingAvailableImpl.Invoke();
        }

        public static void SaveCurrentRebinds()
        {
            SaveCurrentRebindsImpl.Invoke();
        }

        public static void AbortUnsavedRebinds()
        {
            AbortUnsavedRebindsImpl.Invoke();
        }

        /// <summary>
        /// Takes the device explicitly and defers to a delegate, whereas GetActionButtonString
        /// below works from CurrentInputDevice on its own.
        /// </summary>
        public static string GetActionButtonDisplayString(InputAction action,InputDeviceModel currentDeviceModel)
        {
            return GetActionButtonDisplayStringImpl.Invoke(action, currentDeviceModel);
        }
        
        /// <summary>
        /// Builds the label locally, choosing the binding group from the current device: PC, Xbox
        /// or PS4, with interactions left out of the string. A device value outside the switch
        /// returns the empty string.
        /// </summary>
        public static string GetActionButtonString(InputAction action)
        {
            var buttonName = string.Empty;

            var displayOption = InputBinding.DisplayStringOptions.DontIncludeInteractions;

            switch (CurrentInputDevice)
            {
                case InputDeviceModel.PC:
                    buttonName = action.GetBindingDisplayString(displayOption, "PC");
                    break;
                case InputDeviceModel.Xbox:
                    buttonName = action.GetBindingDisplayString(displayOption, "Xbox");
                    break;
                case InputDeviceModel.PS:
                    buttonName = action.GetBindingDisplayString(displayOption, "PS4");
                    break;
                case InputDeviceModel.Switch:
                    // Switch bypasses binding groups and uses the display name of the first
                    // resolved control, so the action needs at least one control.
                    buttonName = action.controls[0].displayName;
                    break;
            }

            return buttonName;
        }

        /// <summary>
        /// Adding or removing a single listener does nothing while unassigned, but removing all
        /// listeners requires its delegate.
        /// </summary>
        public static void RegisterInputDeviceChangeListener(IInputDeviceChangeListener listener) {
            RegisterInputDeviceChangeListenerImpl?.Invoke(listener);
        }

        public static void UnregisterInputDeviceChangeListener(IInputDeviceChangeListener listener)
        {
            UnregisterInputDeviceChangeListenerImpl?.Invoke(listener);
        }

        public static void UnregisterAllInputDeviceChangeListener()
        {
            UnregisterAllInputDeviceChangeListenerImpl.Invoke();
        }

        public static void SetMouseHoverHud(bool value)
        {
            SetMouseHoverHudImpl.Invoke(value);
        }

        public static bool CheckMouseHoverHud()
        {
            return CheckMouseHoverHudImpl.Invoke();
        }
    }
}
