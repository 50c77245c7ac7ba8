namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Default values of the agent descriptor.
    /// </summary>
    public static class AgentConstants
    {
        public const uint DefaultSshPort = 22;
    }
}
