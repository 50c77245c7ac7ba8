/*
 * Client contract for running a command on an Exchange server through the agent.
 * ExecuteExchangeServerCommand sends an ExchangeServerCommandRequest,
 * GetExchangeServerCommandStatus reads the status back, and CancelExchangeServerCommand takes no
 * arguments. Each call is blocking or Task-returning, and only the status read also has Cached
 * forms with a knownETag.
 */
using System.Threading.Tasks;
using Replay.Agent.Contracts.Exchange;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IExchangeServerManagementAgentClient
    {
        void ResetConnection();
        void ExecuteExchangeServerCommand(ExchangeServerCommandRequest request);
        Task StartExecuteExchangeServerCommand(ExchangeServerCommandRequest request);
        ExchangeServerCommandStatus GetExchangeServerCommandStatus();
        Task<ExchangeServerCommandStatus> StartGetExchangeServerCommandStatus();
        CachedResponse<ExchangeServerCommandStatus> CachedGetExchangeServerCommandStatus(string knownETag);
        Task<CachedResponse<ExchangeServerCommandStatus>> StartCachedGetExchangeServerCommandStatus(string knownETag);
        void CancelExchangeServerCommand();
        Task StartCancelExchangeServerCommand();
    }
}
