// Namespaces that the services import and that hold no type of this layer.
namespace Undying.Battle
{
}

namespace Undying.Player
{
}
