namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the O3E and Oracle contracts.
    /// </summary>
    public static class CoreContractsGlobalConstants
    {
        public const string ManagementApi2010Namespace = "http://ralridor.com/management/api/2010/05";
    }
}
