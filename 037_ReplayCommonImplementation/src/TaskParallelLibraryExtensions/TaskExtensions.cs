namespace Replay.Common.Implementation.TaskParallelLibraryExtensions
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides a set of methods and properties that you can use to accurately determine the state of a task
    /// </summary>
    public static class TaskExtensions
    {
        /// <summary>
        /// Returns true if a task is faulted or canceled
        /// </summary>
        /// <param name="task">Task to ckeck</param>
        /// <returns>true if a task is faulted or canceled</returns>
        public static bool IsFaultedOrCanceled(this Task task)
        {
            return task.IsFaulted || task.IsCanceled;
        }

        /// <summary>
        /// Returns true if a task is completed and was cancelled
        /// </summary>
        /// <param name="task">Task to ckeck</param>
        /// <returns>true if a task is completed and was cancelled</returns>
        public static bool IsTaskCancelled(this Task task)
        {
            if (task.IsCanceled)
                return true;
            // Flatten unwraps nested AggregateExceptions, so an OperationCanceledException thrown
            // inside a faulted task also counts as cancelled.
            if (task.Exception != null)
                return task.Exception.Flatten().InnerExceptions.OfType<OperationCanceledException>().Any();
            return false;
        }

        /// <summary>
        /// Returns true if a task is completed successfully
        /// </summary>
        /// <param name="task">Task to ckeck</param>
        /// <returns>true if a task is completed successfully</returns>
        public static bool IsCompletedSuccessfully(this Task task)
        {
            // IsCompleted alone would also be true for faulted and cancelled tasks.
            return task.Status == TaskStatus.RanToCompletion;
        }

        public static Task ContinueWithBeforeCompletion(this Task task, Action<Task> continuation)
        {
            // The returned task completes only after continuation has run. It then carries the
            // antecedent's result or fault, or the continuation's exception if that throws.
            return task.ContinueWith(
                antecedent =>
                {
                    continuation(antecedent);
                    return antecedent;
                }).Unwrap();
        }
    }
}
