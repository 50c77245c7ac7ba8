using Replay.Common.Contracts.Metadata.Exchange;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	/// <summary>
	/// Mail store.
	/// </summary>
	[DataContract(Name = "rpMailStore", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class MailStore : MailStoreBase
	{
		/// <summary>
		/// Instantiates a new instance of the MailStore class.
		/// </summary>
		public MailStore()
		{
			// A new store starts with empty results, so it reports RequiredChecks by default.
			CheckResults = new ExchangeCheckResults();
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public MailStore(MailStore rhs)
			: base(rhs)
		{
			// Shares the same result object as rhs, so changes made through one are seen by the
			// other.
			CheckResults = rhs.CheckResults;
		}

		/// <summary>
		/// Check results.
		/// </summary>
		[DataMember(Name = "checkResults", EmitDefaultValue = false, Order = 1)]
		public ExchangeCheckResults CheckResults { get; set; }

		/// <summary>
		/// Check state.
		/// </summary>
		public RecoveryPointComponentStates CheckState
		{
			get
			{
				// A null result counts as unchecked, not as failed.
				return CheckResults == null
					? RecoveryPointComponentStates.RequiredChecks
					: CheckResults.ToRecoveryPointComponentStates();
			}
		}
	}
}
