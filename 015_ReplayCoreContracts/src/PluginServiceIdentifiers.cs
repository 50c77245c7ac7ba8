namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the events and export contracts.
    /// </summary>
    public static class PluginServiceIdentifiers
    {
        public const string ManagementServiceNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
