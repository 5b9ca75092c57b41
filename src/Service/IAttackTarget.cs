/*
 * Declares an interface with no members, so any class can implement it.
 */
namespace Undying.Service
{
    public interface IAttackTarget
    {
    }
}
