namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespaces of the core's service contracts.
    /// </summary>
    public static class ServiceContractConstants
    {
        public static class Core
        {
            public const string ManagementNamespace = "http://ralridor.com/management/api/2010/05";
        }
    }
}
