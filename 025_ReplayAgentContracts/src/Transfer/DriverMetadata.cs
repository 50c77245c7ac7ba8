/*
 * Holds driver state used in transfer: enabled and clean flags, an id, and the current, previous
 * and restored epoch numbers.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    [DataContract(Name = "driverMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverMetadata
    {
        /// <summary>
        /// With EmitDefaultValue=false, false, zero and Guid.Empty are left out of the output. A
        /// reader therefore cannot tell these values from absent members.
        /// </summary>
        [DataMember(Name = "isEnabled", IsRequired = false, EmitDefaultValue = false)]
        public bool IsEnabled { get; set; }
        
        [DataMember(Name = "isClean", IsRequired = false, EmitDefaultValue = false)]
        public bool IsClean { get; set; }

        [DataMember(Name = "id", IsRequired = false, EmitDefaultValue = false)]
        public Guid Id { get; set; }

        [DataMember(Name = "epochNumber", IsRequired = false, EmitDefaultValue = false)]
        public uint EpochNumber { get; set; }

        [DataMember(Name = "previousEpochNumber", IsRequired = false, EmitDefaultValue = false)]
        public uint PreviousEpochNumber { get; set; }

        /// <summary>
        /// Because the type is nullable, only null is omitted, and a restored epoch of zero is
        /// still written.
        /// </summary>
        [DataMember(Name = "restoredEpochNumber", IsRequired = false, EmitDefaultValue = false)]
        public uint? RestoredEpochNumber { get; set; }
    }
}
