/*
 * Formats a cleaner run as one log line holding the start and end times, the file count, and byte
 * counts rendered by BytesFormatter.
 */
namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
    using System.Globalization;

    using Replay.Common.O3E.Phantom.Contracts.Storage;

    public static class O3EStorageGroupCleanerRunInfoExtensions
    {
        public static string ToStringForLogs(this O3EStorageGroupCleanerRunInfo info)
        {
            // The completion-time segment is included only when EndTime is something other than
            // the literal "Unknown"; otherwise that slot holds an empty string.
            var isRunning = info.EndTime != "Unknown";
            return string.Format(
                CultureInfo.InvariantCulture,
                "['{0}', '{1}']{2} Files Processed {3}, Processed {4}, Reclaimed {5}",
                    info.StartTime, 
                    info.EndTime,
                    isRunning ? string.Format(CultureInfo.InvariantCulture, " Completion Time  {0},", info.CompletionTime) : string.Empty,
                    info.FilesProcessed,
                    BytesFormatter.Format(info.BytesProcessed),
                    BytesFormatter.Format(info.BytesReclaimed));
        }
    }
}
