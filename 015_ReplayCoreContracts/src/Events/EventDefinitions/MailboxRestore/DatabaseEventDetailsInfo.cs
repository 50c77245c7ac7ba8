/*
 * Defines the payload for mailbox restore database events, holding the affected MrDatabase as a
 * serialized data member.
 */
using Replay.Core.Contracts.MailboxRestore;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.MailboxRestore
{
	/// <summary> 
	/// Detailed information for mailbox database object events
	/// </summary>
	[DataContract(Name = "databaseEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class DatabaseEventDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// Stores the given database reference as is; a null database is not rejected here.
		/// </summary>
		public DatabaseEventDetailsInfo(MrDatabase database) 
		{
			this.Database = database;
		}
		
		[DataMember(Name = "database")]
		public MrDatabase Database { get; set; }
	}
}
