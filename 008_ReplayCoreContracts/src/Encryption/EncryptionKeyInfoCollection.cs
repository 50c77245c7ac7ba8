/*
 * Serializable list of encryption key summaries, named for the API namespace.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	[CollectionDataContract(Name = "encryptionKeyInfoCollection", ItemName = "encryptionKeyInfo", Namespace = ProvisioningNamespaces.ApiNamespace)]
	public class EncryptionKeyInfoCollection : Collection<EncryptionKeyInfo>
	{
	}
}
