namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// XML namespace of the recovery point contracts.
    /// </summary>
    public static class ReplayDataContractNamespace
    {
        public const string Value = "http://ralridor.com/management/api/2010/05";
    }
}
