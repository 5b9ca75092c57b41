/*
 * Declares an interface with no members, so any class can implement it.
 */
namespace Undying.Inventory
{
    public interface IDisassembleData
    {
    }
}
