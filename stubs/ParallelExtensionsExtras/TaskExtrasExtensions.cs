// Stand-in for the ParallelExtensionsExtras task helpers (not served by any registry): observes, rethrows, waits for and copies a task's outcome.
namespace System.Threading.Tasks
{
    /// <summary>
    /// Extensions of <see cref="Task" />.
    /// </summary>
    public static class TaskExtrasExtensions
    {
        /// <summary>
        /// Observes the task's exception when it fails, so that it is not reported as unobserved.
        /// </summary>
        public static Task IgnoreExceptions(this Task task)
        {
            task.ContinueWith(t => { var ignored = t.Exception; },
                CancellationToken.None,
                TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.OnlyOnFaulted,
                TaskScheduler.Default);
            return task;
        }

        /// <summary>
        /// Rethrows the failure or cancellation of a completed task; does nothing when it ran to completion.
        /// </summary>
        public static void PropagateExceptions(this Task task)
        {
            if (!task.IsCompleted)
            {
                throw new InvalidOperationException("The task has not completed.");
            }

            if (task.IsFaulted || task.IsCanceled)
            {
                task.Wait();
            }
        }

        /// <summary>
        /// Waits until the task has completed, whether it ran to completion, failed or was cancelled, without throwing.
        /// </summary>
        public static void WaitForCompletionStatus(this Task task)
        {
            ((IAsyncResult)task).AsyncWaitHandle.WaitOne();
        }

        /// <summary>
        /// Gives the completion source the outcome of a completed task: its exceptions, its
        /// cancellation, or its result (the default value when the task has none of type T).
        /// </summary>
        public static bool TrySetFromTask<TResult>(this TaskCompletionSource<TResult> source, Task task)
        {
            switch (task.Status)
            {
                case TaskStatus.Faulted:
                    return source.TrySetException(task.Exception.InnerExceptions);
                case TaskStatus.Canceled:
                    return source.TrySetCanceled();
                case TaskStatus.RanToCompletion:
                    var typed = task as Task<TResult>;
                    return source.TrySetResult(typed != null ? typed.Result : default(TResult));
                default:
                    return false;
            }
        }
    }
}
