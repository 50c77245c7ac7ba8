namespace Replay.Core.Contracts.RecoveryPoints.Components.Sql
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// A collection of Sql Server Instances
    /// </summary>
    [CollectionDataContract(Name = "rpInstances", ItemName = "instance", Namespace = "http://recovery.example/management/api/2010/05")]
    public class InstancesCollection : Collection<Instance>
    {
    }
}
