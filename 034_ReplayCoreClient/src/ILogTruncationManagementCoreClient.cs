using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Common.Contracts.Transfer;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// Client contract for truncating logs on an agent. The target flags select which components
	/// are truncated. There is no read or Cached variant, because every call acts on the agent.
	/// </summary>
	public interface ILogTruncationManagementCoreClient
	{
		#region ResetConnection
		/// <summary>
		/// Closes connection to physical logtruncation server which was open since last call of AcquireLogTruncationServer.
		/// </summary>
		void ResetConnection();
		#endregion

		#region ForceLogTruncation
		/// <summary>
		/// Forces the log truncation.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		void ForceLogTruncation(string agentId, TargetComponentTypes target);
		/// <summary>
		/// Forces the log truncation.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		Task StartForceLogTruncation(string agentId, TargetComponentTypes target);
		#endregion
	}
}
