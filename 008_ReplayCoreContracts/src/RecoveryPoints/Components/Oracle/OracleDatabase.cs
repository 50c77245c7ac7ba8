using Replay.Common.Contracts.Metadata.Oracle;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Oracle
{
	/// <summary>
	/// Oracle database component.
	/// </summary>
	[DataContract(Name = "oracleDatabaseComponent", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class OracleDatabase : OracleDatabaseBase
	{
		public OracleDatabase()
		{
			// Starts each database with an empty result, so a new database reports RequiredChecks.
			CheckResults = new OracleCheckResult();
		}

		/// <summary>
		/// Instance name.
		/// </summary>
		[DataMember(Name = "instanceName", Order = 1)]
		public string InstanceName { get; set; }

		/// <summary>
		/// Version.
		/// </summary>
		[DataMember(Name = "version", Order = 2)]
		public string Version { get; set; }

		/// <summary>
		/// Check results.
		/// </summary>
		[DataMember(Name = "checkResults", Order = 3)]
		public OracleCheckResult CheckResults { get; set; }

		/// <summary>
		/// Metadata error.
		/// </summary>
		[DataMember(Name = "metadataError", Order = 4)]
		public ServerError MetadataError { get; set; }

		/// <summary>
		/// Oracle home path.
		/// </summary>
		[DataMember(Name = "oracleHomePath", Order = 5)]
		public string OracleHomePath { get; set; }

		/// <summary>
		/// Check state.
		/// </summary>
		public RecoveryPointComponentStates CheckState
		{
			get
			{
				// A null result, for example one set to null after construction, is treated as not
				// yet checked rather than causing an exception.
				return CheckResults == null
					? RecoveryPointComponentStates.RequiredChecks
					: CheckResults.ToRecoveryPointComponentStates();
			}
		}
	}
}
