/*
 * A serializable reply listing the ids of encryption keys that are locked.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Runtime.Serialization;

    [DataContract(Name = "lockedKeysInfo", Namespace = ReplayDataContractNamespace.Value)]
    public class LockedKeysInfo
    {
        #region Constructors

        public LockedKeysInfo()
        {
            // Created empty, so an instance built here with no locked keys serializes as an empty
            // list rather than null.
            LockedKeys = new EncryptionKeyIdsCollection();
        }

        #endregion

        #region Properties

        [DataMember(Name = "lockedKeys")]
        public EncryptionKeyIdsCollection LockedKeys { get; private set; }

        #endregion
    }
}
