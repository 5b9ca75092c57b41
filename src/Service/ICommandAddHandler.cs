/*
 * Registers a named command with a description and a handler that takes zero to three typed
 * arguments.
 */
using System;

namespace Undying.Service
{
    public interface ICommandAddHandler
    {
        public void AddCommand(string command,string description, Action method);
        public void AddCommand<T>(string command,string description, Action<T> method);
        public void AddCommand<T1,T2>(string command, string description, Action<T1,T2> method);
        public void AddCommand<T1,T2,T3>(string command,string description, Action<T1,T2,T3> method);
    }
}
