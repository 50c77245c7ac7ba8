namespace Replay.Core.Contracts.Settings
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Core-wide settings: the display name and the ports that the core listens on.
    /// </summary>
    [DataContract(Name = "coreSettings", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class CoreSettings
    {
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "servicePort")]
        public int ServicePort { get; set; }

        [DataMember(Name = "webServerPort")]
        public int WebServerPort { get; set; }
    }
}
