/*
 * Declares the client contract for encryption key management: listing keys, creating, importing
 * and exporting them, locking and unlocking them, changing passphrase and status, deleting them,
 * and finding the key an agent uses. Each call has a blocking form and a Start-prefixed Task form.
 * Some reads also have knownETag-cached forms. Import and export each come in two shapes,
 * ExportedKey and SerializedExportedKey, and a key taken out in one shape matches the import
 * method for that same shape.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.Encryption;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IEncryptionKeyManagementCoreClient
	{
		void ResetConnection();
		EncryptionKeyInfoCollection GetKeys();
		Task<EncryptionKeyInfoCollection> StartGetKeys();
		CachedResponse<EncryptionKeyInfoCollection> CachedGetKeys( string knownETag );
		Task<CachedResponse<EncryptionKeyInfoCollection>> StartCachedGetKeys( string knownETag );
		/// <summary>
		/// The status-filtered list has no cached form, unlike GetKeys.
		/// </summary>
		EncryptionKeyInfoCollection GetFilteredKeys( EncryptionKeyStatus encryptionKeyStatus );
		Task<EncryptionKeyInfoCollection> StartGetFilteredKeys( EncryptionKeyStatus encryptionKeyStatus );
		EncryptionKeyInfo Create( NewEncryptionKeyRequest request );
		Task<EncryptionKeyInfo> StartCreate( NewEncryptionKeyRequest request );
		/// <summary>
		/// The key is named both by keyId and inside the EncryptionKeyInfo argument, and the call
		/// returns an EncryptionKeyInfo.
		/// </summary>
		EncryptionKeyInfo UpdateDescription( string keyId, EncryptionKeyInfo key );
		Task<EncryptionKeyInfo> StartUpdateDescription( string keyId, EncryptionKeyInfo key );
		EncryptionKeyInfo Import( ExportedKey key );
		Task<EncryptionKeyInfo> StartImport( ExportedKey key );
		EncryptionKeyInfo SerializedImport( SerializedExportedKey key );
		Task<EncryptionKeyInfo> StartSerializedImport( SerializedExportedKey key );
		ExportedKey Export( string keyId );
		Task<ExportedKey> StartExport( string keyId );
		CachedResponse<ExportedKey> CachedExport( string keyId, string knownETag );
		Task<CachedResponse<ExportedKey>> StartCachedExport( string keyId, string knownETag );
		SerializedExportedKey SerializedExport( string keyId );
		Task<SerializedExportedKey> StartSerializedExport( string keyId );
		CachedResponse<SerializedExportedKey> CachedSerializedExport( string keyId, string knownETag );
		Task<CachedResponse<SerializedExportedKey>> StartCachedSerializedExport( string keyId, string knownETag );
		/// <summary>
		/// LockKey needs only the key id, while UnlockKey takes an UnlockKeyRequest object.
		/// </summary>
		EncryptionKeyInfo LockKey( string keyId );
		Task<EncryptionKeyInfo> StartLockKey( string keyId );
		EncryptionKeyInfo UnlockKey( UnlockKeyRequest request );
		Task<EncryptionKeyInfo> StartUnlockKey( UnlockKeyRequest request );
		void ChangePassphrase( ChangePassphraseRequest request );
		Task StartChangePassphrase( ChangePassphraseRequest request );
		void DeleteKey( string keyId );
		Task StartDeleteKey( string keyId );
		/// <summary>
		/// ChangeKeyStatusToReplication takes only a key id, while the change to universal takes a
		/// request object. Both return the key's EncryptionKeyInfo.
		/// </summary>
		EncryptionKeyInfo ChangeKeyStatusToReplication( string keyId );
		Task<EncryptionKeyInfo> StartChangeKeyStatusToReplication( string keyId );
		EncryptionKeyInfo ChangeKeyStatusToUniversal( ChangeKeyStatusToUniversalRequest request );
		Task<EncryptionKeyInfo> StartChangeKeyStatusToUniversal( ChangeKeyStatusToUniversalRequest request );
		/// <summary>
		/// The key is looked up by agent id, not key id.
		/// </summary>
		EncryptionKeyInfo GetUsedKey( string agentId );
		Task<EncryptionKeyInfo> StartGetUsedKey( string agentId );
		CachedResponse<EncryptionKeyInfo> CachedGetUsedKey( string agentId, string knownETag );
		Task<CachedResponse<EncryptionKeyInfo>> StartCachedGetUsedKey( string agentId, string knownETag );
	}
}
