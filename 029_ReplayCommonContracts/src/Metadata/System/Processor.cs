/*
 * Describes one processor for data-contract serialization: architecture, core and thread counts,
 * clock speed and description. Members are written in their Order sequence, with element names
 * taken from the property names.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.System
{
    [DataContract(Name = "processor", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class Processor
    {
        [DataMember(Order = 1)]
        public ProcessorArchitecture Architecture { get; set; }

        [DataMember(Order = 2)]
        public ushort NumberOfCores { get; set; }

        [DataMember(Order = 3)]
        public int NumberOfThreads { get; set; }

        [DataMember(Order = 4)]
        public long ClockSpeed { get; set; }

        [DataMember(Order = 5)]
        public string Description { get; set; }
    }
}
