/*
 * Declares the four input device models and a one-value action type enum.
 */
namespace Undying.Utility
{
    public enum InputDeviceModel
    {
        PC,
        Xbox,
        PS,
        Switch
    }

    public enum MainPlayerInputActionType
    {
        None
    }
}
