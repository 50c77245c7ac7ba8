namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the Exchange, mailbox restore and logging contracts.
    /// </summary>
    public static class Constant
    {
        public const string ApiNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
