/*
 * Data contracts that describe Exchange DLLs by file name, version, path and minimum required
 * version. ExchangeDllCollection serializes a list of them under the wire names exchangeDlls and
 * exchangeDll, and it is the type that CopyRequiredDllsRequest.RequiredDlls uses.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore
{
	[DataContract(Name = "exchangeDll", Namespace = DataContractNamespace.ApiDataContracts)]
	public class ExchangeDll
	{
		/// <summary>
		/// Name of dll.
		/// </summary>
		[DataMember(Name = "fileName", Order = 1)]
		public string FileName { get; set; }

		/// <summary>
		/// Version of dll.
		/// </summary>
		[DataMember(Name = "version", Order = 2)]
		public string Version { get; set; }

		/// <summary>
		/// Location of the DLL file, held as a plain string.
		/// </summary>
		[DataMember(Name = "filePath", Order = 3)]
		public string FilePath { get; set; }
		
		[DataMember(Name = "minRequiredVersion", Order = 2)]
		public string MinRequiredVersion { get; set; }
	}

	/// <summary>
	/// Adds no members. It exists so that the list gets its own contract and item names.
	/// </summary>
	[CollectionDataContract(Name = "exchangeDlls", ItemName = "exchangeDll", Namespace = DataContractNamespace.ApiDataContracts)]
	public class ExchangeDllCollection : System.Collections.ObjectModel.Collection<ExchangeDll>
	{
	}
}
