using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Collection of potential EncryptionKeyIds for the represented recovery point
    /// </summary>
    [CollectionDataContract(Name = "keyIds", ItemName = "keyId", Namespace = HttpApiVersions.v20100501)]
    public class EncryptionKeyIdsCollection : Collection<string>
    {
    }
}
