/*
 * Holds a user name, password and credentials account id in the Core web API namespace, keeping
 * the password both as plain text and as ciphertext. PasswordDecrypted is the accessor callers
 * use: its setter encrypts into PasswordEncrypted, and its getter decrypts from it. The getter
 * caches the result under a lock and falls back to Password when decryption fails. Equality and
 * hashing both go through that decrypted value.
 */
using Replay.Common.Contracts.Cluster.FailoverCluster;
using Replay.Common.Contracts.Encryption;
using Replay.ServiceHost.Contracts.Configuration;

using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
            Name = "baseCredentials",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    [KnownType(typeof(Oracle.InstanceCredentials))]
    [KnownType(typeof(Sql.InstanceCredentials))]
    [Serializable]
    public class BaseCredentials
    {
        /// <summary>
        /// Guards the decrypt cache. It is reassigned after deserialization because the serializer
        /// skips field initializers.
        /// </summary>
        private object _lock = new object();

        private string _passwordDecryptedInternal;

        /// <summary>
        /// The ciphertext that the cached plain text was produced from; null means nothing is
        /// cached.
        /// </summary>
        private string _passwordEncryptedInternal;

        public BaseCredentials()
        {
            EncryptPassword = true;
        }

        /// <summary>
        /// Requires a non-null source. Password is copied as is, while assigning PasswordDecrypted
        /// encrypts afresh and fills PasswordEncrypted.
        /// </summary>
        public BaseCredentials(BaseCredentials credentials, bool encryptPassword = true)
        {
            UserName = credentials.UserName;
            Password = credentials.Password;
            PasswordDecrypted = credentials.PasswordDecrypted;
            CredentialsAccountId = credentials.CredentialsAccountId;
            EncryptPassword = encryptPassword;
        }

        [DataMember(Name = "userName")]
        public string UserName
        {
            get;
            set;
        }

        [EncryptedConfigurationItem]
        [DataMember(Name = "password")]
        public string Password
        {
            get;
            set;
        }

        [EncryptedConfigurationItem]
        [DataMember(Name = "passwordEncrypted")]
        public string PasswordEncrypted
        {
            get;
            set;
        }

        [DataMember(Name = "credentialsAccountId")]
        public Guid CredentialsAccountId { get; set; }

        [DataMember(Name = "encryptPassword")]
        public bool EncryptPassword { get; set; }

        public static bool operator ==(BaseCredentials firstArg, BaseCredentials secondArg)
        {
            if (ReferenceEquals(firstArg, secondArg))
            {
                return true;
            }

            // Casting to object avoids calling this operator again recursively.
            if ((object)firstArg == null || (object)secondArg == null)
            {
                return false;
            }

            // User names match ignoring case, and passwords must match exactly.
            return string.Equals(firstArg.UserName, secondArg.UserName, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(firstArg.PasswordDecrypted, secondArg.PasswordDecrypted, StringComparison.Ordinal)
                   && firstArg.CredentialsAccountId == secondArg.CredentialsAccountId;
        }

        public static bool operator !=(BaseCredentials firstArg, BaseCredentials secondArg)
        {
            return !(firstArg == secondArg);
        }

        [RegistrySerializerIgnore]
        public string PasswordDecrypted
        {
            get
            {
                lock (_lock)
                {
                    // A cache hit happens only when the ciphertext is the same one decrypted last
                    // time, so changing PasswordEncrypted forces a new decrypt.
                    if (PasswordEncrypted != null
                        && PasswordEncrypted == _passwordEncryptedInternal)
                    {
                        return _passwordDecryptedInternal;
                    }

                    _passwordEncryptedInternal = PasswordEncrypted;
                    if (Encryptor.TryDecrypt(PasswordEncrypted, out _passwordDecryptedInternal, "ENCRYPTION_KEY_PLACEHOLDER"))
                    {
                        return _passwordDecryptedInternal;
                    }

                    // Decryption failed. Clearing the marker makes the next read retry, and the
                    // plain Password property is returned instead.
                    _passwordEncryptedInternal = null;
                    return Password;
                }
            }
            set
            {
                lock (_lock)
                {
                    // On success the fresh ciphertext is also written to PasswordEncrypted and
                    // matches the cache marker, so the next read returns value without decrypting.
                    if (Encryptor.TryEncrypt(value, out _passwordEncryptedInternal, "ENCRYPTION_KEY_PLACEHOLDER"))
                    {
                        _passwordDecryptedInternal = value;
                        PasswordEncrypted = _passwordEncryptedInternal;
                    }
                    else
                    {
                        // On failure every stored form is cleared, so reads fall back to Password.
                        _passwordDecryptedInternal = null;
                        _passwordEncryptedInternal = null;
                        PasswordEncrypted = null;
                    }
                }
            }
        }

        [OnDeserialized]
        void Init(StreamingContext context)
        {
            // Serializers do not run constructors or field initializers, so without this the lock
            // target would be null.
            _lock = new object();
        }

        public override bool Equals(object obj)
        {
            var that = obj as BaseCredentials;
            if(that == null)
            {
                return false;
            }

            // User names are compared here with exact, case-sensitive string equality.
            return Object.Equals(UserName, that.UserName)
                && Object.Equals(PasswordDecrypted, that.PasswordDecrypted)
                && Object.Equals(CredentialsAccountId, that.CredentialsAccountId);
        }

        public override int GetHashCode()
        {
            return (UserName != null ? UserName.GetHashCode() : 0)
                    ^ (PasswordDecrypted != null ? PasswordDecrypted.GetHashCode() : 0)
                    ^ CredentialsAccountId.GetHashCode();

        }
    }
}
