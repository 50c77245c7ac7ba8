namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the credentials, encryption, export and metadata contracts.
    /// </summary>
    public static class ProvisioningNamespaces
    {
        public const string ApiNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
