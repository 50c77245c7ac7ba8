namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespaces of the core's service and data contracts.
    /// </summary>
    public static class Namespaces
    {
        public const string API_NS_2010_05 = "http://ralridor.com/management/api/2010/05";

        public const string Current = "http://ralridor.com/management/api/2010/05";

        public const string DataContract = "http://ralridor.com/management/api/2010/05";

        public const string DataContracts = "http://ralridor.com/management/api/2010/05";

        public const string ManagementService = "http://ralridor.com/management/api/2010/05";

        public const string ManagementServiceNs = "http://ralridor.com/management/api/2010/05";

        public const string ReplayCoreTypesNamespace = "http://ralridor.com/management/api/2010/05";

        public const string ServiceNs = "http://ralridor.com/management/api/2010/05";
    }
}
