using Replay.ServiceHost.Contracts.Services;

namespace Replay.Agent.Contracts.CoreCallback
{
    /// <summary>
    /// Calls the core back at its configured addresses so that the core learns of this agent.
    /// </summary>
    public interface ICoreCallbackService : IConfigurableService<CoreCallbackServiceConfiguration>
    {
    }
}
