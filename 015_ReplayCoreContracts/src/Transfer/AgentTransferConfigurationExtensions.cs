/*
 * Tells whether a transfer configuration equals a freshly constructed one, using
 * AgentTransferConfiguration's own Equals on the new instance.
 */
namespace Replay.Core.Contracts.Transfer
{
    public static class AgentTransferConfigurationExtensions
    {
        public static bool IsDefault(this AgentTransferConfiguration agentTransferConfiguration)
        {
            return new AgentTransferConfiguration().Equals(agentTransferConfiguration);
        }
    }
}
