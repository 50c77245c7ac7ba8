/*
 * Holds OpenStack credentials in which the API key and the password are both marked for encrypted
 * storage; these two are the only fields cleared and restored. Equality and hashing cover all six
 * string fields, and RackspaceCredentials inherits all of this.
 */
using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Cloud.Credentials
{
    [DataContract(Name = "openStackCredentials", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class OpenStackCredentials : CloudCredentials
    {
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "apiKey")]
        public string APIKey { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "tenantId")]
        public string TenantId { get; set; }

        [DataMember(Name = "authUri")]
        public string AuthUri { get; set; }

        [DataMember(Name = "defaultRegion")]
        public string DefaultRegion { get; set; }

        public override void ClearAccountSensitiveInformation()
        {
            // Clears both secrets together; the user name, tenant, auth URI and region are kept.
            APIKey = null;
            Password = null;
        }

        /// <summary>
        /// Returns early unless the source is OpenStackCredentials, which RackspaceCredentials also
        /// satisfies. It then fills each secret separately, so a missing password is copied even
        /// when the API key is already set.
        /// </summary>
        public override void RestoreAccountSensitiveInformation(CloudCredentials source)
        {
            var osSource = source as OpenStackCredentials;

            if (osSource == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(APIKey))
            {
                APIKey = osSource.APIKey;
            }

            if (string.IsNullOrEmpty(Password))
            {
                Password = osSource.Password;
            }
        }

        public override string ToString()
        {
            return UserName;
        }

        public override bool Equals(object obj)
        {
            // The cast accepts any OpenStackCredentials subclass, so a RackspaceCredentials and an
            // OpenStackCredentials holding the same six values compare equal.
            var toCompare = obj as OpenStackCredentials;

            if (toCompare == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return string.Equals(UserName, toCompare.UserName) && 
                string.Equals(APIKey, toCompare.APIKey) && 
                   string.Equals(Password, toCompare.Password) && 
                   string.Equals(TenantId, toCompare.TenantId) && 
                   string.Equals(AuthUri, toCompare.AuthUri) && 
                   string.Equals(DefaultRegion, toCompare.DefaultRegion);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds the six fields as hash*397 XOR field hash, using 0 for null; unchecked
                // lets the product wrap instead of throwing. With all fields null the result is 0.
                int hashCode = (UserName == null ? 0 : UserName.GetHashCode());
                hashCode = (hashCode * 397) ^ (APIKey == null ? 0 : APIKey.GetHashCode());
                hashCode = (hashCode * 397) ^ (Password != null ? Password.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TenantId == null ? 0 : TenantId.GetHashCode());
                hashCode = (hashCode * 397) ^ (AuthUri == null ? 0 : AuthUri.GetHashCode());
                hashCode = (hashCode * 397) ^ (DefaultRegion == null ? 0 : DefaultRegion.GetHashCode());

                return hashCode;
            }
        }
    }
}
