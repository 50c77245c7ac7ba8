using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.WmiApi;

namespace Replay.Common.Contracts.Metadata
{
	/// <summary>
	/// Core basic metadata
	/// </summary>
	[DataContract(Name = "coreBasicMetadata", Namespace = Constants.XmlNamespace)]
	public class CoreBasicMetadata : CommonBasicMetadata
	{
	}
}
