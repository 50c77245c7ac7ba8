namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    /// <summary>
    ///  Describes a disk metadata for VDDK.
    /// </summary>
    [DataContract(Name = "vddkDiskMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VddkDiskMetadata
    {
        #region Public properties

        /// <summary>
        /// Metadata key.
        /// </summary>
        [DataMember(Name = "key")]
        public string Key { get; set; }

        /// <summary>
        /// Metadata value.
        /// </summary>
        [DataMember(Name = "value")]
        public string Value { get; set; }

        #endregion
    }
}
