/*
 * Declares a character interface with no members, so any class can implement it.
 */
namespace Undying.GameCharacter
{
    public interface ICharacter
    {
    }
}
