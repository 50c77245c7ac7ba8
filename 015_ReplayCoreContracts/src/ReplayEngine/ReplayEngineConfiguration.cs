namespace Replay.Core.Contracts.ReplayEngine
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The configuration of the Replay Engine service: the port that it listens on.
    /// </summary>
    [DataContract(Name = "replayEngineConfiguration", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ReplayEngineConfiguration
    {
        [DataMember(Name = "port")]
        public int Port { get; set; }
    }
}
