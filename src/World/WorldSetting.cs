/*
 * Declares an empty settings struct, a one-value enum and an empty class.
 */
namespace Undying.World
{
    public struct WorldSetting
    {
    }

    public enum SettingType
    {
        None
    }

    public class SettingItem
    {
    }
}
