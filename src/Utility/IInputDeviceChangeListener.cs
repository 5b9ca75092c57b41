/*
 * Declares a listener interface with no members, so any class can implement it.
 */
namespace Undying.Utility
{
    public interface IInputDeviceChangeListener
    {
    }
}
