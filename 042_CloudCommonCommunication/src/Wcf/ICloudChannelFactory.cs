namespace Cloud.Common.Communication.Wcf
{
    using System.Net.Http.Headers;
    using System.Security.Cryptography.X509Certificates;
    using Contracts.Common;

    /// <summary>
    /// Factory for creating proxies to Wcf services  
    /// </summary>
    /// <typeparam name="T">Type of the service</typeparam>
    public interface ICloudChannelFactory<T> where T : ICloudService
    {
        /// <summary>
        /// Service base address
        /// </summary>
        string BaseAddress { get; }

        /// <summary>
        /// Creates channel without authentication
        /// </summary>
        /// <remarks>Only for unit tests or when communicating with on-prem bellevio in a farm service</remarks>
        /// <returns>Instance of <see cref="T"/> class</returns>
        T CreateChannel();

        /// <summary>
        /// Creates Tcp channel without authentication
        /// </summary>
        /// <remarks>Only for unit tests or when communicating with on-prem bellevio in a farm service</remarks>
        /// <returns>Instance of <see cref="T"/> class</returns>
        T CreateTcpChannel();
        
        /// <summary>
        /// Creates channel with specified authentication
        /// </summary>
        /// <remarks>Channel won't be even created if it is not possible to retrieve Authentication header.</remarks>
        /// <param name="authenticationHeader">Authentication header</param>
        /// <returns>Instance of <see cref="T"/> class</returns>
        T CreateChannel(AuthenticationHeaderValue authenticationHeader);
        
        /// <summary>
        /// Creates channel with certificate authentication
        /// </summary>
        /// <param name="clientCertificate">Client certificate</param>
        /// <returns>Instance of <see cref="T"/> class</returns>
        T CreateChannel(X509Certificate2 clientCertificate);

        /// <summary>
        /// Creates channel with default certificate
        /// </summary>
        /// <returns>Instance of <see cref="T"/> class</returns>
        T CreateChannelWithDefaultCertificate();
    }
}
