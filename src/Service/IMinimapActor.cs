/*
 * Declares a memberless interface, the type of a minimap marker's Owner.
 */
namespace Undying.Service
{
    public interface IMinimapActor
    {
    }
}
