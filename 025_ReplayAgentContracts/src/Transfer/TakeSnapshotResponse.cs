/*
 * Returns the result of taking a snapshot: the snapshot set id, a VolumeSnapshotInfoDictionary,
 * and the status of each excluded VSS writer.
 */
namespace Replay.Agent.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.CollectionDataContracts;

    [DataContract(Name = "takeSnapshotRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TakeSnapshotResponse
    {
        #region Public Properties

        [DataMember(Name = "snapshotSetId")]
        public Guid SnapshotSetId { get; set; }

        /// <summary>
        /// The wire name is id, not the property name, so readers must look for id.
        /// </summary>
        [DataMember(Name = "id")]
        public Replay.Common.Contracts.Transfer.VolumeSnapshotInfoDictionary VolumeSnapshots { get; set; }

        /// <summary>
        /// This stays null unless set, since the constructor leaves every member at its default.
        /// </summary>
        [DataMember(Name = "excludedWritersStatuses", IsRequired = false)]
        public System.Collections.ObjectModel.Collection<ExcludedWriterStatus> ExcludedWritersStatuses { get; set; }

        #endregion

        #region Constructors

        public TakeSnapshotResponse()
        {
        }

        #endregion
    }
}
