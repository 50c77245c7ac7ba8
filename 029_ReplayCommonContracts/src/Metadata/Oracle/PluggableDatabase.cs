using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Replay.Common.Contracts.Metadata.Oracle.Enums;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    /// <summary>
    /// Data contract class representing an Oracle pluggable database
    /// </summary>
    [DataContract(Name = "pluggableDatabase", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PluggableDatabase
    {
        /// <summary>
        /// Data member Names and Order values form the wire contract: elements are written in Order
        /// 1 to 10. Renaming a Name or changing an Order breaks reading data written under the
        /// current contract.
        /// </summary>
        public PluggableDatabase()
        {
            // Starts empty so file IDs can be added directly. DataContractSerializer does not call
            // constructors, so after deserialization the list holds whatever the databaseFileIds
            // element carried. It is null when that element is absent, so readers should check for
            // null.
            DatabaseFileIds = new List<int>();
        }

        /// <summary>
        /// Unique ID assigned to the Pluggable database's underlying RMAN disk pseudo file container
        /// </summary>
        [DataMember(Name = "pluggableDatabaseContainerId", Order = 1)]
        public long PluggableDatabaseContainerId { get; set; }

        /// <summary>
        /// Name of the pluggable database
        /// </summary>
        [DataMember(Name = "databaseName", Order = 2)]
        public string DatabaseName { get; set; }

        /// <summary>
        /// Unique ID assigned to the Pluggable database
        /// </summary>
        [DataMember(Name = "databaseId", Order = 3)]
        public long DatabaseId { get; set; }

        /// <summary>
        /// Unique ID assigned by Oracle Database to each PDB in a CDB
        /// </summary>
        [DataMember(Name = "containerUniqueId", Order = 4)]
        public long ContainerUniqueId { get; set; }

        /// <summary>
        /// Unique Guid assigned by Oracle Database to each PDB
        /// Is unique for every Oracle Server instance.
        /// </summary>
        [DataMember(Name = "databaseGuid", Order = 5)]
        public string DatabaseGuid { get; set; }

        /// <summary>
        /// The status of the pluggable database
        /// </summary>
        [DataMember(Name = "status", Order = 6)]
        public PluggableDatabaseStatus Status { get; set; }

        /// <summary>
        /// Pluggable database version number recorded in CDB's controlfile while adding a PDB to 
        /// CDB$Root and this vlaue needs to be passed to RMAN for recovery prurposes
        /// </summary>
        [DataMember(Name = "vsn", Order = 7)]
        public long PluggableDatabaseVersionNumber { get; set; }

        /// <summary>
        /// OpenMode status of the pluggable database
        /// </summary>
        [DataMember(Name = "openMode", Order = 8)]
        public DatabaseOpenMode OpenMode { get; set; }

        /// <summary>
        /// List of the physical IDs of data files which belong to this pluggable database container
        /// </summary>
        [DataMember(Name = "databaseFileIds", Order = 9)]
        public IList<int> DatabaseFileIds { get; set; }

        /// <summary>
        /// Indicates whether the database is a 'PDB$Seed'
        /// </summary>
        [DataMember(Name = "isSeed", Order = 10)]
        public bool IsSeed { get; set; }
    }

    /// <summary>
    /// Collection class representing a list of <see cref="Replay.Common.Contracts.Metadata.Oracle.PluggableDatabase"/> objects.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "pluggableDatabases", ItemName = "pluggableDatabase", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PluggableDatabaseCollection : Collection<PluggableDatabase>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PluggableDatabaseCollection()
        {}

        /// <summary>
        /// Create an class initialized with specified list.
        /// </summary>
        /// <param name="list">The list used to initialize the collection.</param>
        public PluggableDatabaseCollection(IList<PluggableDatabase> list)
            : base(list)
        {}
    }
}
