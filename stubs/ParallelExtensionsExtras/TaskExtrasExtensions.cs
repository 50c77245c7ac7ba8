// Stand-in for the ParallelExtensionsExtras task helpers (not served by any registry): observes a task's failure.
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
    }
}
