using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Storage.Deduplication
{
	/// <summary>
	/// Represents collection of the <see cref="DeduplicationJobInfo">deduplication jobs</see>.
	/// </summary>
	[CollectionDataContract(Name = "deduplicationJobInfoCollection", Namespace = Constants.XmlNamespace)]
	public sealed class DeduplicationJobInfoCollection : Collection<DeduplicationJobInfo>
	{
	}
}
