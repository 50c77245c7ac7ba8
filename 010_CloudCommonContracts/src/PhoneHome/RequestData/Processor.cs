/*
 * Data contract describing one processor: architecture, core and thread counts, clock speed and a
 * description.
 */
namespace Cloud.Common.Contracts.PhoneHome.RequestData
{
    using System.Runtime.Serialization;

    [DataContract]
    public class Processor
    {
        [DataMember]
        public ProcessorArchitecture Architecture { get; set; }

        /// <summary>
        /// Cores fit in a ushort (up to 65535), while threads use int.
        /// </summary>
        [DataMember]
        public ushort NumberOfCores { get; set; }

        [DataMember]
        public int NumberOfThreads { get; set; }

        [DataMember]
        public long ClockSpeed { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
