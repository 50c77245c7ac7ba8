namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the Oracle and push install contracts.
    /// </summary>
    public static class XmlIds
    {
        public const string SchemaNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
