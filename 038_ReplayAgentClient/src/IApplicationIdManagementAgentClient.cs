/*
 * Client contract that returns an application Guid, blocking or as a Task, with Cached forms
 * taking a knownETag, plus ResetConnection.
 */
using System;
using System.Threading.Tasks;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IApplicationIdManagementAgentClient
    {
        void ResetConnection();
        Guid GetId();
        Task<Guid> StartGetId();
        CachedResponse<Guid> CachedGetId(string knownETag);
        Task<CachedResponse<Guid>> StartCachedGetId(string knownETag);
    }
}
