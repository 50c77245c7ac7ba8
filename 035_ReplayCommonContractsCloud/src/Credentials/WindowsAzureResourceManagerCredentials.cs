/*
 * Holds Azure Resource Manager client credentials: client ID, a secret key marked for encrypted
 * storage, tenant and subscription IDs, subscription name and the target cloud environment. Only
 * the secret is cleared and restored. Equality and hashing use the subscription ID, client ID,
 * secret, tenant and environment.
 */
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Cloud.Credentials
{
    [DataContract(Name = "windowsAzureResourceManagerCredentials", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class WindowsAzureResourceManagerCredentials : CloudCredentials
    {
        [DataMember(Name = "clientId")]
        public string ClientId { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "secretClientKey")]
        public string SecretClientKey { get; set; }

        [DataMember(Name = "tenantId")]
        public string TenantId { get; set; }

        [DataMember(Name = "subscriptionId")]
        public string SubscriptionId { get; set; }

        [DataMember(Name = "subscriptionName ")]
        public string SubscriptionName { get; set; }

        [DataMember(Name = "azureEnviroment")]
        public AzureCloudEnvironment AzureEnvironment { get; set; }

        /// <summary>
        /// A null or differently typed argument returns false. String fields compare ordinally and
        /// the environment enum compares by value, while SubscriptionName plays no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            var toCompare = obj as WindowsAzureResourceManagerCredentials;
            if (toCompare == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return string.Equals(SubscriptionId, toCompare.SubscriptionId) && string.Equals(ClientId, toCompare.ClientId) &&
                   string.Equals(SecretClientKey, toCompare.SecretClientKey) && string.Equals(TenantId, toCompare.TenantId) &&
                   AzureEnvironment == toCompare.AzureEnvironment;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Strings contribute 0 when null, and the enum contributes a hash derived from its
                // underlying value. Each step multiplies by 397 and XORs, wrapping under
                // unchecked.
                int hashCode = (SubscriptionId != null ? SubscriptionId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ClientId != null ? ClientId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SecretClientKey != null ? SecretClientKey.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TenantId != null ? TenantId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ AzureEnvironment.GetHashCode();
                return hashCode;
            }
        }

        public override void ClearAccountSensitiveInformation()
        {
            SecretClientKey = null;
        }

        /// <summary>
        /// Returns unless the source is WindowsAzureResourceManagerCredentials. It copies the
        /// secret only when this one is null or empty, so a secret already set here is kept.
        /// </summary>
        public override void RestoreAccountSensitiveInformation(CloudCredentials source)
        {
            var waSource = source as WindowsAzureResourceManagerCredentials;

            if (waSource == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(SecretClientKey))
            {
                SecretClientKey = waSource.SecretClientKey;
            }
        }
    }
}
