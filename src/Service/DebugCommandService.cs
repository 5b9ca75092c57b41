/*
 * Registers console commands through an ICommandAddHandler instance and reports whether the
 * console is open. The AddCommand overloads take zero to three typed arguments and call
 * CommandAddHandler directly. They throw NullReferenceException if it is unset, so the handler
 * must be assigned before any command is added. CheckConsoleOpened instead returns false when
 * there is no implementation.
 */
using System;

namespace Undying.Service
{
    public static class DebugCommandService
    {
        public static ICommandAddHandler CommandAddHandler;
        public static Func<bool> CheckConsoleOpenedImpl;
        public static void AddCommand(string command, string description, Action method) {
            CommandAddHandler.AddCommand(command, description, method);
        }

        public static void AddCommand<T>(string command, string description, Action<T> method) {
            CommandAddHandler.AddCommand<T>(command, description, method);
        }

        public static void AddCommand<T1, T2>(string command, string description, Action<T1, T2> method) {
            CommandAddHandler.AddCommand<T1, T2>(command, description, method);
        }

        public static void AddCommand<T1, T2, T3>(string command, string description, Action<T1, T2, T3> method) {
            CommandAddHandler.AddCommand<T1, T2, T3>(command, description, method);
        }

        public static bool CheckConsoleOpened() {
            if (CheckConsoleOpenedImpl == null) {
                return false;
            }

            return CheckConsoleOpenedImpl.Invoke();
        }
    }
}
