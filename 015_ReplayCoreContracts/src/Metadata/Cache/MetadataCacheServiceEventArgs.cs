namespace Replay.Core.Contracts.Metadata.Cache
{
	using System;
	using System.Xml.Serialization;

	using Replay.Common.Contracts.Metadata;
	using Replay.Core.Contracts.Agents;
	using Replay.Core.Contracts.Metadata.Cache;

	/// <summary>
	/// <para>
	/// The metadata cache service event arguments.
	/// </para>
	/// </summary>
	public class MetadataCacheServiceEventArgs : EventArgs
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="MetadataCacheServiceEventArgs"/> class. 
		/// </summary>
		public MetadataCacheServiceEventArgs()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MetadataCacheServiceEventArgs"/> class.
		/// </summary>
		/// <param name="agent">The agent.</param>
		/// <param name="agentMetadata">The agent metadata.</param>
		public MetadataCacheServiceEventArgs(IAgent agent, AgentMetadata agentMetadata)
		{
			// Success form: ConnectionError stays null.
			this.Agent = agent;
			this.AgentMetadata = agentMetadata;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MetadataCacheServiceEventArgs"/> class.
		/// </summary>
		/// <param name="agent">The agent.</param>
		/// <param name="connectionError">The connection error.</param>
		public MetadataCacheServiceEventArgs(IAgent agent, Exception connectionError)
		{
			// Failure form: AgentMetadata stays null, so handlers can tell the two cases apart by
			// which one is set.
			this.Agent = agent;
			this.ConnectionError = connectionError;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the agent whose metadata is available.
		/// </summary>
		public IAgent Agent { get; set; }

		/// <summary>
		/// Gets or sets the actual metadata.
		/// </summary>
		public AgentMetadata AgentMetadata { get; set; }

		/// <summary>
		/// Gets or sets the error encountered while transferring metadata.
		/// </summary>
		public Exception ConnectionError { get; set; }
		#endregion
	}
}
