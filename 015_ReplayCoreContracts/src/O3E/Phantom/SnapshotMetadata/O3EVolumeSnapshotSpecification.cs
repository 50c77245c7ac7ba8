/*
 * Data contract that describes one volume snapshot. It holds a name and number, links to
 * neighbouring snapshots as Replay and O3E each record them, two timestamps, encryption details,
 * capacity and size figures, version info, incomplete flags, origin, a scid and two flags. It is
 * also marked for storage in the R3PhantomMetadataCache database group, keyed by Name.
 * ReplayLinkage, defined in the same file, holds a previous snapshot name and number and a list of
 * next snapshot names.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;
using DatabaseClient.Contracts.Attributes;

namespace Replay.Core.Contracts.O3E.Phantom.SnapshotMetadata
{
	[DatabaseSerializable(DatabaseGroup = "R3PhantomMetadataCache")]
	[DataContract(
		Name = "o3ePhantomVolumeSnapshotSpecification",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3EVolumeSnapshotSpecification
	{
		/// <summary>
		/// Both linkage objects start out empty so their members can be read at once.
		/// DataContractSerializer skips constructors, so a payload that lacks them leaves them
		/// null.
		/// </summary>
		public O3EVolumeSnapshotSpecification()
		{
			ReplayLinkage = new ReplayLinkage();
			O3ELinkage = new O3ELinkage();
		}

		[TableKey(KeyName = "SpecificationName")]
        [DataMember(Name = "name", Order = 1)]
		public string Name { get; set; }

		[DataMember(Name = "number", Order = 2)]
		public ulong Number { get; set; }

		[DataMember(Name = "replayLinkage", Order = 3)]
		public ReplayLinkage ReplayLinkage { get; set; }

		[DataMember(Name = "o3ELinkage", Order = 4)]
		public O3ELinkage O3ELinkage { get; set; }

        /// <summary>
        /// Time when snapshot was created
        /// </summary>
		[DataMember(Name = "created", Order = 5)]
		public DateTimeOffset Created { get; set; }

        /// <summary>
        /// Time when snapshot was last modified
        /// </summary>
		[DataMember(Name = "modified", Order = 6)]
		public DateTimeOffset Modified { get; set; }

		[DataMember(Name = "isEncrypted", Order = 7)]
		public bool IsEncrypted { get; set; }

		[DataMember(Name = "encryptionKeyId", Order = 8)]
		public string EncryptionKeyId { get; set; }

        [DataMember(Name = "capacity", Order = 9)]
        public UInt64 Capacity { get; set; }

        [DataMember(Name = "size", Order = 10)]
        public UInt64 Size { get; set; }

        [DataMember(Name = "writableSize", Order = 11)]
        public UInt64 WritableSize { get; set; }

        [DataMember(Name = "versionInfo", Order = 12)]
		public O3EVersionInfo VersionInfo { get; set; }

		/// <summary>
		/// Unlike the two linkages, IncompleteInfo is not created by the constructor and stays null
		/// until it is set.
		/// </summary>
		[DataMember(Name = "incompleteInfo", Order = 13)]
		public O3EVolumeSnapshotIncompleteInfo IncompleteInfo { get; set; }

		[DataMember(Name = "origin", Order = 14)]
		public O3EVolumeSnapshotOrigin Origin { get; set; }

		[DataMember(Name = "scid", Order = 15)]
		public ulong Scid { get; set; }

		[DataMember(Name = "hasWritable", Order = 16)]
		public bool HasWritable{ get; set; }

		[DataMember(Name = "incremental", Order = 17)]
		public bool Incremental{ get; set; }
	}

	[DataContract(
		Name = "replayLinkagePhantom",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class ReplayLinkage
	{
		/// <summary>
		/// NextSnapshotNames starts as an empty collection. Deserialization does not run this
		/// constructor, so a payload without the member leaves it null.
		/// </summary>
		public ReplayLinkage()
		{
			NextSnapshotNames = new StringCollection();
		}

		/// <summary>
		/// ReplayLinkage keeps a single previous name with its number but a collection of next
		/// names, while O3ELinkage holds only one next name.
		/// </summary>
		[DataMember(Name = "previousSnapshotName", Order = 1)]
		public string PreviousSnapshotName { get; set; }

		[DataMember(Name = "previousSnapshotNumber", Order = 2)]
		public ulong PreviousSnapshotNumber { get; set; }

		[DataMember(Name = "nextSnapshotNames", Order = 3)]
		public StringCollection NextSnapshotNames { get; set; }
	}
}
