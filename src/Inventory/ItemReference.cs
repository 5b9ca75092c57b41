/*
 * Declares an empty class; the tests tell its instances apart only by reference.
 */
namespace Undying.Inventory
{
    public class ItemReference
    {
    }
}
