namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespaces of the core's data contracts.
    /// </summary>
    public static class ReplayConstants
    {
        public const string DataContractNamespace = "http://ralridor.com/management/api/2010/05";

        public const string DefaultDataContractNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
