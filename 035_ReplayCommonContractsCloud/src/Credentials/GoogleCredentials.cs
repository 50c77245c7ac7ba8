/*
 * Holds Google service-account credentials, with the private key marked for encrypted storage.
 * Only the key can be cleared and restored from another GoogleCredentials. Equality and hashing
 * cover the email, key, certificate path and project ID, but not CertificateData.
 */
using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Cloud.Credentials
{
    [DataContract(Name = "googleCredentials", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class GoogleCredentials : CloudCredentials
    {
        [DataMember(Name = "serviceAccountEmail")]
        public string ServiceAccountEmail { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "privateKey")]
        public string PrivateKey { get; set; }

        [DataMember(Name = "certificateFilePath")]
        public string CertificateFilePath { get; set; }

        [DataMember(Name = "projectId")]
        public string ProjectId { get; set; }

        [DataMember(Name = "certificateData")]
        public string CertificateData { get; set; }

        public override void ClearAccountSensitiveInformation()
        {
            PrivateKey = null;
        }

        /// <summary>
        /// Takes the source key only if this object's key is null or empty and the source is
        /// GoogleCredentials; otherwise nothing changes.
        /// </summary>
        public override void RestoreAccountSensitiveInformation(CloudCredentials source)
        {
            var googleCredentials = source as GoogleCredentials;

            if (string.IsNullOrEmpty(PrivateKey) && (googleCredentials != null))
            {
                PrivateKey = googleCredentials.PrivateKey;
            }
        }

        public override string ToString()
        {
            // Returns the service-account email, which may be null.
            return ServiceAccountEmail;
        }

        public override bool Equals(object obj)
        {
            var toCompare = obj as GoogleCredentials;

            if (toCompare == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Fields compare ordinally, with null equal to null. A null or non-Google argument
            // fails the type check before the reference check runs.
            return string.Equals(ServiceAccountEmail, toCompare.ServiceAccountEmail) && string.Equals(PrivateKey, toCompare.PrivateKey) &&
                   string.Equals(CertificateFilePath, toCompare.CertificateFilePath) && string.Equals(ProjectId, toCompare.ProjectId);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each field's hash, or 0 for null, is folded in as hash*397 XOR next, wrapping on
                // overflow under unchecked. For example, with the first two fields null and the
                // last two hashing to h3 and h4, the result is h3*397 XOR h4.
                int hashCode = (ServiceAccountEmail == null ? 0 : ServiceAccountEmail.GetHashCode());
                hashCode = (hashCode * 397) ^ (PrivateKey == null ? 0 : PrivateKey.GetHashCode());
                hashCode = (hashCode * 397) ^ (CertificateFilePath == null ? 0 : CertificateFilePath.GetHashCode());
                hashCode = (hashCode * 397) ^ (ProjectId == null ? 0 : ProjectId.GetHashCode());
                return hashCode;
            }
        }
    }
}
