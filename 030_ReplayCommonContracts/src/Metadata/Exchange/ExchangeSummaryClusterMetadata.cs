/*
 * Carries the result of collecting Exchange cluster metadata over a data contract: an error slot,
 * then the cluster store, serialized in that member order.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Common.Contracts.Metadata.Exchange
{
	[DataContract(Name = "exchangeSummaryClusterMetadata", Namespace = Constants.XmlNamespace)]
	public class ExchangeSummaryClusterMetadata
	{
		[DataMember(Name = "metadataError", Order = 1)]
		public ServerError MetadataError { get; set; }

		/// <summary>
		/// Gets ExchangeClusterInformation
		/// </summary>
		[DataMember(Name = "exchangeClusterInformation", Order = 2)]
		public ExchangeClusterStore ExchangeClusterStore { get; set; }
	}
}
