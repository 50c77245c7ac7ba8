/*
 * Client contract for per-volume change logging on an agent: enabling or disabling it, listing a
 * volume's change logs and deleting a single change log file. Every call is keyed by a volumeName
 * string and has a blocking form and a Task-returning form. Only the listing also has Cached forms
 * with a knownETag.
 */
using System.Threading.Tasks;
using Replay.Agent.Contracts.DriverChangeLogs;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IDriverChangeLogsManagementAgentClient
    {
        void ResetConnection();
        void EnableVolumeLogging(string volumeName);
        Task StartEnableVolumeLogging(string volumeName);
        void DisableVolumeLogging(string volumeName);
        Task StartDisableVolumeLogging(string volumeName);
        ChangeLogsCollection EnumerateDriverChangeLogs(string volumeName);
        Task<ChangeLogsCollection> StartEnumerateDriverChangeLogs(string volumeName);
        CachedResponse<ChangeLogsCollection> CachedEnumerateDriverChangeLogs(string volumeName, string knownETag);
        Task<CachedResponse<ChangeLogsCollection>> StartCachedEnumerateDriverChangeLogs(string volumeName, string knownETag);
        void DeleteDriverChangeLogFile(string volumeName, string changeLogFile);
        Task StartDeleteDriverChangeLogFile(string volumeName, string changeLogFile);
    }
}
