/*
 * Oracle databases captured in a recovery point, along with one check state derived from all of
 * them.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Oracle
{
	/// <summary>
	/// Oracle db components.
	/// </summary>
	[DataContract(Name = "oracleComponents", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class OracleComponents
	{
		public OracleComponents()
		{
			Databases = new OracleDatabaseCollection();
		}

		/// <summary>
		/// Oracle databases.
		/// </summary>
		[DataMember(Name = "databases", Order = 1)]
		public OracleDatabaseCollection Databases { get; set; }

		/// <summary>
		/// Check state.
		/// </summary>
		public RecoveryPointComponentStates CheckState
		{
			// ORs each database's CheckState, starting from None. A database with null
			// CheckResults adds RequiredChecks, and an empty collection gives None.
			get { return Databases.Aggregate(RecoveryPointComponentStates.None, (current, next) => current | next.CheckState); }
		}
	}
}
