using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    /// <summary>
    /// One physical disk that holds (part of) a volume in the snapshot.
    /// </summary>
    [DataContract(Name = "volumePhysicalDisk", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumePhysicalDisk
    {
        [DataMember(Name = "number")]
        public uint Number { get; set; }

        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "capacity")]
        public ulong Capacity { get; set; }

        [DataMember(Name = "bytesPerSector")]
        public ulong BytesPerSector { get; set; }
    }
}
