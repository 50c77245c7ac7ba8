namespace Replay.Core.Contracts.AutomaticUpdate
{
    using System.Runtime.Serialization;

    /// <summary>
    /// How and how often the core looks for updates.
    /// </summary>
    [DataContract(Name = "autoUpdateConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AutoUpdateConfiguration
    {
        [DataMember(Name = "policy")]
        public UpdatePolicy Policy { get; set; }

        [DataMember(Name = "checkInterval")]
        public UpdateCheckInterval CheckInterval { get; set; }
    }
}
