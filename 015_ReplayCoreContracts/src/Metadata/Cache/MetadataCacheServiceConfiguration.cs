namespace Replay.Core.Contracts.Metadata.Cache
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	using Replay.Core.Contracts.Resources;

	/// <summary>
	/// Configuration class for metadata cache intervals.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = Namespaces.Current, Name = "metadataCacheServiceConfig")]
	public class MetadataCacheServiceConfiguration
	{
		/// <summary>
		/// Defaults: agent metadata every 10 minutes, core metadata and connection retries every
		/// minute, and at least 30 seconds between agent metadata updates.
		/// </summary>
		public MetadataCacheServiceConfiguration()
		{
			AgentMetadataUpdatePeriod = TimeSpan.FromMinutes(10);
			CoreMetadataUpdatePeriod = TimeSpan.FromMinutes(1);
			ConnectionErrorUpdatePeriod = TimeSpan.FromMinutes(1);
			MinIntervalBetweenAgentMetadataUpdates = TimeSpan.FromSeconds(30);
		}

		/// <summary>
		/// Gets or sets time interval for updating agent metadata.
		/// </summary>
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "AgentMetadataUpdatePeriod")]
		[DataMember(Name = "agentMetadataUpdatePeriod")]
		public TimeSpan AgentMetadataUpdatePeriod { get; set; }

		/// <summary>
		/// Gets or sets time interval for checking for core metadata updates.
		/// </summary>
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "CoreMetadataUpdatePeriod")]
		[DataMember(Name = "coreMetadataUpdatePeriod")]
		public TimeSpan CoreMetadataUpdatePeriod { get; set; }

		/// <summary>
		/// Gets or sets time interval between attempts to reconnect to agent.
		/// </summary>
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "ConnectionErrorUpdatePeriod")]
		[DataMember(Name = "connectionErrorUpdatePeriod")]
		public TimeSpan ConnectionErrorUpdatePeriod { get; set; }

		/// <summary>
		/// Gets or sets the minimal time interval between agent metadata updates.
		/// </summary>
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "MinIntervalBetweenAgentMetadataUpdates")]
		[DataMember(Name = "minIntervalBetweenAgentMetadataUpdates")]
		public TimeSpan MinIntervalBetweenAgentMetadataUpdates { get; set; }
	}
}
