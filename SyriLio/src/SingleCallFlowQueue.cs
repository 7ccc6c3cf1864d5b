using System;
using System.Threading.Tasks;

namespace SyriLio
{
    /// <summary>
    /// Runs one call at a time: callers that come while a call is in flight share its task; the
    /// first call after it has finished starts a new one.
    /// </summary>
    public class SingleCallFlowQueue<T>
    {
        private readonly Func<Task<T>> call;
        private readonly object locker = new object();
        private Task<T> running;

        public SingleCallFlowQueue(Func<Task<T>> call)
        {
            this.call = call;
        }

        public Task<T> Call()
        {
            lock (locker)
            {
                if (running == null || running.IsCompleted)
                {
                    running = Task.Run(call);
                }
                return running;
            }
        }
    }
}
