namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// XML namespace of the virtualization data contracts.
    /// </summary>
    public static class MasterProtocol
    {
        public const string Namespace = "http://ralridor.com/management/api/2010/05";
    }
}
