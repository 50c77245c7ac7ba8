namespace Cloud.Common.Communication.WebApi
{
    using Contracts.Common;
    using System.Net.Http;

    /// <summary>
    /// Cloud service for uniform initialization through <see cref="IWebApiServiceFactory{T}"/>
    /// </summary>
    public interface IWebApiCloudService : ICloudService
    {
        /// <summary>
        /// Is service initialized?
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Full service endpoint
        /// </summary>
        string ServiceEndpoint { get; }

        /// <summary>
        /// Initializes the cloud service
        /// </summary>
        /// <param name="httpClient">HttpClient used for construction of URLs</param>
        /// <param name="authenticationHeaderResolver">Authentication header resolver (if no authentication is needed pass null)</param>
        void Initialize(HttpClient httpClient, IAuthenticationHeaderResolver authenticationHeaderResolver);
    }
}
