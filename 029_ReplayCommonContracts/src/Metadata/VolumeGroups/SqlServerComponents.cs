/*
 * Builds a per-volume view of SQL Server instances and their databases, matching instances by Name
 * and databases by Id so repeated adds are ignored. An instance must be added before its
 * databases, and each database is stored as a deep copy.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata.Sql;
using Replay.Common.Contracts.Metadata.Sql.Base;

using WCFClientBase;

namespace Replay.Common.Contracts.Metadata.VolumeGroups
{
    [DataContract(
        Name = "sqlServerComponents",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class SqlServerComponents : ComponentsBase
    {
        public SqlServerComponents()
        {
            // Empty for code-built objects only; DataContractSerializer does not call this
            // constructor.
            Instances = new SqlServerInstanceComponentsCollection();
        }

        [DataMember (Name = "instances")]
        public SqlServerInstanceComponentsCollection Instances { get; private set; }

        public void AddInstanceToComponent(Instance instance)
        {
            // Uses string == on names, so the match is ordinal and case-sensitive: "SQL1" and
            // "sql1" are two instances.
            if(Instances.Any(i => i.Name == instance.Name))
            {
                return;
            }

            // Only these four values are copied, and the new component starts with an empty
            // Databases list.
            var instanceComponent = new SqlServerInstanceComponent
            {
                Name = instance.Name,
                Version = instance.Version,
                VersionNumber = instance.VersionNumber,
                MetadataError = instance.MetadataError
            };

            Instances.Add (instanceComponent);
        }

        public void AddDatabaseToComponent(string instanceName, Database database)
        {
            // First throws InvalidOperationException when no instance has this name, so
            // AddInstanceToComponent must come first.
            if(Instances.First(x => x.Name == instanceName)
                        .Databases.Any(db => db.Id == database.Id))
            {
                return;
            }

            // The copy keeps later changes to the caller's database out of this list.
            var cloned = CloneDataContract (database);

            // The name check in AddInstanceToComponent keeps names unique, so Single finds the one
            // instance just matched.
            Instances
                .Single (i => i.Name == instanceName)
                .Databases.Add (cloned);
        }
    }

    [CollectionDataContract(
        Name = "sqlServerInstanceComponents",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class SqlServerInstanceComponentsCollection : Collection<SqlServerInstanceComponent>
    {
    }

    [DataContract(
        Name = "sqlServerInstanceComponent",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class SqlServerInstanceComponent : InstanceBase
    {
        /// <summary>
        /// Databases starts empty here; a deserialized instance gets whatever the payload holds.
        /// </summary>
        public SqlServerInstanceComponent()
        {
            Databases = new DatabaseCollection();
        }

        [DataMember (Name = "databases")]
        public DatabaseCollection Databases { get; private set; }

        [DataMember (Name = "metadataError")]
        public ServerError MetadataError { get; set; }
    }
}
