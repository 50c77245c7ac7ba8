/*
 * Declares the WCF REST contract under encryption/ for managing encryption keys. It lists keys
 * (all or by status), creates and renames them, imports and exports them in plain or serialized
 * binary form, locks, unlocks and deletes them, changes passphrase or status, and finds the key an
 * agent uses. Most calls that change a key return its updated EncryptionKeyInfo; ChangePassphrase
 * and DeleteKey return nothing. Per-key routes mostly carry the key ID in the URI, while
 * UnlockKey, ChangePassphrase and ChangeKeyStatusToUniversal take a request object in the body.
 * Export pairs with Import and SerializedExport with SerializedImport, each pair using its own key
 * format.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Encryption
{
    /// <summary>
    /// Every operation declares ServerError as its fault contract. Routes that act on one key pair
    /// an action word with the ID, as in lock/{keyId}, update/{keyId} and delete/{keyId}, while
    /// Export and SerializedExport use the bare {keyId} and {keyId}/serialized under GET.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("encryption/")]
    [Description(@"This interface allows working with the encryption keys used in conjunction with repositories and dependent services. Through this interface, encryption keys can be retrieved (all or a filtered subset), created, updated, imported, exported, locked, unlocked, and deleted. In addition, the passphrase for a specified key, the status for a replication key, and the status for the universal key can be changed via this interface.")]
    public interface IEncryptionKeyManagement
    {
        /// <summary>
        /// The empty template addresses the service root, the same URI that Create posts to, so the
        /// two are told apart only by HTTP method. The full key list comes back from here, and
        /// GetFilteredKeys returns a subset.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "")]
        [Description("Gets the list of encryption keys.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfoCollection GetKeys();


        /// <summary>
        /// Takes the EncryptionKeyStatus from the POST body. The literal getFilteredKeys segment
        /// keeps this route apart from Create, which posts to the root. A WebGet would need the
        /// status in the URI, where a non-string path variable cannot bind.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "getFilteredKeys")]
        [Description("Gets the filtered list of encryption keys. Pass the type of the keys as parameter")]
        [FaultContract(typeof(ServerError))]
        EncryptionKeyInfoCollection GetFilteredKeys(EncryptionKeyStatus encryptionKeyStatus);

        /// <summary>
        /// Creates a new key.
        /// </summary>
        /// <param name="request">New encryption key request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "")]
        [Description("Creates a new key with the specified name and passphrase.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo Create(NewEncryptionKeyRequest request);

        /// <summary>
        /// Update existing key name and comment.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "update/{keyId}")]
        [Description("Updates existing key name and comment. Returns updated key info.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo UpdateDescription(string keyId, EncryptionKeyInfo key);

        /// <summary>
        /// Imports serialized key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "import")]
        [Description("Imports an exported key. Returns imported key info.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo Import(ExportedKey key);

        /// <summary>
        /// Imports serialized key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "serimport")]
        [Description("Imports an encryption key by given serialized binary representation. Returns imported key info.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo SerializedImport(SerializedExportedKey key);


        /// <summary>
        /// Exports a key.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{keyId}")]
        [Description("Exports a key.")]
        [FaultContract(typeof (ServerError))]
        ExportedKey Export(string keyId);

        /// <summary>
        /// Returns serialized binary representation of encryption key by given key ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{keyId}/serialized")]
        [Description("Returns serialized binary representation of encryption key by given key ID.")]
        [FaultContract(typeof (ServerError))]
        SerializedExportedKey SerializedExport(string keyId);

        /// <summary>
        /// Locks key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "lock/{keyId}")]
        [Description("Locks the specified key. Returns updated key info.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo LockKey(string keyId);

        /// <summary>
        /// Unlocks key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "unlock")]
        [Description("Unlocks the specified key. Returns updated key info.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo UnlockKey(UnlockKeyRequest request);


        /// <summary>
        /// Unlike the other key-changing operations, this returns nothing and its template has no
        /// variables. Everything it needs travels in the ChangePassphraseRequest body, so no
        /// passphrase appears in the URI.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "passphrase")]
        [Description("Changes the passphrase for the specified key.")]
        [FaultContract(typeof (ServerError))]
        void ChangePassphrase(ChangePassphraseRequest request);

        /// <summary>
        /// Deletes key, if it's not used.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "delete/{keyId}")]
        [Description("Deletes an encryption key or throws exception if selected key is used.")]
        [FaultContract(typeof (ServerError))]
        void DeleteKey(string keyId);

        /// <summary>
        /// Changes key status to 'Replication Key'. Returns updated key info.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "changeKeyStatusToReplication/{keyId}")]
        [Description("Changes key status to 'Replication Key'. Returns updated key info.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo ChangeKeyStatusToReplication(string keyId);


        /// <summary>
        /// Changes key status to 'Universal Key'. Returns updated key info.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "changeKeyStatusToUniversal")]
        [Description("Changes key status to 'Universal Key'. Returns updated key info.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo ChangeKeyStatusToUniversal(ChangeKeyStatusToUniversalRequest request);

        /// <summary>
        /// Returns encryption key used by agent.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "getKey/{agentId}")]
        [Description("Returns encryption key used by agent.")]
        [FaultContract(typeof (ServerError))]
        EncryptionKeyInfo GetUsedKey(string agentId);
    }
}
