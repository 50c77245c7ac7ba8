using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
	/// <summary>
	/// Represents the event to notify the listeners <see cref="Core.RecoveryPoints"/> about agent recovery points deletion.
	/// </summary>
	public class AgentRecoveryPointsDeletedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the agent id.
		/// </summary>
		/// <value>The agent id.</value>
		public Guid AgentId { get; set; }

		/// <summary>
		/// Gets or sets the repository id.
		/// </summary>
		/// <value>The repository id.</value>
		public Guid RepositoryId { get; set; }
	}
}
