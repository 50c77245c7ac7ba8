/*
 * Recovery point view of an Exchange server's mail stores and legacy storage groups, whose derived
 * values are computed on each read. The timestamp getters return the newest check time from the
 * direct mail stores when there are any. Otherwise they use the mail stores inside the legacy
 * storage groups. CheckState ORs the states of every mail store and storage group, so one result
 * can carry passed and failed bits together.
 */
using Replay.Common.Contracts.Metadata.Exchange;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	/// <summary>
	/// Exchange components.
	/// </summary>
	[DataContract(Name = "rpExchangeComponents", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ExchangeComponents : ExchangeServerBase
	{
		public ExchangeComponents()
		{
			// Both collections have private setters, so they are created here and filled in place.
			LegacyStorageGroups = new LegacyStorageGroupCollection();
			MailStores = new MailStoreCollection();
		}

		/// <summary>
		/// If true checking is disabled.
		/// </summary>
		[DataMember(Name = "CheckingDisabled", Order = 1)]
		public bool CheckingDisabled { get; set; }

		/// <summary>
		/// Legacy storage groups.
		/// </summary>
		[DataMember(Name = "legacyStorageGroups", Order = 2)]
		public LegacyStorageGroupCollection LegacyStorageGroups { get; private set; }

		/// <summary>
		/// Mail stores.
		/// </summary>
		[DataMember(Name = "mailStores", Order = 3)]
		public MailStoreCollection MailStores { get; private set; }

		/// <summary>
		/// Last checksum check timestamp.
		/// </summary>
		public DateTime LastChecksumCheckTimestamp
		{
			get
			{
				// A default DateTime, which is MinValue, is returned when there are no mail stores
				// and no storage groups.
				var result = new DateTime();

				if (MailStores.Any())
				{
					// First cannot throw here because Any just returned true, and the descending
					// order puts the latest timestamp first.
					result = MailStores
						.OrderByDescending(x => x.LastChecksumCheckTimestamp)
						.Select(x => x.LastChecksumCheckTimestamp)
						.First();
				}
				else if (LegacyStorageGroups.Any())
				{
					// If the legacy groups hold no mail stores, MinValue is returned.
					result = LegacyStorageGroups
						.SelectMany(x => x.MailStores)
						.OrderByDescending(x => x.LastChecksumCheckTimestamp)
						.Select(x => x.LastChecksumCheckTimestamp)
						.FirstOrDefault();
				}

				return result;
			}
		}

		/// <summary>
		/// Last mountability check timestamp.
		/// </summary>
		public DateTime LastMountabilityCheckTimestamp
		{
			get
			{
				var result = new DateTime();

				if (MailStores.Any())
				{
					result = MailStores
						.OrderByDescending(x => x.LastMountabilityCheckTimestamp)
						.Select(x => x.LastMountabilityCheckTimestamp)
						.First();
				}
				else if (LegacyStorageGroups.Any())
				{
					// Groups are read only when MailStores is empty, even if a group holds newer
					// times. FirstOrDefault yields MinValue when the groups hold no mail stores.
					result = LegacyStorageGroups
						.SelectMany(x => x.MailStores)
						.OrderByDescending(x => x.LastMountabilityCheckTimestamp)
						.Select(x => x.LastMountabilityCheckTimestamp)
						.FirstOrDefault();
				}

				return result;
			}
		}

		/// <summary>
		/// Check state.
		/// </summary>
		public RecoveryPointComponentStates CheckState
		{
			get
			{
				// Each Aggregate starts from None, so an empty collection adds nothing. For
				// example, one store reporting PassedChecks and one reporting FailedChecks gives
				// both bits.
				var mailStoresResult = MailStores.Aggregate(RecoveryPointComponentStates.None,
					(current, next) => current | next.CheckState);

				var legacyStorageGroupsResult = LegacyStorageGroups.Aggregate(RecoveryPointComponentStates.None,
					(current, next) => current | next.CheckState);

				return mailStoresResult | legacyStorageGroupsResult;
			}
		}
	}
}
