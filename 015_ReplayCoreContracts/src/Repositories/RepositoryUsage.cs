/*
 * Records a single repository usage as a free-text description plus agent info, serialized as
 * reposUsage.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Repositories
{
	[DataContract(Name = "reposUsage", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryUsage
	{		
		[DataMember(Name="description")]
		public string Description { get; set; }

		[DataMember(Name="agentInfo")]
		public AgentInfo Agent { get; set; }
	}
}
