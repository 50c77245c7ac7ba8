/*
 * A serializable group of volume images together with its component description. The display name,
 * total size, combined state and database flags are computed on each read from the image list and
 * the components object, and none of them is serialized.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.RecoveryPoints.Components;

    [DataContract(Name = "volumeImagesGroupInfo", Namespace = ReplayDataContractNamespace.Value)]
    public class VolumeGroupInfo
    {
        #region Constructors

        public VolumeGroupInfo()
        {
            VolumeImageInfos = new VolumeImageInfoCollection();
            // VolumeGroupComponents has a public setter and may become null. DisplayName reads
            // through it without a check and would throw NullReferenceException, while the three
            // database flags return false.
            VolumeGroupComponents = new VolumeImageComponents();
        }

        #endregion

        #region Properties

        [DataMember(Name = "volumeImages")]
        public VolumeImageInfoCollection VolumeImageInfos { get; private set; }

        [DataMember(Name = "volumeGroupComponents")]
        public VolumeImageComponents VolumeGroupComponents { get; set; }
        public string DisplayName
        {
            get { return VolumeGroupComponents.VolumeGroupDisplayName; }
        }

        public ulong Size
        {
            get
            {
                // Sums image sizes as ulong starting from 0. For example, sizes 100 and 250 give
                // 350, and an empty group gives 0.
                return VolumeImageInfos.Aggregate(0uL, (current, summary) => current + summary.Size);
            }
        }

        public RecoveryPointComponentStates State
        {
            get
            {
                // ORs the image states starting from None. One image in state A and another in
                // state B give A|B, and an empty group gives None. RecoveryPointInfo.State
                // combines these group values.
                return VolumeImageInfos.Aggregate(RecoveryPointComponentStates.None, (current, next) => current | next.State);
            }
        }

        public bool HasExchangeDatabases
        {
            get
            {
                // The short-circuit && makes a null components object read as false instead of
                // throwing.
                return VolumeGroupComponents != null && VolumeGroupComponents.HasExchangeDatabases;
            }
        }
        
        public bool HasSqlServerDatabases
        {
            get
            {
                return VolumeGroupComponents != null && VolumeGroupComponents.HasSqlServerDatabases;
            }
        }

        public bool HasOracleDatabases
        {
            get
            {
                return VolumeGroupComponents != null && VolumeGroupComponents.HasOracleDatabases;
            }
        }

        #endregion
    }
}
