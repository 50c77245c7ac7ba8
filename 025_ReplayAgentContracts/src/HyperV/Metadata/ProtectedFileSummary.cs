/*
 * Data contract that pairs a file path with an integer protection counter, plus a collection
 * contract that carries a list of these summaries.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	[Serializable]
	[DataContract(Name = "protectedFileSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ProtectedFileSummary
	{
		[DataMember(Name = "filePath")]
		public string FilePath { get; set; }

		[DataMember(Name = "protectionCounter")]
		public int ProtectionCounter { get; set; }
	}

	[Serializable]
	[CollectionDataContract(Name = "protectedFileSummaryCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ProtectedFileSummaryCollection : System.Collections.ObjectModel.Collection<ProtectedFileSummary>
	{ }
}
