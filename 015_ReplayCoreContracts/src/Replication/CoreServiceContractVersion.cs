namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// XML namespace of the replication contracts.
    /// </summary>
    public static class CoreServiceContractVersion
    {
        public const string Namespace = "http://ralridor.com/management/api/2010/05";
    }
}
