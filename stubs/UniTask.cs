// Stand-in for UniTask (Cysharp.Threading.Tasks), which no package registry serves: an awaitable
// that hands on to the System.Threading.Tasks task it wraps.
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    public readonly struct UniTask
    {
        private readonly Task task;

        public UniTask(Task task)
        {
            this.task = task;
        }

        public TaskAwaiter GetAwaiter() => task.GetAwaiter();
    }

    public readonly struct UniTask<T>
    {
        private readonly Task<T> task;

        public UniTask(Task<T> task)
        {
            this.task = task;
        }

        public TaskAwaiter<T> GetAwaiter() => task.GetAwaiter();
    }
}
