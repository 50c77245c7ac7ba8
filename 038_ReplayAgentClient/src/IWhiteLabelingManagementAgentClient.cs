/*
 * Declares two read operations for white-labeling data: the WhiteLabelingInformation record and a
 * string-to-string map of placeholder replacements. Each read comes in three forms: blocking,
 * Task-returning with a Start prefix, and a Cached form that takes a knownETag and returns a
 * CachedResponse.
 */
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.WhiteLabeling.Contracts;

namespace Replay.Agent.Client
{
    public interface IWhiteLabelingManagementAgentClient
    {
        void ResetConnection();

        WhiteLabelingInformation GetWhiteLabelingInfo();
        System.Threading.Tasks.Task<WhiteLabelingInformation> StartGetWhiteLabelingInfo();
        CachedResponse<WhiteLabelingInformation> CachedGetWhiteLabelingInfo(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<WhiteLabelingInformation>> StartCachedGetWhiteLabelingInfo(string knownETag);

        StringToStringDictionary GetPlaceholdersReplacements();
        System.Threading.Tasks.Task<StringToStringDictionary> StartGetPlaceholdersReplacements();
        CachedResponse<StringToStringDictionary> CachedGetPlaceholdersReplacements(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<StringToStringDictionary>> StartCachedGetPlaceholdersReplacements(string knownETag);
    }
}
