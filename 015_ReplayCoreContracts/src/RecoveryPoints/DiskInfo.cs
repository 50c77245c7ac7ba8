/*
 * A serializable description of one disk: its name, number, size and bytes per sector.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Runtime.Serialization;

    [DataContract(Name = "diskInfo", Namespace = ReplayDataContractNamespace.Value)]
    public class DiskInfo
    {
        #region Properties

        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Number is uint and both sizes are ulong, so none can be negative, and sizes above 4 GiB
        /// still fit.
        /// </summary>
        [DataMember(Name = "number")]
        public uint Number { get; set; }

        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        [DataMember(Name = "bytesPerSector")]
        public ulong BytesPerSector { get; set; }

        #endregion
    }
}
