/*
 * Holds repository details that report how full the repository is, as a percentage.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "repositoryFreeSpaceEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RepositoryFreeSpaceEventDetailsInfo : RepositoryEventDetailsInfo
	{
		public RepositoryFreeSpaceEventDetailsInfo(Guid repositoryId, string repositoryName, double percentFull)
			: base(repositoryId, repositoryName)
		{
			// Rounds to two decimals, so 87.456 becomes 87.46. Values set later through the
			// property are stored unrounded.
			PercentFull = Math.Round(percentFull, 2);
		}
		[DataMember(Name = "percentFull")]
		public double PercentFull { get; set; }
	}
}
