using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Represents volume special flags
    /// </summary>
    [DataContract(Name = "volumeFlags", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Flags]
    public enum VolumeFlags
    {
        /// <summary>
        /// Represents 'None' flasgs
        /// </summary>
        [EnumMember]
        None = 0, // b000

        /// <summary>
        /// Volume contains boot files
        /// </summary>
        [EnumMember]
        Boot = 1, // b001

        /// <summary>
        /// Volume is system
        /// </summary>
        [EnumMember]
        System = 1 << 1, // b010
    }
}
