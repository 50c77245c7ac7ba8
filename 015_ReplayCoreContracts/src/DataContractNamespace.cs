namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the mailbox restore and mount contracts.
    /// </summary>
    public static class DataContractNamespace
    {
        public const string ApiDataContracts = "http://ralridor.com/management/api/2010/05";
    }
}
