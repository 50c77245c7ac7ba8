/*
 * Describes one SQL Server instance as a data contract with its install location, flags and
 * databases, and gives it value equality. The hash mixes the base hash with the running flag,
 * install path, virtual server name, cluster and express flags and the database collection's hash.
 * The == operator compares those hashes first and then rechecks the running, cluster and express
 * flags. Equals and != both route through ==. Because IsRunning is derived for clustered
 * instances, the derived value is what feeds both the hash and the comparison.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Linq;
  using global::System.Runtime.Serialization;

  using Replay.Common.Contracts.Metadata.Sql.Base;
  using Replay.Common.Contracts.Metadata.Storage;
  using Replay.Common.Contracts.Metadata.Storage.Area;

  using WCFClientBase;

  [DataContract(Name = "instance", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class Instance : InstanceBase
  {
    /// <summary>
    /// Backs IsRunning for non-clustered instances; while IsCluster is true the stored value is
    /// ignored.
    /// </summary>
    private bool _isRunning;

    public Instance()
    {
      // Starts with an empty collection so databases can be added without a null check, since the
      // setter is private.
      this.Databases = new DatabaseCollection();
    }

    [DataMember(Name = "metadataError", Order = 1)]
    public ServerError MetadataError { get; set; }

    [DataMember(Name = "installPath", Order = 2)]
    public string InstallPath { get; set; }

    [DataMember(Name = "installVolume", Order = 3)]
    public VolumeName InstallVolume { get; set; }

    [DataMember(Name = "isRunning", Order = 4)]
    public bool IsRunning
    {
      get
      {
        // A clustered instance counts as running exactly when its install path is not blank. For
        // example, IsCluster true with InstallPath "  " gives false whatever was set; a null or
        // false IsCluster returns the stored value.
        if (this.IsCluster.HasValue && this.IsCluster.Value)
        {
          return !string.IsNullOrWhiteSpace(this.InstallPath);
        }

        return this._isRunning;
      }

      set
      {
        this._isRunning = value;
      }
    }

    [DataMember(Name = "isCluster", Order = 5)]
    public bool? IsCluster { get; set; }

    [DataMember(Name = "isExpress", Order = 6)]
    public bool? IsExpress { get; set; }

    [DataMember(Name = "sqlVirtualServerName", Order = 7)]
    public string SqlVirtualServerName { get; set; }

    [DataMember(Name = "databases", Order = 8)]
    public DatabaseCollection Databases { get; private set; }

    [DataMember(Name = "displayInstallPath", Order = 9)]
    public string DisplayInstallPath { get; set; }

    public bool HasAvailabilityGroups
    {
      // True when at least one database has a non-empty availability group name; an empty list
      // gives false.
      get { return this.Databases.Any(db => !string.IsNullOrEmpty(db.AvailabilityGroupName)); }
    }

    /// <summary>
    /// Two nulls are equal and one null is unequal. Otherwise the instances are equal when their
    /// hash codes and their running, cluster and express flags match.
    /// </summary>
    public static bool operator ==(Instance instanceLeft, Instance instanceRight)
    {
      if ((object)instanceLeft == null && (object)instanceRight == null)
      {
        return true;
      }

      if ((object)instanceLeft == null || (object)instanceRight == null)
      {
        return false;
      }

      // Different hashes prove the instances are unequal. Equal hashes alone are not enough, so
      // the flags are rechecked below.
      if (instanceLeft.GetHashCode() != instanceRight.GetHashCode())
      {
        return false;
      }

      // A null flag compares as false here, so null and false match.
      if (instanceLeft.IsRunning != instanceRight.IsRunning
          || instanceLeft.IsCluster.GetValueOrDefault() != instanceRight.IsCluster.GetValueOrDefault()
          || instanceLeft.IsExpress.GetValueOrDefault() != instanceRight.IsExpress.GetValueOrDefault())
      {
        return false;
      }

      return true;
    }

    public static bool operator !=(Instance instanceLeft, Instance instanceRight)
    {
      return !(instanceLeft == instanceRight);
    }

    public override bool Equals(object obj)
    {
      // A null or non-Instance argument becomes null, which == reports as unequal to this non-null
      // instance.
      return this == obj as Instance;
    }

    public override int GetHashCode()
    {
      // Starts from the base hash and XORs in each field that is set; empty strings and null flags
      // are skipped rather than hashed.
      var hash = base.GetHashCode() ^ this.IsRunning.GetHashCode();

      if (!string.IsNullOrEmpty(this.InstallPath))
      {
        hash ^= this.InstallPath.GetHashCode();
      }

      if (!string.IsNullOrEmpty(this.SqlVirtualServerName))
      {
        hash ^= this.SqlVirtualServerName.GetHashCode();
      }

      if (this.IsCluster.HasValue)
      {
        hash ^= this.IsCluster.Value.GetHashCode();
      }

      if (this.IsExpress.HasValue)
      {
        hash ^= this.IsExpress.Value.GetHashCode();
      }

      if (this.Databases != null)
      {
        hash ^= this.Databases.GetHashCode();
      }

      return hash;
    }
  }
}
