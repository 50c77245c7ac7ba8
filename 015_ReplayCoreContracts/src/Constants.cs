namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespaces and HTTP methods of the core's management contracts.
    /// </summary>
    public static class Constants
    {
        public const string ManagementNamespace = "http://ralridor.com/management/api/2010/05";

        public const string ManagementApiNamespace = "http://ralridor.com/management/api/2010/05";

        public const string ManagementApiNameSpaceVersion20100501 = "http://ralridor.com/management/api/2010/05";

        public const string ServiceNamespace = "http://ralridor.com/management/api/2010/05";

        public const string RESTfulActionPost = "POST";

        public const string RESTfulActionPut = "PUT";

        public const string RESTfulActionDelete = "DELETE";
    }
}
