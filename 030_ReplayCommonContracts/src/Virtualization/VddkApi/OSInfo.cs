using System.Runtime.Serialization;

using Replay.Common.VddkApi.Contracts.NativeTypes;

using NativeTypes = Replay.Common.VddkApi.Contracts.NativeTypes;

namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    /// <summary>
    /// Represents information about the detected guest OS running inside the virtual machine.
    /// </summary>
    [DataContract(Name = "info", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OSInfo
    {
        /// <summary>
        /// Parameterless constructor for callers that build the record themselves; the data
        /// contract serializer does not run constructors when deserializing.
        /// </summary>
        public OSInfo()
        {
        }

        /// <summary>
        /// Copies every field one to one from the native structure, renaming only OsIs64Bit to
        /// Is64Bit; the info argument must not be null.
        /// </summary>
        public OSInfo(NativeTypes.OSInfo info)
        {
            Family = info.Family;
            MajorVersion = info.MajorVersion;
            MinorVersion = info.MinorVersion;
            Is64Bit = info.OsIs64Bit;
            Vendor = info.Vendor;
            Edition = info.Edition;
            OSFolder = info.OSFolder;
        }

        /// <summary>
        /// The OS family used in virtual machine.
        /// </summary>
        [DataMember(Name = "family")]
        public OSFamily Family { get; set; }

        /// <summary>
        /// Major OS version; e.g. 6.
        /// </summary>
        [DataMember(Name = "majorVersion")]
        public uint MajorVersion { get; set; }

        /// <summary>
        /// Minor OS version; e.g. 1.
        /// </summary>
        [DataMember(Name = "minorVersion")]
        public uint MinorVersion { get; set; }

        /// <summary>
        /// Determines whether target VM OS is 64-bit.
        /// </summary>
        [DataMember(Name = "is64Bit")]
        public bool Is64Bit { get; set; }

        /// <summary>
        /// OS vendor name; e.g. Microsoft.
        /// </summary>
        [DataMember(Name = "vendor")]
        public string Vendor { get; set; }

        /// <summary>
        /// Edition of target VM OS; e.g. Professional.
        /// </summary>
        [DataMember(Name = "edition")]
        public string Edition { get; set; }

        /// <summary>
        /// Serialized as "osFolder"; the wire name, not the property name, must stay stable for
        /// existing clients.
        /// </summary>
        [DataMember(Name = "osFolder")]
        public string OSFolder { get; set; }

        /// <summary>
        /// A new native structure is built on each read, so changing the result leaves this record
        /// unchanged; it sets the same fields the constructor reads, so a round trip keeps all
        /// seven.
        /// </summary>
        public NativeTypes.OSInfo NativeOSInfo => new NativeTypes.OSInfo
                                                  {
                                                  Family = Family,
                                                  MajorVersion = MajorVersion,
                                                  MinorVersion = MinorVersion,
                                                  OsIs64Bit = Is64Bit,
                                                  Vendor = Vendor,
                                                  Edition = Edition,
                                                  OSFolder = OSFolder
                                                  };
    }
}
