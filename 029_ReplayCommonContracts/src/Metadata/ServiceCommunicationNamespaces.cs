namespace Replay.Common.Contracts.Metadata
{
    /// <summary>
    /// XML namespace of the metadata data contracts.
    /// </summary>
    public static class ServiceCommunicationNamespaces
    {
        public const string CoreWebApiNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
