namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the agents' data contracts.
    /// </summary>
    public static class ServiceNS
    {
        public const string ManagementService = "http://ralridor.com/management/api/2010/05";
    }
}
