namespace Replay.Common.Contracts
{
    /// <summary>
    /// XML namespaces of the data contracts, by API version.
    /// </summary>
    public static class ContractNamespace
    {
        public const string V_2010_05 = "http://ralridor.com/management/api/2010/05";
    }
}
