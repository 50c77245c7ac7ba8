/*
 * Request contract that carries an Exchange server version, a list of required DLL descriptions
 * and credentials, so the receiver has everything needed to copy those DLLs in one call.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Exchange;

namespace Replay.Core.Contracts.MailboxRestore
{
	[DataContract(Name = "copyRequiredDllsRequest", Namespace = DataContractNamespace.ApiDataContracts)]
	public class CopyRequiredDllsRequest
	{
		/// <summary>
		/// Identifies the Exchange release that the DLLs in RequiredDlls belong to.
		/// </summary>
		[DataMember(Name = "version", Order = 1)]
		public ExchangeServerVersion Version { get; set; }

		/// <summary>
		/// Each entry is an ExchangeDll naming a file, its version and its path.
		/// </summary>
		[DataMember(Name = "requiredDlls", Order = 2)]
		public ExchangeDllCollection RequiredDlls { get; set; }

		[DataMember(Name = "credentials", Order = 3)]
		public BaseCredentials Credentials { get; set; }
	}
}
