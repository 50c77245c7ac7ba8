using System.ServiceModel.Web;

namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// Constants specific for Cloud.Common library.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Namespace for contracts in Cloud.
        /// </summary>
        public const string Namespace = "http://portal.example/v7/2016/03";

        /// <summary>
        /// Namespace for service replay.
        /// </summary>
        public const string ReplayNamespace = "http://management.example/management/api/2010/05";

        /// <summary>
        /// Namespace for public cloud.
        /// </summary>
        public const string SaaSNamespace = "saas";

        /// <summary>
        /// Namespace for DRaaS cloud.
        /// </summary>
        public const string DRaaSNamespace = "draas";

        /// <summary>
        /// Authentication header name.
        /// </summary>
        public const string AuthenticationHeaderName = "Authorization";

        /// <summary>
        /// JWT authentication scheme name, which is located in <see cref="AuthenticationHeaderName"/> header.
        /// </summary>
        public const string JwtAuthenticationSchemeName = "Bearer";

        /// <summary>
        /// User context header name.
        /// </summary>
        public const string UserContextHeaderName = "rr-uc";

        /// <summary>
        /// Specifies WCF default web message format.
        /// </summary>
        public const WebMessageFormat DefaultWebMessageFormat = WebMessageFormat.Json;

        /// <summary>
        /// Name of application for Application Manager (clients API).
        /// </summary>
        public const string ApplicationManagerApplication = "ApplicationManager";

        /// <summary>
        /// Name of application for Storage API (cloud storages).
        /// </summary>
        public const string StorageApplication = "Storage";

        /// <summary>
        /// Name of application for Services App (cloud services).
        /// </summary>
        public const string ServicesApplication = "Services";

        /// <summary>
        /// Name of application for Tests App (cloud tests).
        /// </summary>
        public const string TestsApplication = "Tests";
    }
}
