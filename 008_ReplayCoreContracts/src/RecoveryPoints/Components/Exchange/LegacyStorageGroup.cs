/*
 * Legacy storage group inside a recovery point, which holds its own legacy mail stores and reports
 * their combined check state.
 */
using Replay.Common.Contracts.Metadata.Exchange;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	/// <summary>
	/// Legacy storage group.
	/// </summary>
	[DataContract(Name = "rpLegacyStorageGroup", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class LegacyStorageGroup : LegacyStorageGroupBase
	{
		public LegacyStorageGroup()
		{
			// MailStores has a private setter, so it is created here and filled in place.
			MailStores = new LegacyMailStoreCollection();
		}

		/// <summary>
		/// Mailstores.
		/// </summary>
		[DataMember(Name = "mailStores", Order = 1)]
		public LegacyMailStoreCollection MailStores { get; private set; }

		/// <summary>
		/// Check state.
		/// </summary>
		public RecoveryPointComponentStates CheckState
		{
			// ORs each mail store's state, starting from None, so an empty group reports None
			// rather than RequiredChecks.
			get { return MailStores.Aggregate(RecoveryPointComponentStates.None, (current, next) => current | next.CheckState); }
		}
	}
}
