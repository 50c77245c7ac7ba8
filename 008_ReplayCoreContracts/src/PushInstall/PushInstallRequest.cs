/*
 * Request that carries the machines to push-install and an optional cluster to add.
 */
using Replay.Core.Contracts.Clusters;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.PushInstall
{
	/// <summary>
	/// Push install request.
	/// </summary>
	[DataContract(Name = "pushInstallRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class PushInstallRequest
	{
		public PushInstallRequest()
		{
			// Machines has a private setter, so this is where it gets its value, and callers fill
			// it in place.
			Machines = new PushInstallMachinesCollection();
		}

		/// <summary>
		/// Machines.
		/// </summary>
		[DataMember(Name = "pushInstallMachinesCollection")]
		public PushInstallMachinesCollection Machines { get; private set; }

		/// <summary>
		/// Create cluster.
		/// </summary>
		[DataMember(Name = "addClusterRequest")]
		public AddClusterRequest AddClusterRequest { get; set; }
	}
}
