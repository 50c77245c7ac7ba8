/*
 * Declares the SQL database data contract, adding only its serialized name and namespace to the
 * base type.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Runtime.Serialization;

  using Replay.Common.Contracts.Metadata.Sql.Base;

  [DataContract(Name = "database", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class Database : DatabaseBase
  {
  }
}
