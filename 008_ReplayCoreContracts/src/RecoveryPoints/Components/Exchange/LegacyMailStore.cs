using Replay.Common.Contracts.Metadata.Exchange;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	/// <summary>
	/// Legacy mail store.
	/// </summary>
	[DataContract(Name = "rpLegacyMailStore", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class LegacyMailStore : LegacyMailStoreBase
	{
		/// <summary>
		/// Instantiates a new instance of the LegacyMailStore class.
		/// </summary>
		public LegacyMailStore()
		{
			// A new store starts with empty results, so it reports RequiredChecks until a check
			// runs.
			CheckResults = new ExchangeCheckResults();
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public LegacyMailStore(LegacyMailStore rhs)
			: base(rhs)
		{
			// Shares the source's result object rather than copying it, so a change made through
			// one store shows up in the other.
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
				return CheckResults == null
					? RecoveryPointComponentStates.RequiredChecks
					: CheckResults.ToRecoveryPointComponentStates();
			}
		}
	}
}
