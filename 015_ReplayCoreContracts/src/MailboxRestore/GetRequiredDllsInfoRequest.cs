/*
 * Request contract for finding out which Exchange DLLs are needed. It names a host and a
 * directory, the credentials used to reach them, and an Exchange version.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.MailboxRestore
{
	[DataContract(Name = "getRequiredDllsInfoRequest", Namespace = DataContractNamespace.ApiDataContracts)]
	public class GetRequiredDllsInfoRequest
	{
		/// <summary>
		/// Gives a new instance non-null Credentials from the start, so callers can set fields on
		/// it directly.
		/// </summary>
		public GetRequiredDllsInfoRequest()
		{
			Credentials = new BaseCredentials();
		}

		[DataMember(Name = "hostName", Order = 1)]
		public string HostName { get; set; }

		/// <summary>
		/// Directory on HostName where the DLLs are looked for, held as a plain string.
		/// </summary>
		[DataMember(Name = "directory", Order = 2)]
		public string Directory { get; set; }

		[DataMember(Name = "credentials", Order = 3)]
		public BaseCredentials Credentials { get; set; }

		[DataMember(Name = "version", Order = 4)]
		public ExchangeServerVersion Version { get; set; }
	}
}
