using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.Linux
{
    /// <summary>
    /// Is a contiguous allocation of device blocks. Composition of the extent depends on the device type.
    /// </summary>
    [DataContract(Name = "linuxFileExtent", Namespace = StringLiterals.ManagementApiNamespace)]
    public class LinuxFileExtent
    {
        /// <summary>
        /// The offset (starting address) of the extent.
        /// </summary>
        [DataMember(Name = "offset", Order = StringLiterals.RankOne)]
        public ulong Offset { get; set; }

        /// <summary>
        /// The length of the extent.
        /// </summary>
        [DataMember(Name = "length", Order = StringLiterals.RankTwo)]
        public ulong Length { get; set; }
    }

    /// <summary>
    /// A collection of file extents
    /// </summary>
    [DataContract(Name = "linuxFileExtents", Namespace = StringLiterals.ManagementApiNamespace)]
    public class LinuxFileExtents
    {
        /// <summary>
        /// Sets new Extent collection
        /// </summary>
        public LinuxFileExtents()
        {
            // Starts empty, not null, so callers can add extents straight after construction.
            // Deserialisation can still set it to null.
            Extents = new Collection<LinuxFileExtent>();
        }

        /// <summary>
        /// A collection of extents for a file
        /// </summary>
        [DataMember(Name = "extents", Order = StringLiterals.RankOne)]
        public Collection<LinuxFileExtent> Extents { get; set; }
    }
}
