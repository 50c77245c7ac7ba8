namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// XML namespace of the transfer contracts.
    /// </summary>
    public static class CoreContracts
    {
        public const string ManagementApiNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
