/*
 * Declares an empty class; the tests compare its instances only by reference.
 */
namespace Undying.Save
{
    public class EndlessModeRecord
    {
    }
}
