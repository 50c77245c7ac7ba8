namespace Replay.Common.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// VSS Writer.
    /// </summary>
    [DataContract(Name = "vssWriter", Namespace = ContractNamespace.V_2010_05)]
    public class VssWriter
    {
        /// <summary>
        /// VSS WMI API instance ID. Changes every time the corresponding application gets restarted.
        /// </summary>
        [DataMember(Name = "instanceId")]
        public Guid InstanceId { get; set; }

        /// <summary>
        /// VSS WMI API writer ID.
        /// </summary>
        [DataMember(Name = "writerId")]
        public Guid WriterId { get; set; }

        /// <summary>
        /// VSS WMI API writer name. For instance, "Microsoft Hyper-V WMI Writer".
        /// </summary>
        [DataMember(Name = "writerName")]
        public string WriterName { get; set; }

        /// <summary>
        /// VSS WMI API usage type. For instance, "backup", "filesystem backup", etc.
        /// </summary>
        [DataMember(Name = "usage")]
        public string Usage { get; set; }

        /// <summary>
        /// Description of the VSS WMI provider.
        /// </summary>
        [DataMember(Name = "source")]
        public string Source { get; set; }

        /// <summary>
        /// VSS WMI API friendly instance name.
        /// </summary>
        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        /// <summary>
        /// VSS WMI API writer version.
        /// </summary>
        [DataMember(Name = "version")]
        public Version Version { get; set; }
    }
}
