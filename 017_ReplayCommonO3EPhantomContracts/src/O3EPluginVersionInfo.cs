namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Label and version of the engine's plug-in.
    /// </summary>
    [DataContract(Name = "o3ePluginVersionInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EPluginVersionInfo
    {
        [DataMember(Name = "label")]
        public string Label { get; set; }

        [DataMember(Name = "version")]
        public Version Version { get; set; }
    }
}
