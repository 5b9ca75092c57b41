// Stand-in for the Addressables package's resource-management types, which no package registry
// serves. Not the package: the handle is only handed through, and the two namespaces that
// BaseService imports exist with one empty type each.
namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle
    {
    }
}

namespace UnityEngine.ResourceManagement.ResourceLocations
{
    public interface IResourceLocation
    {
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public interface IResourceProvider
    {
    }
}
