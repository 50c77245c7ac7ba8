/*
 * Data contract for a restore request: a search Id, the Ids of the chosen matches, a destination
 * path, and a FileRestoreVersioning value. An empty constructor lets callers set each member.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.FileSearch
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "fileRestoreRequest")]
	public class FileRestoreRequest
	{
		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		[DataMember(Name = "matchIds")]
		public GuidCollection MatchIds { get; set; }

		[DataMember(Name = "pathToRestore")]
		public String PathToRestore { get; set; }

		[DataMember(Name = "versioning")]
		public FileRestoreVersioning Versioning { get; set; }

		public FileRestoreRequest() { }
	}
}
