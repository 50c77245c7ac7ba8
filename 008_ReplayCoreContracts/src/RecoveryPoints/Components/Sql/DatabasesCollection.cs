namespace Replay.Core.Contracts.RecoveryPoints.Components.Sql
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// A collection of Sql Server databases
    /// </summary>
    [CollectionDataContract(Name = "rpDatabases", Namespace = "http://recovery.example/management/api/2010/05")]
    public class DatabasesCollection : Collection<Database>
    {
    }
}
