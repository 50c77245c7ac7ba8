using Replay.ServiceHost.Contracts.Services;

namespace Replay.Agent.Contracts.Settings
{
    /// <summary>
    /// Reads and writes the agent's general settings.
    /// </summary>
    public interface IAgentSettingsService : IConfigurableService<AgentSettings>
    {
    }
}
