using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.WmiApi;

namespace Replay.Core.Contracts.Agents
{
	/// <summary>
	/// Used for machines reached without the server's software on them.
	/// </summary>
	public interface IAgentlessClient
	{
		/// <summary>
		/// Retrieves all IP addresses associated with this machine from the DNS database.
		/// </summary>
		StringCollection AllIpAddresses { get; }

		/// <summary>
		/// Retrieves a WMI connection brokerage for this agentless machine using the given credentials.
		/// </summary>
		/// <returns>WMI wrapper, or NULL if credentials are invalid.</returns>
		IWmiWrapper GetDefaultWmiWrapper(BaseCredentials defaultCredentials);
	}
}
