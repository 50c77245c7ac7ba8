namespace Replay.Common.Contracts
{
    /// <summary>
    /// XML namespaces of the transfer and rollback data contracts.
    /// </summary>
    public static class Namespaces
    {
        public const string ApiProtocol2010_05 = "http://ralridor.com/management/api/2010/05";
    }
}
