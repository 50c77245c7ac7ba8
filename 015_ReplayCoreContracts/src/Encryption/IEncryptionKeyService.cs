using System;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Encryption
{
    /// <summary>
    /// KeyDeleted lets other services react when a key is removed.
    /// </summary>
    public interface IEncryptionKeyService : IService, IDisposable
    {
        event EventHandler<EncryptionKeyEventArgs> KeyDeleted;

        /// <summary>
        /// GetAllKeys returns every key. GetKeys returns only the keys in the given status.
        /// </summary>
        EncryptionKeyInfoCollection GetAllKeys();
        EncryptionKeyInfoCollection GetKeys(EncryptionKeyStatus encryptionKeyStatus);

        /// <summary>
        /// Creates new key, encrytps it and puts it into file.
        /// Only ReplicationKeySz keys can be created for now.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="passphrase"></param>
        /// <param name="comment"></param>
        /// <returns></returns>
        EncryptionKeyInfo CreateKey(string name, string passphrase, string comment);

        /// <summary>
        /// GetKeyInfo is the lookup that expects the key to exist. TryGetKeyInfo reports a missing
        /// key through its return value.
        /// </summary>
        EncryptionKeyInfo GetKeyInfo(string keyId);

        /// <summary>
        /// Callers must check the return value, because the out value is only meaningful when it is
        /// true.
        /// </summary>
        bool TryGetKeyInfo(string key, out EncryptionKeyInfo encryptionKeyInfo);

        /// <summary>
        /// Only the passphrase changes. The key is identified by keyId.
        /// </summary>
        void ChangePassphrase(string keyId, string newPassphrase);

        /// <summary>
        /// This checks the key with the given id and returns nothing.
        /// </summary>
        void ValidateEncryptionKey(string keyId);

        /// <summary>
        /// The updated info is returned to the caller.
        /// </summary>
        EncryptionKeyInfo UpdateKeyInfo(EncryptionKeyInfo key);

        /// <summary>
        /// Loads and decryptes encryption key from it's EncryptionKey.KeyPath.
        /// If passphrase is provided then use it to decrypt. Otherwise use default encrypted password.
        /// </summary>
        EncryptionKeyPrivate LoadKey(string keyId);


        /// <summary>
        /// Deletes a specified encryption key, if it's not used.
        /// </summary>
        /// <exception cref="DataReductionManagerException"></exception>
        void DeleteKey(string id);
  

        /// <summary>
        /// Exports a key.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        ExportedKey ExportKey(string id);

        /// <summary>
        /// This exports the key in serialized binary form.
        /// </summary>
        SerializedExportedKey ExportKeySerialized(string keyId);

        /// <summary>
        /// The delegate maps the key name before it is exported.
        /// </summary>
        SerializedExportedKey ExportKeySerialized(string keyId, Func<string, string> nameProcessingDelegate);

        /// <summary>
        /// Imports an encrypted key.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="isReplicationImport">true if key is imported for replication purpose</param>
        /// <returns></returns>
        /// <exception cref="DataReductionManagerException"></exception>
        EncryptionKeyInfo ImportKey(ExportedKey exportedKey, bool isReplicationImport);

        /// <summary>
        /// This is the serialized-form counterpart of the ExportedKey import.
        /// </summary>
        EncryptionKeyInfo ImportKey(SerializedExportedKey key, bool isReplicationImport);

        /// <summary>
        /// Marks the specified as locked.
        /// Only DOKANS can be locked/unlocked.
        /// </summary>
        /// <param name="keyId"></param>
        EncryptionKeyInfo LockKey(string keyId);



        /// <summary>
        /// Unlocks the specified key.
        /// </summary>
        EncryptionKeyInfo UnlockKey(string keyId, string passphrase);

        /// <summary>
        /// Unlocks the specified key.
        /// </summary>
        EncryptionKeyInfo UnlockKey(string keyId, string passphrase, int expiryHours);

        /// <summary>
        /// Changes key status to 'Replication Key'.
        /// </summary>
        EncryptionKeyInfo ChangeKeyStatusToReplication(string keyId);

        /// <summary>
        /// Changes key status to 'Universal Key'.
        /// </summary>
        EncryptionKeyInfo ChangeKeyStatusToUniversal(string keyId, string passphrase);

        /// <summary>
        /// Returns encryption key used by agent.
        /// </summary>
        EncryptionKeyInfo GetUsedKey(string agentId);
    }
}
