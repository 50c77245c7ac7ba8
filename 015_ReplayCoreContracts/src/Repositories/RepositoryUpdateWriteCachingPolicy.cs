/*
 * Pairs a file id, held as a string, with a write caching policy. Both members are serialized and
 * take localized display names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.Core.Contracts.Repositories.Caching;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Serializable allows runtime serialization alongside the data contract.
	/// </summary>
	[Serializable]
	[DataContract(Name = "reposUpdateWriteCachingPolicy", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryUpdateWriteCachingPolicy
	{
		/// <summary>
		/// Display takes its label from the FileId resource of CoreContractsLocalization.
		/// </summary>
		[DataMember(Name="fileId")]
		[Display(Name = "FileId", ResourceType = typeof(CoreContractsLocalization))]
		public string FileId { get; set; }

		[DataMember(Name = "writeCachingPolicy")]
		[Display(Name = "WriteCachingPolicy", ResourceType = typeof(CoreContractsLocalization))]
		public WriteCachingPolicy WriteCachingPolicy { get; set; }
	}
}
