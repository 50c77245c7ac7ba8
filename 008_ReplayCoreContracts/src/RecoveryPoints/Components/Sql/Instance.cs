namespace Replay.Core.Contracts.RecoveryPoints.Components.Sql
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using WCFClientBase;
    using Replay.Common.Contracts;
    using Constants = Replay.Common.Contracts.Constants;
    using Replay.Common.Contracts.Metadata.Sql.Base;

    /// <summary>
    /// Defines an instance of SQL Server hosting databases being backed-up by the Agent.
    /// </summary>
    [DataContract(Name = "rpInstance", Namespace = "http://recovery.example/management/api/2010/05")]
    public class Instance : InstanceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Instance"/> class.
        /// </summary>
        public Instance()
        {
            Databases = new DatabasesCollection();
        }

        /// <summary>
        /// Gets the databases for this instance of SQL Server.
        /// </summary>
        [DataMember(Name = "databases", Order = 1)]
        public DatabasesCollection Databases { get; private set; }

        /// <summary>
        /// Gets or sets an error that occured during metadata gathering.
        /// </summary>
        [DataMember(Name = "metadataError", Order = 2)]
        public ServerError MetadataError { get; set; }

        /// <summary>
        /// Gets the state of this instance's check results.
        /// </summary>
        public RecoveryPointComponentStates CheckState
        {
            get
            {
                // States are OR-ed together, so any database needing checks or reporting a failure
                // marks the whole instance; an instance with only system databases reports None.
                return this.NonSystemDatabases().Aggregate(
                    RecoveryPointComponentStates.None, 
                    (current, next) => current | next.CheckState);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the instance contains only system databases.
        /// </summary>
        public bool HasSystemDatabasesOnly
        {
            // True also for an instance with no databases at all.
            get { return !this.NonSystemDatabases().Any(); }
        }

        /// <summary>
        /// Gets a list of all non-system databases in this instance.
        /// </summary>
        /// <returns>List of non-system databases.</returns>
        public IEnumerable<Database> NonSystemDatabases()
        {
            // This filter uses IsPolyBaseDatabase with the instance, while Database.CheckState
            // matches PolyBase by name and also skips report service and secondary-role databases;
            // those skipped databases still pass here but contribute None to the instance state.
            return this.Databases.Where(
                db => !(db.IsSystemDatabase ||
                        Constants.MssqlSystemDatabasesNames.Contains(db.Name) ||
                        db.IsPolyBaseDatabase(this)));
        }
    }
}
