/*
 * An empty ScriptableObject base that adds no members, so subclasses get only ScriptableObject
 * behavior from it.
 */
using UnityEngine;
using UnityEngine.ResourceManagement.ResourceLocations;
using UnityEngine.ResourceManagement.ResourceProviders;
using Cysharp.Threading.Tasks;
using Undying.Service;

namespace Undying.Service
{
    public class BaseService : ScriptableObject
    {
    }
}
