namespace Replay.Common.Contracts
{
    /// <summary>
    /// XML namespaces of the data contracts.
    /// </summary>
    public static class DataContractNamespaces
    {
        public const string Management = "http://ralridor.com/management/api/2010/05";
    }
}
