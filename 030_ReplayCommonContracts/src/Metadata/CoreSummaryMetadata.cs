using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
	/// <summary>
	/// Class CoreSummaryMetadata.
	/// </summary>
	[DataContract(Name = "coreSummaryMetadata", Namespace = Constants.XmlNamespace)]
	public class CoreSummaryMetadata : CommonSummaryMetadata
	{
	}
}
