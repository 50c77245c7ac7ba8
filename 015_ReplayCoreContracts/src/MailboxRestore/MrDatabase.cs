/*
 * Describes an Exchange database that can be opened for mailbox restore: an id, a display name,
 * file paths, and the volume behind each path. MrDatabaseCollection is the serializable list of
 * them that travels over the API.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.MailboxRestore
{
	[Serializable]
	[CollectionDataContract(Name = "mrDatabases", ItemName = "mrDatabase", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrDatabaseCollection : System.Collections.ObjectModel.Collection<MrDatabase>
	{
	}

	/// <summary>
	/// Shows the display name in the debugger instead of the type name.
	/// </summary>
	[DebuggerDisplay("{DisplayName}")]
	[DataContract(Name = "mrDatabase", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrDatabase
	{
		/// <summary>
		/// Matches GetFoldersRequest.DatabaseId and MrFolderItemFilter.DatabaseId.
		/// </summary>
		[DataMember(Name = "id", Order = 1)]
		public Guid Id { get; set; }
		
		[DataMember(Name = "displayName", Order = 2)]
		public string DisplayName { get; set; }

		/// <summary>
		/// Kept apart from DatabaseFilePath, so the two paths can differ.
		/// </summary>
		[DataMember(Name = "originalDatabaseFilePath", Order = 3)]
		public string OriginalDatabaseFilePath { get; set; }

		[DataMember(Name = "databaseFilePath", Order = 4)]
		public string DatabaseFilePath { get; set; }

		[DataMember(Name = "logsPath", Order = 5)]
		public string LogsPath { get; set; }

		[DataMember(Name = "systemPath", Order = 6)]
		public string SystemPath { get; set; }

		/// <summary>
		/// Each volume member is the volume for the path of the same kind above: database file,
		/// logs and system.
		/// </summary>
		[DataMember(Name = "databaseFileVolume", Order = 7)]
		public VolumeName DatabaseFileVolume { get; set; }

		[DataMember(Name = "logsVolume", Order = 8)]
		public VolumeName LogsVolume { get; set; }

		[DataMember(Name = "systemVolume", Order = 9)]
		public VolumeName SystemVolume { get; set; }
	}
}
