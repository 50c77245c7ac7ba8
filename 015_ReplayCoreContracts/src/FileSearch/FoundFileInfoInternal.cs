/*
 * Subclass of FoundFileInfo that adds a volume image Id.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.FileSearch
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "fileSearchMatchInfoInternal")]
	public class FoundFileInfoInternal : FoundFileInfo
	{
		/// <summary>
		/// This property has no DataMember attribute, so only the base members are serialized.
		/// </summary>
		public String VolumeImageId { get; set; }

		public FoundFileInfoInternal() { }
	}
}
