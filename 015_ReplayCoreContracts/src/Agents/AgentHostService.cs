namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// XML namespace of the agents' data contracts.
    /// </summary>
    public static class AgentHostService
    {
        public const string ContractXmlNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
