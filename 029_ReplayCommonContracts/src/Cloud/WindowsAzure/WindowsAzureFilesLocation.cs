/*
 * Serializable data contract naming a folder inside a blob container for a cloud account, with
 * value equality that Equals, GetHashCode, the operators and ToString keep consistent.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Equality and the hash use ContainerName, FolderName and CloudAccountId only;
    /// StorageAccountName takes no part in either.
    /// </summary>
    [Serializable]
    [DataContract(Name = "windowsAzureFilesLocation", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Windows Azure specific file location")]
    public sealed class WindowsAzureFilesLocation : IEquatable<WindowsAzureFilesLocation>
    {
        [DataMember(Name = "containerName")]
        [Description("Container name")]
        public string ContainerName { get; set; }

        [DataMember(Name = "folderName")]
        [Description("Folder name. Is added after a container name https://*.blob.core.windows.net/*/folder")]
        public string FolderName { get; set; }

        [DataMember(Name = "cloudAccountId")]
        public Guid CloudAccountId { get; set; }

        [Obsolete]
        [DataMember(Name = "SubscriptionId")]
        public Guid SubscriptionId { get; set; }

        [DataMember(Name = "storageAccountName")]
        public string StorageAccountName { get; set; }


        /// <summary>
        /// Names compare with string.Equals, which is ordinal and case-sensitive, so "Backups" and
        /// "backups" differ; SubscriptionId is ignored too.
        /// </summary>
        public bool Equals(WindowsAzureFilesLocation other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return string.Equals(ContainerName, other.ContainerName) && string.Equals(FolderName, other.FolderName) &&
                   Equals(CloudAccountId, other.CloudAccountId);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            var item = obj as WindowsAzureFilesLocation;
            // A non-null object of another type fails the cast and gives false.
            return item != null && Equals(item);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                // Multiply binds tighter than ^, so each step is (hash * 16777619) ^ field;
                // unchecked lets it wrap, and the first product is 17 * 16777619 = 285219523.
                hash = hash * 16777619 ^ CloudAccountId.GetHashCode();
                // Null and empty both add 0, which is allowed since only equal objects must share
                // a hash.
                hash = hash * 16777619 ^ (string.IsNullOrEmpty(FolderName) ? 0 : FolderName.GetHashCode());
                hash = hash * 16777619 ^ (string.IsNullOrEmpty(ContainerName) ? 0 : ContainerName.GetHashCode());
                return hash;
            }
        }

        public override string ToString()
        {
            // Container "backups" with folder "daily" gives "backups/daily"; without a folder only
            // the container is returned.
            return string.IsNullOrEmpty(FolderName) ? ContainerName : ContainerName + Path.AltDirectorySeparatorChar + FolderName;
        }

        public static bool operator ==(WindowsAzureFilesLocation left, WindowsAzureFilesLocation right)
        {
            // The static object.Equals is true for two nulls, false for one, otherwise calls the
            // override.
            return Equals(left, right);
        }

        public static bool operator !=(WindowsAzureFilesLocation left, WindowsAzureFilesLocation right)
        {
            return !Equals(left, right);
        }
    }
}
