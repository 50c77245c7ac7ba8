/*
 * Holds the SQL Server metadata gathered for one machine: its instances, an optional error, and
 * flags derived from the instance list. GetOnlineCorruptedSqlDatabases walks the instances and
 * builds trimmed copies that keep only online databases with no data files. The hash XORs the two
 * derived flags, each instance's hash and the error's hash. The == operator compares hashes first
 * and then compares the instance lists in order, and Equals and != route through ==.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Collections.ObjectModel;
  using global::System.Linq;
  using global::System.Runtime.Serialization;

  using Replay.Common.Contracts.Metadata.Sql.Base;

  using WCFClientBase;

  [DataContract(Name = "sqlServerMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class SqlMetadata
  {
    public SqlMetadata()
    {
      this.Instances = new InstanceCollection();
    }

    [DataMember(Name = "instances", Order = 1)]
    public InstanceCollection Instances { get; set; }

    [DataMember(Name = "metadataError", Order = 2)]
    public ServerError MetadataError { get; set; }

    public bool IsSqlServerInstalled
    {
      get
      {
        // A null list and an empty list both report no SQL Server installed.
        return this.Instances != null && this.Instances.Count > 0;
      }
    }

    public bool HasCluster
    {
      get
      {
        // True when at least one instance has IsCluster set to true; a null IsCluster counts as
        // standalone.
        return this.IsSqlServerInstalled && this.Instances.Any(x => x.IsCluster.GetValueOrDefault());
      }
    }

    public bool HasStandalone
    {
      get
      {
        // True when at least one instance is not marked clustered. For example, two instances with
        // IsCluster true and null give true.
        return this.IsSqlServerInstalled && !this.Instances.All(x => x.IsCluster.GetValueOrDefault());
      }
    }

    public IEnumerable<Instance> GetOnlineCorruptedSqlDatabases()
    {
      var corruptedSqlServerSelected = new Collection<Instance>();

      // Selects a database when it is online and either has no file groups or none of its file
      // groups has data files. For example, an online database whose only file group is empty
      // qualifies.
      Func<Database, bool> databaseSelector = database => database.IsOnline
                                                          && (!database.FileGroups.Any()
                                                              || database.FileGroups.All(
                                                                fileGroup => !fileGroup.DataFiles.Any()));

      // Instances without a selected database are skipped, so the result contains no instance with
      // an empty database list.
      foreach (var instance in this.Instances.Where(instance => instance.Databases.Any(databaseSelector)))
      {
        // Copies only the name and version fields, so the new instance has no install path, flags
        // or error.
        var selectedInstance = new Instance
                                 {
                                   Name = instance.Name,
                                   Version = instance.Version,
                                   VersionNumber = instance.VersionNumber
                                 };

        foreach (var database in instance.Databases.Where(databaseSelector))
        {
          // Copies identity and status fields into a new object, then adds the source's file group
          // and log file items to it.
          var selectedDatabase = new Database
          {
            Id = database.Id,
            IsDeleted = database.IsDeleted,
            IsOnline = database.IsOnline,
            LastAttachabilityCheckTimestamp = database.LastAttachabilityCheckTimestamp,
            Name = database.Name,
            IsAccessible = database.IsAccessible,
          };
          foreach (var fileGroup in database.FileGroups)
          {
            selectedDatabase.FileGroups.Add(fileGroup);
          }
          foreach (var logFile in database.LogFiles)
          {
            selectedDatabase.LogFiles.Add(logFile);
          }
          selectedInstance.Databases.Add(selectedDatabase);
        }
        corruptedSqlServerSelected.Add(selectedInstance);
      }

      // Returns a new collection; an empty result means no instance had a selected database.
      return corruptedSqlServerSelected;
    }

    public static bool operator ==(SqlMetadata sqlMetadataLeft, SqlMetadata sqlMetadataRight)
    {
      if ((object)sqlMetadataLeft == null && (object)sqlMetadataRight == null)
      {
        return true;
      }

      if ((object)sqlMetadataLeft == null || (object)sqlMetadataRight == null)
      {
        return false;
      }

      // Different hashes prove inequality; equal hashes go on to the full list comparison.
      if (sqlMetadataLeft.GetHashCode() != sqlMetadataRight.GetHashCode())
      {
        return false;
      }

      // A null instance list counts as empty. The lists are then compared pairwise in their stored
      // order using Instance equality.
      return (sqlMetadataLeft.Instances ?? new InstanceCollection()).SequenceEqual(sqlMetadataRight.Instances ?? new InstanceCollection());
    }

    public static bool operator !=(SqlMetadata sqlMetadataLeft, SqlMetadata sqlMetadataRight)
    {
      return !(sqlMetadataLeft == sqlMetadataRight);
    }

    public override bool Equals(object obj)
    {
      return this == obj as SqlMetadata;
    }

    public override int GetHashCode()
    {
      // Seeds the hash from the two derived flags.
      var hash = this.IsSqlServerInstalled.GetHashCode() ^ this.HasCluster.GetHashCode();

      // Sorting by name fixes the visit order, though XOR gives the same result in any order; a
      // null list is treated as empty.
      foreach (Instance instance in (this.Instances ?? new InstanceCollection()).OrderBy(x => x.Name))
      {
        hash ^= instance.GetHashCode();
      }

      if (this.MetadataError != null)
      {
        hash ^= this.MetadataError.GetHashCode();
      }

      return hash;
    }
  }
}
