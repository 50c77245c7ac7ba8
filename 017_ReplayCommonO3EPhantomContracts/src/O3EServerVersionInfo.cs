namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Model and version of a repository server.
    /// </summary>
    [DataContract(Name = "o3eServerVersionInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EServerVersionInfo
    {
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "version")]
        public Version Version { get; set; }
    }
}
