namespace Replay.Core.Contracts.VSphere
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The capacity of one virtual disk.
    /// </summary>
    [Serializable]
    [DataContract(Name = "virtualDiskCapacity", Namespace = ManagementServiceSettings.ManagementServices)]
    public class VirtualDiskCapacity
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "capacity")]
        public ulong Capacity { get; set; }
    }
}
