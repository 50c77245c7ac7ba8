namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// XML namespaces of the recovery point contracts by API version.
    /// </summary>
    public static class HttpApiVersions
    {
        public const string v20100501 = "http://ralridor.com/management/api/2010/05";
    }
}
