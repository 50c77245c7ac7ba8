namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the cluster, vSphere and replay engine contracts.
    /// </summary>
    public static class ManagementServiceSettings
    {
        public const string ManagementServices = "http://ralridor.com/management/api/2010/05";
    }
}
