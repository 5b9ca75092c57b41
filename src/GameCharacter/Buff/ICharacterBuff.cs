/*
 * Declares a buff interface with no members, so any class can implement it.
 */
namespace Undying.GameCharacter.Buff
{
    public interface ICharacterBuff
    {
    }
}
