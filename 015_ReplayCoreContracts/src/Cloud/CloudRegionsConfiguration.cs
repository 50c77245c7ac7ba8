using System;

using Replay.Common.Contracts.Cloud.Rackspace;
using Replay.Common.Contracts.Cloud.WindowsAzure;

namespace Replay.Core.Contracts.Cloud
{
	/// <summary>
	/// Core settings for various cloud services. Mainly regions mapping and should specific regions be hidden
	/// </summary>
	/// <remarks>Don't backup or restore this object. It will be only overriden with the newest settings from client central configuraion</remarks>
	[Serializable]
	public class CloudRegionsConfiguration
	{
		/// <summary>
		/// Collections start empty so region lookups never hit null before settings arrive.
		/// </summary>
		public CloudRegionsConfiguration()
		{
			AzureRegions = new AzureRegionsCollection();
			RackspaceRegions = new RackspaceRegionsCollection();
		}

		public AzureRegionsCollection AzureRegions { get; set; }

		public RackspaceRegionsCollection RackspaceRegions { get; set; }
	}
}
