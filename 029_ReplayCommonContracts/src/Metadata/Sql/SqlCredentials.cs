/*
 * Wraps the collection of per-instance credentials and gives it value equality. Equals(object)
 * checks for null, then identity, then exact type, and then compares the two collections item by
 * item in order. The operators delegate to object.Equals, which ends up in the same override.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System;
  using global::System.Linq;
  using global::System.Runtime.Serialization;

  [Serializable]
  [DataContract(Name = "sqlCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class SqlCredentials
  {
    public SqlCredentials()
    {
      this.InstancesCredentials = new InstancesCredentialsCollection();
    }

    [DataMember(Name = "instancesCredentials")]
    public InstancesCredentialsCollection InstancesCredentials { get; set; }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if ((object)this == obj)
      {
        return true;
      }

      // Requiring the exact same type keeps a subclass from equalling a base object; the cast then
      // selects the protected overload.
      return this.GetType() == obj.GetType() && this.Equals((SqlCredentials)obj);
    }

    public override int GetHashCode()
    {
      // InstancesCredentials has a public setter and can be null; a null collection hashes to 0.
      if (this.InstancesCredentials == null)
      {
        return 0;
      }

      return this.InstancesCredentials.GetHashCode();
    }

    public static bool operator ==(SqlCredentials left, SqlCredentials right)
    {
      return object.Equals(left, right);
    }

    public static bool operator !=(SqlCredentials left, SqlCredentials right)
    {
      return !object.Equals(left, right);
    }

    protected bool Equals(SqlCredentials other)
    {
      // Compares items pairwise in order using each item's Equals, so the same credentials listed
      // in a different order are unequal.
      return this.InstancesCredentials.SequenceEqual(other.InstancesCredentials);
    }
  }
}
