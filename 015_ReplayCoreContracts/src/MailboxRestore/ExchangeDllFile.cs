/*
 * Pairs a file name with the raw bytes of an Exchange DLL, so that a whole file can travel inside
 * a message. ExchangeDllFileCollection carries a list of them under the names exchangeDllFiles and
 * exchangeDllFile.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore
{
	[DataContract(Name = "exchangeDllFile", Namespace = DataContractNamespace.ApiDataContracts)]
	public class ExchangeDllFile
	{
		/// <summary>
		/// Name of file.
		/// </summary>
		[DataMember(Name = "fileName", Order = 1)]
		public string FileName { get; set; }

		/// <summary>
		/// Content of file.
		/// </summary>
		[DataMember(Name = "content", Order = 2)]
		public byte[] Content { get; set; }
	}

	[CollectionDataContract(Name = "exchangeDllFiles", ItemName = "exchangeDllFile", Namespace = DataContractNamespace.ApiDataContracts)]
	public class ExchangeDllFileCollection : System.Collections.ObjectModel.Collection<ExchangeDllFile>
	{
	}
}
