namespace Replay.Core.Contracts.RecoveryPoints.Components.Sql
{
    using System.Linq;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;
    using Constants = Replay.Common.Contracts.Constants;
    using Replay.Common.Contracts.Metadata.Sql.Base;

    /// <summary>
    /// Defines the contents of a database being backed up by the Agent.
    /// </summary>
    [DataContract(Name = "rpDatabase", Namespace = "http://recovery.example/management/api/2010/05")]
    public class Database : DatabaseBase
    {
        /// <summary>
        /// Gets or sets the result of the database's content-check.
        /// </summary>
        [DataMember(Name = "checkResults", Order = 1)]
        public SqlCheckResults CheckResults { get; set; }

        /// <summary>
        /// Gets the state of the check on this database.
        /// </summary>
        public RecoveryPointComponentStates CheckState
        {
            get
            {
                // System, PolyBase, report service and secondary-replica databases are never
                // content-checked, so they report None regardless of their check results.
                if (IsSystemDatabase ||
                    Constants.MssqlSystemDatabasesNames.Contains(Name) ||
                    Constants.MssqlPolyBaseDatabasesNames.Contains(Name) ||
                    this.IsReportServiceDatabase() ||
                    this.IsSecondaryRoleDatabase())
                {
                    return RecoveryPointComponentStates.None;
                }

                // Missing results mean no check has run yet, so the database is reported as still
                // needing checks.
                if (this.CheckResults == null)
                {
                    return RecoveryPointComponentStates.RequiredChecks;
                }

                return this.CheckResults.ToRecoveryPointComponentStates();
            }
        }
    }
}
