// Stand-in for the engine's timeline player (UnityEngine.Playables), which no package registry
// serves. Not the engine: a component that cutscene code hands through.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Component
    {
    }
}
