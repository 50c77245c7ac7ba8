using Replay.Common.Contracts.Metadata.Oracle.Enums;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    /// <summary>
    /// Describes one SQL Server database as the management interface exchanges it, with its file
    /// groups, log files, full text catalogs and roles.
    /// </summary>
    [DataContract(Name = "databaseBase", Namespace = Constants.ManagementApiContractNamespace)]
    public class DatabaseBase
    {
        /// <summary>
        /// Collections start empty so callers can add items without null checks. DataContract
        /// deserialization skips constructors, though, so a received instance holds whatever the
        /// message carried.
        /// </summary>
        public DatabaseBase()
        {
            FileGroups = new FileGroupCollection();
            LogFiles = new LogFilesCollection();
            FullTextCatalogs = new FullTextCatalogsCollection();
            Roles = new RolesCollection();
        }

        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }
        [DataMember(Name = "id", Order = 2)]
        public int Id { get; set; }
        [DataMember(Name = "isOnline", Order = 3)]
        public bool IsOnline { get; set; }
        [DataMember(Name = "isDeleted", Order = 4)]
        public bool IsDeleted { get; set; }
        [DataMember(Name = "fileGroups", Order = 5)]
        public FileGroupCollection FileGroups { get; set; }
        [DataMember(Name = "logFiles", Order = 6)]
        public LogFilesCollection LogFiles { get; set; }
        /// <summary>
        /// EmitDefaultValue false leaves this element out while the timestamp is still
        /// DateTime.MinValue, and a receiver that finds no element keeps that same default.
        /// </summary>
        [DataMember(Name = "lastAttachabilityCheckTimeStamp", Order = 7, EmitDefaultValue = false)]
        public DateTime LastAttachabilityCheckTimestamp { get; set; }
        [DataMember(Name = "isAccessible", Order = 8)]
        public bool IsAccessible { get; set; }
        [DataMember(Name = "fullTextCatalogs", Order = 9)]
        public FullTextCatalogsCollection FullTextCatalogs { get; set; }
        [DataMember(Name = "isSystemDatabase", Order = 10)]
        public bool IsSystemDatabase { get; set; }
        [DataMember(Name = "availabilityGroupName", Order = 11)]
        public string AvailabilityGroupName { get; set; }
        [DataMember(Name = "availabilityReplicaRole", Order = 12)]
        public AvailabilityReplicaRole? AvailabilityReplicaRole { get; set; }
        /// <summary>
        /// The wire name here is isReportServicesDatabase, but the value is the roles collection.
        /// Renaming either side changes what other peers read under this name.
        /// </summary>
        [DataMember(Name = "isReportServicesDatabase", Order = 13)] 
        public RolesCollection Roles { get; set; }
        [DataMember(Name = "isAvailabilitySynchronizationError", Order = 14)]
        public bool IsAvailabilitySynchronizationError { get; set; }

        /// <summary>
        /// Two nulls compare equal and one null compares unequal. Otherwise the result is that of
        /// Equals.
        /// </summary>
        public static bool operator ==(DatabaseBase databaseLeft, DatabaseBase databaseRight)
        {
            if (((object)databaseLeft == null) && ((object)databaseRight == null))
            {
                return true;
            }

            if (((object)databaseLeft == null) || ((object)databaseRight == null))
            {
                return false;
            }

            // Equals compares Name, Id and the three flags, so file groups, log files, roles and
            // availability fields never affect ==.
            if (!databaseLeft.Equals(databaseRight))
            {
                return false;
            }

            return true;
        }

        public static bool operator !=(DatabaseBase databaseLeft, DatabaseBase databaseRight)
        {
            return !(databaseLeft == databaseRight);
        }

        /// <summary>
        /// Field by field comparison over Id, Name, IsOnline, IsDeleted and IsAccessible. The ==
        /// operator gives the same result for two non-null instances.
        /// </summary>
        public override bool Equals(object obj)
        {
            DatabaseBase other = obj as DatabaseBase;

            // This uses the overloaded ==, so a null other returns false before any hash is
            // computed.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(Id, other.Id)
                   && string.Equals(Name, other.Name)
                   && Equals(IsOnline, other.IsOnline)
                   && Equals(IsDeleted, other.IsDeleted)
                   && Equals(IsAccessible, other.IsAccessible);
        }

        public override int GetHashCode()
        {
            // The three booleans hash to 1 or 0, so XOR flips only the low bit. For example, Id 5
            // that is online and accessible but not deleted hashes to 5^1^0^1 = 5.
            int hashCode = Id.GetHashCode() ^ IsOnline.GetHashCode() ^ IsDeleted.GetHashCode() ^ IsAccessible.GetHashCode();

            // A null or empty name adds nothing to the hash, so those two cases hash the same.
            if (!string.IsNullOrEmpty(Name))
            {
                hashCode ^= Name.GetHashCode();
            }

            return hashCode;
        }

        /// <summary>
        /// True when any role is named exactly RSExecRole, using a case sensitive compare. A null
        /// Roles collection returns false.
        /// </summary>
        public bool IsReportServiceDatabase()
        {
            if (Roles != null)
            {
                return Roles.Any(x => x.Name == "RSExecRole");
            }

            return false;
        }
        /// <summary>
        /// Detects if a database is part of SQL 2016 PolyBase.
        /// These databases cannot be backed up.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public bool IsPolyBaseDatabase(InstanceBase instance)
        {
            // A null instance, or a version below SqlServer2016, returns false before the name
            // list is checked.
            return instance != null
                && instance.Version >= SqlServerVersion.SqlServer2016
                && Constants.MssqlPolyBaseDatabasesNames.Contains(Name);
        }

        /// <summary>
        /// Detects if a database is a secondary role database.
        /// </summary>
        /// <returns></returns>
        public bool IsSecondaryRoleDatabase()
        {
            // Only a known, non-primary replica role is checked further. A null role or a Primary
            // role returns false. LogFiles must not be null here, or Count throws.
            if (AvailabilityReplicaRole.HasValue && AvailabilityReplicaRole != Base.AvailabilityReplicaRole.Primary)
            {
                //HACK: we determine that a database is a secondary database by having no log files
                return LogFiles.Count == 0;
            }

            return false;
        }
    }
}
