namespace Replay.Common.O3E.Phantom.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Tuning of how data is written to a repository.
    /// </summary>
    [DataContract(Name = "o3eLowLevelConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3ELowLevelConfiguration
    {
        [DataMember(Name = "forceCompressionWhenEncryptionIsEnabled")]
        public bool ForceCompressionWhenEncryptionIsEnabled { get; set; }

        [DataMember(Name = "writeBufferSize")]
        public uint WriteBufferSize { get; set; }
    }
}
