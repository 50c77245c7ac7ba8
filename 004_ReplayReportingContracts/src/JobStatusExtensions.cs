/*
 * Sorts JobStatus values into completed, started and running groups.
 */
namespace Replay.Reporting.Contracts
{
    public static class JobStatusExtensions
    {
        /// <summary>
        /// Succeeded, Canceled and Failed are the completed states. Every other value falls through
        /// and returns false.
        /// </summary>
        public static bool IsCompleted(this JobStatus status)
        {
            switch (status)
            {
                case JobStatus.Succeeded:
                case JobStatus.Canceled:
                case JobStatus.Failed:
                    return true;
            }

            return false;
        }

        public static bool HasStarted(this JobStatus status)
        {
            // Any status other than Pending or Queued counts as started, so completed statuses
            // also return true.
            return status != JobStatus.Pending && status != JobStatus.Queued;
        }

        public static bool IsRunningJobStatus(this JobStatus status)
        {
            return status == JobStatus.Running || status == JobStatus.Starting || status == JobStatus.Completing ||
                   status == JobStatus.Waiting || status == JobStatus.Paused;
        }
    }
}
