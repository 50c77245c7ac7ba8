namespace Cloud.DRaaS.Common.Contracts.Core
{
    /// <summary>
    /// Constants shared by the data contracts of the DRaaS services.
    /// </summary>
    public static class CoreConstants
    {
        public const string DataContractNamespace = "http://contracts.example/v7/2016/03";
    }
}
