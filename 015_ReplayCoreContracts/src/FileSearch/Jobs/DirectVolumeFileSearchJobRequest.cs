/*
 * Concrete volume file search job request. It adds no members of its own to the abstract base.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.FileSearch.Jobs
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "directVolumeFileSearchJobRequest")]
	public class DirectVolumeFileSearchJobRequest : AbstractVolumeFileSearchJobRequest
	{
		public DirectVolumeFileSearchJobRequest() { }
	}
}
