// Stand-in for the Unity Input System package (UnityEngine.InputSystem), which no package registry
// serves. Not the package: an action holds the bindings it is made with, and each binding's path
// resolves to a control named by the path's last part ("<Keyboard>/space" gives "space").
using System.Linq;

namespace UnityEngine.InputSystem
{
    public struct InputBinding
    {
        public string path;
        /// <summary>
        /// The control schemes the binding belongs to, separated by ';'.
        /// </summary>
        public string groups;

        public InputBinding(string path, string groups)
        {
            this.path = path;
            this.groups = groups;
        }

        public enum DisplayStringOptions
        {
            DontIncludeInteractions = 1
        }
    }

    public class InputControl
    {
        internal InputControl(string path)
        {
            displayName = path.Substring(path.LastIndexOf('/') + 1);
        }

        public string displayName { get; }
    }

    public class InputAction
    {
        public InputAction(params InputBinding[] bindings)
        {
            this.bindings = bindings;
            controls = bindings.Select(binding => new InputControl(binding.path)).ToArray();
        }

        public InputBinding[] bindings { get; }
        public InputControl[] controls { get; }
    }

    public static class InputActionRebindingExtensions
    {
        /// <summary>
        /// The names of the controls bound in the given control scheme, joined by " | "; empty
        /// when no binding is in that scheme. The stand-in's bindings have no interactions to leave
        /// out.
        /// </summary>
        public static string GetBindingDisplayString(this InputAction action, InputBinding.DisplayStringOptions options, string group)
        {
            return string.Join(" | ", action.bindings
                .Where(binding => binding.groups.Split(';').Contains(group))
                .Select(binding => new InputControl(binding.path).displayName));
        }
    }
}
