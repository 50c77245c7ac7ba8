/*
 * Defines the client contract for reporting and reading push-install progress by job id. It has a
 * setter taking message type, progress and message, and a status getter with plain, async and
 * ETag-cached forms.
 */
using WCFClientBase;
using WCF = WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Push install Communication Core client interface.
    /// </summary>
    public interface IPushInstallCommunicationCoreClient
    {
        void ResetConnection();
        /// <summary>
        /// Every value, including progress, is passed as a string, while the status read back by
        /// GetInstallationStatus is an int.
        /// </summary>
        void SetInstallationProgress(string jobId, string messageType, string progress, string message);
        System.Threading.Tasks.Task StartSetInstallationProgress(string jobId, string messageType, string progress, string message);
        int GetInstallationStatus(string jobId);
        System.Threading.Tasks.Task<int> StartGetInstallationStatus(string jobId);
        CachedResponse<int> CachedGetInstallationStatus(string jobId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<int>> StartCachedGetInstallationStatus(string jobId, string knownETag);
    }
}
