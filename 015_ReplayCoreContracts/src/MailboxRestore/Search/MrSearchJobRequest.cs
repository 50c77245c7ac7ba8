/*
 * Background job request to search one database, identified by Guid, with the given parameters.
 * Order puts databaseId before searchParameters in the serialized form.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.MailboxRestore.Search
{
	[DataContract(Name = "mrSearchJobRequest", Namespace = Constant.ApiNamespace)]
	public sealed class MrSearchJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "databaseId", Order = 1)]
		public Guid DatabaseId { get; set; }

		[DataMember(Name = "searchParameters", Order = 2)]
		public MrSearchParameters SearchParameters { get; set; }
	}
}
