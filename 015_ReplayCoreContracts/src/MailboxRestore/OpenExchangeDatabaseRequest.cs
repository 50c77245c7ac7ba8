/*
 * Sealed background job request that opens an Exchange database from a recovery point. Its path
 * and volume fields have the same kinds as those in MrDatabase. It also carries a flag that hides
 * the opened event and the Exchange version to use.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Common.Contracts.Security;
using Replay.Common.Contracts.Metadata.Exchange;

namespace Replay.Core.Contracts.MailboxRestore
{
	[DataContract(Name = "openDatabaseRequest", Namespace = DataContractNamespace.ApiDataContracts)]
	public sealed class OpenExchangeDatabaseRequest : BackgroundJobRequest
	{
		/// <summary>
		/// Order 0 places the id before every other member.
		/// </summary>
		[DataMember(Name = "Id", Order = 0)]
		public string Id { get; set; }

		/// <summary>
		/// String id of the recovery point that the database files come from.
		/// </summary>
		[DataMember(Name = "recoveryPointId", Order = 1)]
		public string RecoveryPointId { get; set; }

		[DataMember(Name = "displayName", Order = 2)]
		public string DisplayName { get; set; }

		[DataMember(Name = "databaseFilePath", Order = 3)]
		public string DatabaseFilePath { get; set; }

		[DataMember(Name = "logsPath", Order = 4)]
		public string LogsPath { get; set; }

		[DataMember(Name = "systemPath", Order = 5)]
		public string SystemPath { get; set; }

		/// <summary>
		/// Each volume goes with the path of the same kind above.
		/// </summary>
		[DataMember(Name = "databaseFileVolume", Order = 6)]
		public VolumeName DatabaseFileVolume { get; set; }

		[DataMember(Name = "logsVolume", Order = 7)]
		public VolumeName LogsVolume { get; set; }

		[DataMember(Name = "systemVolume", Order = 8)]
		public VolumeName SystemVolume { get; set; }

		/// <summary>
		/// Carried to whatever handles the job. It is not read here.
		/// </summary>
		[DataMember(Name = "hideDatabaseOpenedEvent", Order = 9)]
		public bool HideDatabaseOpenedEvent { get; set; }

		[DataMember(Name = "exchangeVersion", Order = 10)]
		public ExchangeServerVersion ExchangeVersion { get; set; }
	}
}
