/*
 * Declares a client contract for reading white-labeling information and placeholder replacements
 * from a service. Each result comes as a blocking call, a Task-returning Start call, and Cached
 * variants that take an ETag the caller already holds and return a CachedResponse wrapper.
 */
using System.Threading.Tasks;

using Replay.Common.WhiteLabeling.Contracts;
using WCFClientBase;

namespace Replay.Core.Client
{
    public interface IWhiteLabelingManagementCoreClient
    {
        /// <summary>
        /// Frees the current connection to the service (e.g. the next call will open a new connection)
        /// </summary>
        void ResetConnection();
        
        /// <summary>
        /// Blocking form; StartGetWhiteLabelingInfo returns the same result as a Task.
        /// </summary>
        Replay.Common.WhiteLabeling.Contracts.WhiteLabelingInformation GetWhiteLabelingInfo();
            
        System.Threading.Tasks.Task<Replay.Common.WhiteLabeling.Contracts.WhiteLabelingInformation> StartGetWhiteLabelingInfo();

		/// <summary>
		/// knownETag should come from an earlier response for the same data.
		/// </summary>
		WCFClientBase.CachedResponse<Replay.Common.WhiteLabeling.Contracts.WhiteLabelingInformation> CachedGetWhiteLabelingInfo(string knownETag);
            
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.WhiteLabeling.Contracts.WhiteLabelingInformation>> StartCachedGetWhiteLabelingInfo(string knownETag);

        /// <summary>
        /// Returns placeholder-to-replacement pairs, offered in the same four call forms as the
        /// white-labeling information.
        /// </summary>
        Replay.Common.WhiteLabeling.Contracts.StringToStringDictionary GetPlaceholdersReplacements();
            
        System.Threading.Tasks.Task<Replay.Common.WhiteLabeling.Contracts.StringToStringDictionary> StartGetPlaceholdersReplacements();

		WCFClientBase.CachedResponse<Replay.Common.WhiteLabeling.Contracts.StringToStringDictionary> CachedGetPlaceholdersReplacements(string knownETag);
            
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.WhiteLabeling.Contracts.StringToStringDictionary>> StartCachedGetPlaceholdersReplacements(string knownETag);
    }
}
