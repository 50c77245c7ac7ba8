namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the compatible operating systems provider.
    /// </summary>
    public interface ICompatibleOperatingSystemsProvider
    {
        /// <summary>
        /// Cheks if operation system is supported.
        /// </summary>
        /// <param name="agentType">Agent type</param>
        /// <param name="operatingSystem">Operation system code.</param>
        /// <returns>True - if operating system is supported.</returns>
        bool IsOperatingSystemSupported(AgentType agentType, string operatingSystem);
    }
}
