namespace Replay.Core.Contracts.ReplayEngine
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a collection of replay engine connections info
    /// </summary>
    [CollectionDataContract(Name = "connections", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ReplayEngineConnectionInfoCollection : Collection<ReplayEngineConnectionInfo>
    {
    }
}
