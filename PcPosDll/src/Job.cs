using System;
using System.Threading;
using System.Threading.Tasks;

namespace PcPosDll
{
    /// <summary>
    /// A named background job: Wait tells whether it finished in time, and afterwards IsCompleted,
    /// IsFaulted, IsCanceled and IsTimeOut say how the wait ended.
    /// </summary>
    public class Job
    {
        protected readonly Task Task;

        public string Name { get; }

        /// <summary>
        /// Jobs are built only by Run, which has already started the task, so Task is never in an
        /// unstarted state.
        /// </summary>
        protected Job(Task task, string name)
        {
            Task = task;
            Name = name;
        }

        /// <summary>
        /// Only RanToCompletion counts, so a faulted or cancelled task leaves this false.
        /// </summary>
        public bool IsCompleted => Task.Status == TaskStatus.RanToCompletion;
        public bool IsFaulted => Task.IsFaulted;
        public bool IsCanceled { get; private set; }
        public bool IsTimeOut { get; private set; }

        public static Job Run(Action action, string name = null, JobCancellationTokenSource cancel = null, object state = null)
        {
            // LongRunning asks for a dedicated thread, which suits actions that block for a long
            // time on a port or socket.
            return new Job(Task.Factory.StartNew(() => action(), TaskCreationOptions.LongRunning), name);
        }

        public static Job<T> Run<T>(Func<T> function, string name = null, JobCancellationTokenSource cancel = null, object state = null)
        {
            return new Job<T>(Task.Factory.StartNew(() => function(), TaskCreationOptions.LongRunning), name);
        }

        public void Wait()
        {
            // Unlike Wait(timeout, cancel), this overload lets a fault escape as
            // AggregateException.
            Task.Wait();
        }

        public bool Wait(int timeout)
        {
            return Wait(timeout, null);
        }

        public bool Wait(JobCancellationTokenSource cancel)
        {
            // Timeout.Infinite is -1, so this returns only when the task ends or cancel is set.
            return Wait(Timeout.Infinite, cancel);
        }

        /// <summary>
        /// True when the job ran to completion within timeout ms and before cancel was set.
        /// </summary>
        public bool Wait(int timeout, JobCancellationTokenSource cancel)
        {
            // The flags are reset on every call, so they describe only the most recent wait.
            IsTimeOut = IsCanceled = false;
            try
            {
                // Task.Wait throws OperationCanceledException when the token fires first, and
                // AggregateException when the task has faulted.
                if (Task.Wait(timeout, cancel?.Token ?? CancellationToken.None))
                    return true;
                IsTimeOut = true;
            }
            catch (OperationCanceledException)
            {
                IsCanceled = true;
            }
            catch (AggregateException)
            {
            }
            // A timeout, a cancel and a fault all end up here. A fault leaves IsTimeOut and
            // IsCanceled false, so only IsFaulted tells it apart.
            return false;
        }
    }

    public class Job<T> : Job
    {
        internal Job(Task<T> task, string name) : base(task, name)
        {
        }

        /// <summary>
        /// Reading Result blocks until the task ends and throws AggregateException if the task
        /// faulted.
        /// </summary>
        public T Result => ((Task<T>)Task).Result;
    }

    public class JobCancellationTokenSource : IDisposable
    {
        private readonly CancellationTokenSource _source = new CancellationTokenSource();

        public CancellationToken Token => _source.Token;

        public bool IsCancellationRequested => _source.IsCancellationRequested;

        public void Cancel()
        {
            _source.Cancel();
        }

        public void Dispose()
        {
            // After Dispose, reading Token or calling Cancel on this source throws
            // ObjectDisposedException.
            _source.Dispose();
        }
    }
}
