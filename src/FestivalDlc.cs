/*
 * Declares the festival DLC enum, whose only value here is None.
 */
namespace Undying
{
    public enum FestivalDlc
    {
        None
    }
}
