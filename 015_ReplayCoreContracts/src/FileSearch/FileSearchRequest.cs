/*
 * Data contract for starting a file search on one agent. It carries file masks, locations, a date
 * range, flags for non-mounting NTFS, subdirectories and reverse order, and a cap on the number of
 * results. No constructor sets defaults, so both collections start as null until a caller assigns
 * them.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.FileSearch
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "fileSearchRequest")]
	public class FileSearchRequest
	{
		[DataMember(Name = "agentId")]
		public Guid AgentId { get; set; }

		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		[DataMember(Name = "fileMasks")]
		public StringCollection FileMasks { get; set; }

		[DataMember(Name = "locations")]
		public StringCollection Locations { get; set; }

		[DataMember(Name = "fromDate")]
		public DateTime FromDate { get; set; }

		[DataMember(Name = "toDate")]
		public DateTime ToDate { get; set; }

		[DataMember(Name = "isNonMountingNtfs")]
		public bool IsNonMountingNtfs { get; set; }

		[DataMember(Name = "isIncludingSubdirectories")]
		public bool IsIncludingSubdirectories { get; set; }

		[DataMember(Name = "maxSearchResults")]
		public uint MaxSearchResults { get; set; }

		[DataMember(Name = "isReverseOrder")]
		public bool IsReverseOrder { get; set; }
	}
}
