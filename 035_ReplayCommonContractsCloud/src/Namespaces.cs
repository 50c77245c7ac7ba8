namespace Replay.Common.Contracts.Cloud
{
    /// <summary>
    /// XML namespaces of the cloud data contracts.
    /// </summary>
    public static class Namespaces
    {
        /// <summary>
        /// The namespace of the cloud data contracts.
        /// </summary>
        public const string DataContractsNamespace = "http://backupservice.example/management/api/2010/05";
    }
}
