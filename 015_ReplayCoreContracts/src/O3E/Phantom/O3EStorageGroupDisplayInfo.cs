/*
 * Data contract that describes one storage group for display: its name, its cleaner status and
 * double-valued figures for compression, deduplication, read and write throughput and savings. The
 * type only carries these values. Nothing here computes or checks them, so TotalSavings is not
 * derived from the two other savings members.
 */
using Replay.Common.O3E.Phantom.Contracts.Storage;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[DataContract(
		Name = "o3ePhantomStorageGroupDisplayInfo",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]

	public class O3EStorageGroupDisplayInfo
	{
		[DataMember(Name = "name")]
		public string Name { get; set; }
		[DataMember(Name = "cleanerStatus")]
		public O3EStorageGroupCleanerStatus CleanerStatus { get; set; }
		[DataMember(Name = "compression")]
		public double Compression { get; set; }
		[DataMember(Name = "deduplication")]
		public double Deduplication { get; set; }
		[DataMember(Name = "readThroughput")]
		public double ReadThroughput { get; set; }
		[DataMember(Name = "writeThroughput")]
		public double WriteThroughput { get; set; }
		[DataMember(Name = "dedupeSavings")]
		public double DedupeSavings { get; set; }
		[DataMember(Name = "compressionSavings")]
		public double CompressionSavings { get; set; }
		[DataMember(Name = "totalSavings")]
		public double TotalSavings { get; set; }
	}
}
