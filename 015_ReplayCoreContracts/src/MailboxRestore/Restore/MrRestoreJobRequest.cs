/*
 * Background job request for a mailbox restore. It carries the session, the objects to restore,
 * profile, destination, error and message modes, the user, the primary and overflow PST files and
 * directories, and switches for deleted objects, email rules and user permissions. The copy
 * constructor builds a new request with the same settings but a different object list.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[DataContract(Name = "mrRestoreJobRequest", Namespace = Constant.ApiNamespace)]
	public sealed class MrRestoreJobRequest : BackgroundJobRequest
	{
		public MrRestoreJobRequest() { }

		/// <summary>
		/// Copies JobId and every member of this class from anotherRequest, but takes
		/// ObjectsToRestore from newObjectsToRestore. The MapiProfile, AddressBookEntry and PstFile
		/// objects are shared with the source rather than cloned, so a change to one of them shows
		/// in both requests. Of the inherited members, only JobId is copied here. A null
		/// anotherRequest throws NullReferenceException at the first read.
		/// </summary>
		public MrRestoreJobRequest(MrRestoreJobRequest anotherRequest, ObjectToRestoreCollection newObjectsToRestore)
		{
			JobId = anotherRequest.JobId;
			RestoreSessionId = anotherRequest.RestoreSessionId;
			ObjectsToRestore = newObjectsToRestore;
			Profile = anotherRequest.Profile;
			RestoreDestination = anotherRequest.RestoreDestination;
			ErrorHandlingMode = anotherRequest.ErrorHandlingMode;
			MessageRestoreMode = anotherRequest.MessageRestoreMode;
			UserInfo = anotherRequest.UserInfo;
			PrimaryPstFile = anotherRequest.PrimaryPstFile;
			OverflowPstFile = anotherRequest.OverflowPstFile;
			PrimaryPstDirectory = anotherRequest.PrimaryPstDirectory;
			OverflowPstDirectory = anotherRequest.OverflowPstDirectory;
			RestoreDeletedObjects = anotherRequest.RestoreDeletedObjects;
			RestoreEmailRules = anotherRequest.RestoreEmailRules;
			RestoreUserPermissions = anotherRequest.RestoreUserPermissions;
		}

		/// <summary>
		/// Order values 1 to 14 fix the element sequence, and DataContractSerializer writes
		/// base-type members before them.
		/// </summary>
		[DataMember(Name = "restoreSessionId", Order = 1)]
		public Guid RestoreSessionId { get; set; }

		[DataMember(Name = "objectsToRestore", Order = 2)]
		public ObjectToRestoreCollection ObjectsToRestore { get; set; }

		[DataMember(Name = "profile", Order = 3)]
		public MapiProfile Profile { get; set; }

		[DataMember(Name = "restoreDestination", Order = 4)]
		public RestoreDestination RestoreDestination { get; set; }

		[DataMember(Name = "errorHandlingMode", Order = 5)]
		public ErrorHandlingMode ErrorHandlingMode { get; set; }

		[DataMember(Name = "messageRestoreMode", Order = 6)]
		public MessageRestoreMode MessageRestoreMode { get; set; }

		[DataMember(Name = "userInfo", Order = 7)]
		public AddressBookEntry UserInfo { get; set; }

		[DataMember(Name = "primaryPstFile", Order = 8)]
		public PstFile PrimaryPstFile { get; set; }

		[DataMember(Name = "overflowPstFile", Order = 9)]
		public PstFile OverflowPstFile { get; set; }

		[DataMember(Name = "primaryPstDirectory", Order = 10)]
		public string PrimaryPstDirectory { get; set; }

		[DataMember(Name = "overflowPstDirectory", Order = 11)]
		public string OverflowPstDirectory { get; set; }

		[DataMember(Name = "restoreDeletedObjects", Order = 12)]
		public bool RestoreDeletedObjects { get; set; }

		[DataMember(Name = "restoreEmailRules", Order = 13)]
		public bool RestoreEmailRules { get; set; }

		[DataMember(Name = "restoreUserPermissions", Order = 14)]
		public bool RestoreUserPermissions { get; set; }
	}
}
