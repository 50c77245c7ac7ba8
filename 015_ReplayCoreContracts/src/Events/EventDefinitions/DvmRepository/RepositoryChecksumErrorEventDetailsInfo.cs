/*
 * Holds details for a repository checksum error. On top of the repository id, name and error from
 * RepositoryEventDetailsInfo, it records the volume image display name, whether the failing
 * operation was a read and whether it was raw, and the byte offset, byte length and record index
 * involved.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "repositoryChecksumErrorEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RepositoryChecksumErrorEventDetailsInfo : RepositoryEventDetailsInfo
	{
		/// <summary>
		/// The DedupeVolumeManagerException goes to the base constructor, which sets ErrorDetails
		/// only when the exception is not null. The offset is a ulong but the length is a uint, so
		/// one reported range cannot exceed uint.MaxValue bytes.
		/// </summary>
		public RepositoryChecksumErrorEventDetailsInfo(
			Guid repositoryId,
			string repositoryName,
			string volumeImageDisplayName,
			bool wasReadOperation,
			bool wasRawOperation,
			ulong byteOffset,
			uint byteLength,
			uint recordIndex,
			DedupeVolumeManagerException exception)
			: base(repositoryId, repositoryName, exception)
		{
			VolumeImageDisplayName = volumeImageDisplayName;
			WasReadOperation = wasReadOperation;
			WasRawOperation = wasRawOperation;
			ByteOffset = byteOffset;
			ByteLength = byteLength;
			RecordIndex = recordIndex;
		}

		[DataMember(Name = "volumeImageDisplayName")]
		public string VolumeImageDisplayName { get; set; }

		[DataMember(Name = "wasReadOperation")]
		public bool WasReadOperation { get; set; }

		[DataMember(Name = "wasRawOperation")]
		public bool WasRawOperation { get; set; }

		[DataMember(Name = "byteOffset")]
		public ulong ByteOffset { get; set; }

		[DataMember(Name = "byteLength")]
		public uint ByteLength { get; set; }

		[DataMember(Name = "recordIndex")]
		public uint RecordIndex { get; set; }
	}
}
