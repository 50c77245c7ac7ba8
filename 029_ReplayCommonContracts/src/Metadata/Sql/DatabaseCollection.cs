/*
 * Holds Database items as a serializable list whose hash code is built from the hashes of its
 * items.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Collections.ObjectModel;
  using global::System.Linq;
  using global::System.Runtime.Serialization;

  [CollectionDataContract(Name = "databases", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class DatabaseCollection : Collection<Database>
  {
    public override int GetHashCode()
    {
      // Starts at 0 and XORs in each database's hash, so item order does not change the result and
      // an empty list hashes to 0.
      return this.Aggregate(0, (current, database) => current ^ database.GetHashCode());
    }
  }
}
