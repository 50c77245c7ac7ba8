/*
 * Adds rollback-specific facts to a Volume: flags for the applications and cluster roles the
 * volume hosts, flags for its disk placement, and the owners of a shared VHDX. All of these are
 * data-contract members, so they travel with the base volume data when serialized.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Rollback
{
    [DataContract(Name = "rollbackTargetVolume",
        Namespace = Namespaces.ApiProtocol2010_05)]
    public class RollbackTargetVolume : Volume
    {
        public RollbackTargetVolume()
        {
            // Starting with an empty owners collection lets callers add owners straight away
            // without checking for null.
            SharedVhdxOwners = new StringCollection();
        }

        /// <summary>
        /// Copies the base state through Volume's copy constructor and then starts an empty owners
        /// list. Every flag stays false until it is set.
        /// </summary>
        public RollbackTargetVolume(Volume volume) : base(volume)
        {
            SharedVhdxOwners = new StringCollection();
        }

        [DataMember(Name = "isSqlInstallAndRunVolume")]
        public bool IsSqlInstallAndRunVolume { get; set; }
        [DataMember(Name = "isOracleInstallAndRunVolume")]
        public bool IsOracleInstallAndRunVolume { get; set; }
        [DataMember(Name = "isExchangeInstallAndRunVolume")]
        public bool IsExchangeInstallAndRunVolume { get; set; }
        [DataMember(Name = "isClusterQuorumVolume")]
        public bool IsClusterQuorumVolume { get; set; }
        [DataMember(Name = "isLocatedOnFileBackedVirtualDisk")]
        public bool IsLocatedOnFileBackedVirtualDisk { get; set; }
        [DataMember(Name = "isSharedVhdxVolume")]
        public bool IsSharedVhdxVolume { get; set; }
        [DataMember(Name = "sharedVhdxOwners")]
        public StringCollection SharedVhdxOwners { get; set; }
    }
}
