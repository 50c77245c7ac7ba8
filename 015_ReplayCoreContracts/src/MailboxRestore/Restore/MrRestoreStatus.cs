/*
 * Progress report for a restore: a finished flag, error text, total, processed and restored item
 * counts, a flag for required user interaction, and the id of the current database.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[DataContract(Name = "mrRestoreStatus", Namespace = Constant.ApiNamespace)]
	public class MrRestoreStatus
	{
		[DataMember(Name = "isFinished", Order = 1)]
		public bool IsFinished { get; set; }

		[DataMember(Name = "errorMessage", Order = 2)]
		public string ErrorMessage { get; set; }

		[DataMember(Name = "totalItemsCount", Order = 3)]
		public int TotalItemsCount { get; set; }

		[DataMember(Name = "processedItemsCount", Order = 4)]
		public int ProcessedItemsCount { get; set; }

		[DataMember(Name = "restoredItemsCount", Order = 5)]
		public int RestoredItemsCount { get; set; }

		[DataMember(Name = "userInteractionRequired", Order = 6)]
		public bool UserInteractionRequired { get; set; }

		[DataMember(Name = "currentDatabaseId", Order = 7)]
		public Guid CurrentDatabaseId { get; set; }

		/// <summary>
		/// Copies the fields one by one.
		/// </summary>
		public MrRestoreStatus Clone()
		{
			// All seven members are value types or immutable strings, so this member-wise copy
			// shares nothing mutable with the source. Any new member must also be added here, or
			// Clone will leave it at its default.
			return new MrRestoreStatus
			{
				IsFinished = IsFinished,
				ErrorMessage = ErrorMessage,
				TotalItemsCount = TotalItemsCount,
				ProcessedItemsCount = ProcessedItemsCount,
				RestoredItemsCount = RestoredItemsCount,
				UserInteractionRequired = UserInteractionRequired,
				CurrentDatabaseId = CurrentDatabaseId
			};
		}
	}
}
