/*
 * Carries SQL cluster metadata over a data contract: a collection error, then the cluster's
 * virtual instances.
 */
using System.Linq;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Common.Contracts.Metadata.Sql
{
	[DataContract(Name = "sqlClusterMetadata", Namespace = Constants.XmlNamespace)]
	public class SqlClusterMetadata
	{
		[DataMember(Name = "metadataError", Order = 1)]
		public ServerError MetadataError { get; set; }

		[DataMember(Name = "virtualInstances", Order = 2)]
		public SqlVirtualInstanceCollection VirtualInstances { get; set; }

		public bool HasVirtualInstances
		{
			// False both when the collection is null and when it is empty.
			get { return VirtualInstances != null && VirtualInstances.Any(); }
		}
	}
}
