using System.Security.Cryptography.X509Certificates;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Cloud.Credentials;
using Replay.Common.Contracts.Cloud.WindowsAzure;

namespace Replay.Core.Contracts.Cloud.Deployment
{
    /// <summary>
    /// Data contract which is used to get available items from Azure account.
    /// Used as a single parameter for the 
    /// <see cref="IAzureResourceManagerCloudService.GetAvailableStorageAccounts"/>, <see cref="IAzureResourceManagerCloudService.GetLocations"/>
    /// methods.
    /// </summary>
    public class AzureRequest
    {
        #region properties

        /// <summary>
        /// Gets a value which represents <see cref="System.Security.Cryptography.X509Certificates.X509Certificate2"/> object which will be used as an authenticator.
        /// </summary>
        public AzureCertificateCredentials AzureCertificateCredentials { get; set; }

        /// <summary>
        /// Gets a list collection which represents Azure account management information.
        /// </summary>
        public AzureManagementOptionsCollection AzureManagementInfo { get; set; }
        #endregion
    }
}
