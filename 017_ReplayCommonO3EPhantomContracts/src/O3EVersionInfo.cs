namespace Replay.Common.O3E.Phantom.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Versions of the repository server and of the engine's plug-in that wrote a snapshot.
    /// </summary>
    [DataContract(Name = "o3eVersionInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EVersionInfo
    {
        [DataMember(Name = "serverVersionInfo")]
        public O3EServerVersionInfo ServerVersionInfo { get; set; }

        [DataMember(Name = "pluginVersionInfo")]
        public O3EPluginVersionInfo PluginVersionInfo { get; set; }
    }
}
