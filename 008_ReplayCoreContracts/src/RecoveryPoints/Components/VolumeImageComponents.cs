/*
 * Holds one volume's share of a recovery point: its Exchange, SQL Server and Oracle components,
 * each of which may be null, plus a volume-wide check state. CopyFromVolumeComponents fills the
 * three component properties from a VolumeComponents source and agent metadata, building new
 * contract objects rather than reusing the source's own. The Has* properties report whether any
 * database is present in a section. The two Update*CheckResults methods then push flag changes and
 * an error onto every database in their section. They use the matching Has* property as a guard,
 * so they do nothing until a copy has populated that section.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Components
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;

    using DatabaseClient.Contracts.Attributes;

    using Replay.Common.Contracts.CollectionAlgorithms;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Metadata.Exchange;
    using Replay.Common.Contracts.Metadata.Oracle;
    using Replay.Common.Contracts.Metadata.VolumeGroups;

    /// <summary>
    /// Defines a collection of RecoveryComponents on a per-volume basis.
    /// </summary>
    [DataContract(Name = "volumeImageComponents", Namespace = "http://recovery.example/management/api/2010/05")]
    public class VolumeImageComponents
    {
        /// <summary>
        /// Gets or sets the volume name.
        /// </summary>
        [DataMember(Name = "volumeName", Order = 1)]
        public Common.Contracts.Metadata.Storage.VolumeName VolumeName { get; set; }

        /// <summary>
        /// Gets or sets the volume group display name.
        /// </summary>
        [DataMember(Name = "volumeGroupDisplayName", Order = 2)]
        public string VolumeGroupDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the volume's Exchange components.
        /// </summary>
        [DataMember(Name = "exchange", EmitDefaultValue = false, Order = 3)]
        [SerializeToBlob]
        public Exchange.ExchangeComponents ExchangeComponents { get; set; }

        /// <summary>
        /// Gets or sets the volume's Sql Server databases.
        /// </summary>
        [DataMember(Name = "sqlServer", EmitDefaultValue = false, Order = 4)]
        [SerializeToBlob]
        public Sql.SqlServerComponents SqlServerComponents { get; set; }

        /// <summary>
        /// Gets or sets the checked state of the volume components.
        /// </summary>
        [DataMember(Name = "volumeState", Order = 5)]
        public RecoveryPointComponentStates VolumeState { get; set; }

        /// <summary>
        /// Gets or sets the volume's Oracle components.
        /// </summary>
        [DataMember(Name = "oracleComponents", EmitDefaultValue = false, Order = 6)]
        [SerializeToBlob]
        public Oracle.OracleComponents OracleComponents { get; set; }

        /// <summary>
        /// Gets a value indicating whether there are SQL Server databases present in this collection.
        /// </summary>
        public bool HasSqlServerDatabases
        {
            get
            {
                // A null SQL section means there are no SQL databases, so this returns false
                // rather than throwing.
                if (this.SqlServerComponents != null)
                {
                    // Flattens every instance's Databases and looks for any entry, system
                    // databases included; for example, two instances where the first has none and
                    // the second has one database gives true.
                    return this.SqlServerComponents.Instances.SelectMany(i => i.Databases).Any();
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether there are Exchange databases present in this collection.
        /// </summary>
        public bool HasExchangeDatabases
        {
            get
            {
                // Both kinds of mail store count. A storage group that exists but holds no mail
                // stores does not make this true.
                if (this.ExchangeComponents != null)
                {
                    // Modern mail stores are tested first because they sit directly on the
                    // section; legacy stores need a flattening pass over their storage groups.
                    if (this.ExchangeComponents.MailStores.Any())
                    {
                        return true;
                    }

                    // Looks through every legacy storage group's MailStores; for example, two
                    // groups with zero and one store give true.
                    if (this.ExchangeComponents.LegacyStorageGroups.SelectMany(sg => sg.MailStores).Any())
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether there are Oracle databases present in this collection.
        /// </summary>
        public bool HasOracleDatabases
        {
            // The && stops evaluation on a null section, so Databases is read only when
            // OracleComponents exists.
            get { return this.OracleComponents != null && this.OracleComponents.Databases.Any(); }
        }

        /// <summary>
        /// Handle updating all the Exchange Databases/MailStores with content checking results and errors.
        /// </summary>
        /// <param name="setFlags">Flags indicating results to set.</param>
        /// <param name="clearFlags">Flags indicating results to clear prior to setting.</param>
        /// <param name="lastError">LastError Flag indicating the exception message to set.</param>
        public void UpdateExchangeCheckResults(
            Exchange.ExchangeCheckFlags setFlags,
            Exchange.ExchangeCheckFlags clearFlags,
            Exception lastError)
        {
            // Because HasExchangeDatabases is false when ExchangeComponents is null, this return
            // also keeps the loops below from dereferencing a null section.
            if (!this.HasExchangeDatabases)
            {
                return;
            }

            foreach (Exchange.LegacyStorageGroup sg in this.ExchangeComponents.LegacyStorageGroups)
            {
                foreach (Exchange.LegacyMailStore mailStore in sg.MailStores)
                {
                    // Check results are created on demand so the flag operations below always have
                    // an object to act on.
                    if (mailStore.CheckResults == null)
                    {
                        mailStore.CheckResults = new Exchange.ExchangeCheckResults();
                    }

                    // LastError is replaced on every call with a new ServerError built from
                    // lastError, so only the most recent error is kept.
                    mailStore.CheckResults.LastError = new WCFClientBase.ServerError(lastError);
                    // Clearing runs before setting, so a flag named in both masks ends up set. For
                    // example, Flags A|B with clear B|C and set C becomes A, then A|C.
                    mailStore.CheckResults.Flags &= ~clearFlags;
                    mailStore.CheckResults.Flags |= setFlags;
                }
            }

            // Modern mail stores receive the same create, replace-error, clear and set sequence as
            // legacy ones.
            foreach (Exchange.MailStore mailStore in this.ExchangeComponents.MailStores)
            {
                if (mailStore.CheckResults == null)
                {
                    mailStore.CheckResults = new Exchange.ExchangeCheckResults();
                }

                mailStore.CheckResults.LastError = new WCFClientBase.ServerError(lastError);
                mailStore.CheckResults.Flags &= ~clearFlags;
                mailStore.CheckResults.Flags |= setFlags;
            }
        }

        /// <summary>
        /// Handle updating all the SQL Server Databases with content checking results and errors.
        /// </summary>
        /// <param name="setFlags">Flags indicating results to set.</param>
        /// <param name="clearFlags">Flags indicating results to clear prior to setting.</param>
        /// <param name="lastError">LastError Flag indicating the exception message to set.</param>
        public void UpdateSqlServerCheckResults(Sql.SqlCheckFlags setFlags, Sql.SqlCheckFlags clearFlags, Exception lastError)
        {
            // The guard makes SqlServerComponents non-null for the loops and skips the work when
            // no instance has any database.
            if (!this.HasSqlServerDatabases)
            {
                return;
            }

            foreach (Sql.Instance instance in this.SqlServerComponents.Instances)
            {
                // Every database is updated here, including system databases, unlike
                // Instance.NonSystemDatabases, which filters those out.
                foreach (Sql.Database database in instance.Databases)
                {
                    if (database.CheckResults == null)
                    {
                        database.CheckResults = new Sql.SqlCheckResults();
                    }

                    database.CheckResults.LastError = new WCFClientBase.ServerError(lastError);
                    database.CheckResults.Flags &= ~clearFlags;
                    database.CheckResults.Flags |= setFlags;
                }
            }
        }

        /// <summary>
        /// Copies values from a VolumeComponents object to this object.
        /// </summary>
        /// <param name="components"> Components from which to copy. </param>
        /// <param name="agentMetadata"> Metadata to copy. </param>
        public void CopyFromVolumeComponents(VolumeComponents components, AgentMetadata agentMetadata)
        {
            // Each helper replaces its section only when the source has that section; otherwise
            // the property keeps its current value. The SQL copy needs no agent metadata, while
            // the Exchange and Oracle copies read from it.
            CopyExchangeComponents(components, agentMetadata);
            CopySqlComponents(components);
            CopyOracleComponents(components, agentMetadata);
        }

        private void CopyOracleComponents(
            VolumeComponents components,
            AgentMetadata agentMetadata)
        {
            // If the source has no Oracle section, any OracleComponents already on this object is
            // left untouched.
            if (components.OracleComponents == null)
            {
                return;
            }

            // A fresh component object with an empty database collection replaces whatever was
            // there before.
            OracleComponents = new Oracle.OracleComponents
                               {
                                   Databases = new Oracle.OracleDatabaseCollection()
                               };

            // Databases are added per instance, so the Oracle database list follows the order of
            // the source instances.
            foreach (OracleInstance instance in components.OracleComponents.Instances)
            {
                Common.Contracts.Metadata.Oracle.OracleDatabase sourceDatabase = instance.Database;

                // Instances without a database are skipped, so the result can hold fewer databases
                // than the source has instances.
                if (sourceDatabase != null)
                {
                    // Finds the first Oracle home that has an instance whose database name
                    // matches, ignoring case, so "ORCL" matches "orcl". This needs
                    // agentMetadata.OracleMetadata to be non-null; when no home matches,
                    // oracleHome is null and the ?. below leaves OracleHomePath null.
                    OracleHome oracleHome = agentMetadata.OracleMetadata.Homes.FirstOrDefault(
                        x => x.Instances.Any(
                            i =>
                                i.Database != null &&
                                string.Equals(i.Database.DatabaseName, sourceDatabase.DatabaseName, StringComparison.OrdinalIgnoreCase)));

                    // The container flag decides both the stored IsContainer value and whether
                    // pluggable databases are copied below.
                    bool isContainer = sourceDatabase.IsContainer;

                    // Instance name, version and metadata error come from the instance, while the
                    // remaining fields come from its database.
                    Oracle.OracleDatabase db = new Oracle.OracleDatabase()
                                               {
                                                 DatabaseId = sourceDatabase.DatabaseId,
                                                 DatabaseName = sourceDatabase.DatabaseName,
                                                 InstanceName = instance.Name,
                                                 Version = instance.Version,
                                                 CreatedAt = sourceDatabase.CreatedAt,
                                                 LogMode = sourceDatabase.LogMode,
                                                 LastLogFileSequenceNumber = sourceDatabase.LastLogFileSequenceNumber,
                                                 MetadataError = instance.MetadataError,
                                                 OracleHomePath = oracleHome?.HomePath,
                                                 IsContainer = isContainer
                                               };

                    // AddRange appends the source's file entries into the new database's own
                    // lists; the entry objects themselves are shared, not rebuilt.
                    db.DataFiles.AddRange(sourceDatabase.DataFiles);
                    db.LogFiles.AddRange(sourceDatabase.LogFiles);
                    db.ControlFiles.AddRange(sourceDatabase.ControlFiles);
                    db.ArchiveLogs.AddRange(sourceDatabase.ArchiveLogs);

                    // Pluggable databases are copied only for container databases; for any other
                    // database the list is left as the constructor made it.
                    if (isContainer)
                    {
                        db.PluggableDatabases.AddRange(sourceDatabase.PluggableDatabases);
                    }

                    OracleComponents.Databases.Add(db);
                }
            }
        }

        private void CopySqlComponents(VolumeComponents components)
        {
            // If the source has no SQL section, the current SqlServerComponents stays as it is.
            if (components.SqlServerComponents == null)
            {
                return;
            }

            // A new SQL section replaces any previous one, so earlier check results on old
            // databases are not carried over.
            SqlServerComponents = new Sql.SqlServerComponents();

            foreach (SqlServerInstanceComponent instanceComponent in components.SqlServerComponents.Instances)
            {
                // The Instance constructor creates an empty Databases collection, so the Add calls
                // below need no null check.
                Sql.Instance instance = new Sql.Instance
                {
                    Name = instanceComponent.Name,
                    Version = instanceComponent.Version,
                    VersionNumber = instanceComponent.VersionNumber,
                    MetadataError = instanceComponent.MetadataError
                };

                foreach (Common.Contracts.Metadata.Sql.Database dbMetadata in instanceComponent.Databases)
                {
                    // CheckResults starts as a fresh object rather than null. As a result,
                    // Database.CheckState reports the state derived from these results instead of
                    // RequiredChecks for non-system databases.
                    Sql.Database db = new Sql.Database
                        {
                            CheckResults = new Sql.SqlCheckResults(),
                            Id = dbMetadata.Id,
                            IsDeleted = dbMetadata.IsDeleted,
                            IsOnline = dbMetadata.IsOnline,
                            Name = dbMetadata.Name,
                            IsAccessible = dbMetadata.IsAccessible,
                            IsSystemDatabase = dbMetadata.IsSystemDatabase,
                            AvailabilityGroupName = dbMetadata.AvailabilityGroupName,
                            AvailabilityReplicaRole = dbMetadata.AvailabilityReplicaRole
                        };

                    // File groups, log files and roles are appended as they appear in the
                    // metadata, in order.
                    db.FileGroups.AddRange(dbMetadata.FileGroups);
                    db.LogFiles.AddRange(dbMetadata.LogFiles);
                    db.Roles.AddRange(dbMetadata.Roles);
                    instance.Databases.Add(db);
                }

                SqlServerComponents.Instances.Add(instance);
            }
        }

        private void CopyExchangeComponents(VolumeComponents components, AgentMetadata agentMetadata)
        {
            // If the source has no Exchange section, any existing ExchangeComponents is kept.
            if (components.ExchangeComponents == null)
            {
                return;
            }

            // Server-level fields come from agentMetadata.ExchangeMetadata.ExchangeServer, not
            // from the source components, so that server object must be present whenever an
            // Exchange section is copied.
            ExchangeComponents = new Exchange.ExchangeComponents
            {
                DataPath = agentMetadata.ExchangeMetadata.ExchangeServer.DataPath,
                DisplayDataPath = agentMetadata.ExchangeMetadata.ExchangeServer.DisplayDataPath,
                DataVolume = agentMetadata.ExchangeMetadata.ExchangeServer.DataVolume,
                DisplayName = agentMetadata.ExchangeMetadata.ExchangeServer.DisplayName,
                ObjectGuid = agentMetadata.ExchangeMetadata.ExchangeServer.ObjectGuid,
                Version = agentMetadata.ExchangeMetadata.ExchangeServer.Version,
                Platform = agentMetadata.ExchangeMetadata.ExchangeServer.Platform
            };

            // Each legacy storage group is rebuilt along with its own mail stores before the group
            // is added to the new section.
            foreach (LegacyStorageGroup lsg in components.ExchangeComponents.LegacyStorageGroups)
            {
                Exchange.LegacyStorageGroup sg = new Exchange.LegacyStorageGroup
                {
                    CommonName = lsg.CommonName,
                    DistinguishedName = lsg.DistinguishedName,
                    IsRestoreGroup = lsg.IsRestoreGroup,
                    LogFilePath = lsg.LogFilePath,
                    DisplayLogFilePath = lsg.DisplayLogFilePath,
                    LogVolume = lsg.LogVolume,
                    LogPrefix = lsg.LogPrefix,
                    Name = lsg.Name,
                    ObjectGuid = lsg.ObjectGuid,
                    SystemPath = lsg.SystemPath,
                    DisplaySystemPath = lsg.DisplaySystemPath,
                    SystemVolume = lsg.SystemVolume
                };

                foreach (LegacyMailStore ldb in lsg.MailStores)
                {
                    // Each copied legacy mail store starts with empty check results, ready for
                    // UpdateExchangeCheckResults to set flags on.
                    Exchange.LegacyMailStore db = new Exchange.LegacyMailStore
                    {
                        CheckResults = new Exchange.ExchangeCheckResults(),
                        CommonName = ldb.CommonName,
                        DistinguishedName = ldb.DistinguishedName,
                        ExchangeDatabasePath = ldb.ExchangeDatabasePath,
                        DisplayExchangeDatabasePath = ldb.DisplayExchangeDatabasePath,
                        ExchangeDatabaseVolume = ldb.ExchangeDatabaseVolume,
                        MailStoreType = ldb.MailStoreType,
                        Name = ldb.Name,
                        ObjectClass = ldb.ObjectClass,
                        ObjectGuid = ldb.ObjectGuid
                    };
                    sg.MailStores.Add(db);
                }

                ExchangeComponents.LegacyStorageGroups.Add(sg);
            }

            // Modern mail stores sit directly on the section rather than in storage groups, and
            // they carry their own log and system paths plus DAG and ownership fields.
            foreach (MailStore mdb in components.ExchangeComponents.MailStores)
            {
                Exchange.MailStore db = new Exchange.MailStore
                {
                    CheckResults = new Exchange.ExchangeCheckResults(),
                    CommonName = mdb.CommonName,
                    DagName = mdb.DagName,
                    DistinguishedName = mdb.DistinguishedName,
                    ExchangeDatabasePath = mdb.ExchangeDatabasePath,
                    DisplayExchangeDatabasePath = mdb.DisplayExchangeDatabasePath,
                    ExchangeDatabaseVolume = mdb.ExchangeDatabaseVolume,
                    IsOwner = mdb.IsOwner,
                    IsRecoveryDatabase = mdb.IsRecoveryDatabase,
                    LogFilePath = mdb.LogFilePath,
                    DisplayLogFilePath = mdb.DisplayLogFilePath,
                    LogVolume = mdb.LogVolume,
                    LogPrefix = mdb.LogPrefix,
                    MailStoreType = mdb.MailStoreType,
                    Name = mdb.Name,
                    ObjectGuid = mdb.ObjectGuid,
                    SystemPath = mdb.SystemPath,
                    DisplaySystemPath = mdb.DisplaySystemPath,
                    SystemVolume = mdb.SystemVolume
                };
                // Stores are added in source order, and each one starts with fresh, empty check
                // results.
                ExchangeComponents.MailStores.Add(db);
            }
        }
    }
}
