namespace Cloud.Common.Contracts
{
    /// <summary>
    /// Data contract namespaces shared by the cloud messages.
    /// </summary>
    public static class ContractNamespaces
    {
        public const string LicensePortalContract2016v3 = "http://licenseportal.example/v7/2016/03";

        public const string LrsWebService20100501Xml = "http://management.example/management/api/2010/05";
    }
}
