/*
 * Holds a guest volume's type, mount state and symbolic link for serialization, converting from
 * the native VolumeInfo through the constructor and back through NativeVolumeInfo, so the two
 * shapes round-trip field for field.
 */
using System.Runtime.Serialization;

using Replay.Common.VddkApi.Contracts.NativeTypes;

using NativeTypes = Replay.Common.VddkApi.Contracts.NativeTypes;

namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    [DataContract(Name = "volumeInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeInfo
    {
        public VolumeInfo()
        {
        }

        /// <summary>
        /// Copies each of the three native fields into the matching property.
        /// </summary>
        public VolumeInfo(NativeTypes.VolumeInfo volumeInfo)
        {
            VolumeType = volumeInfo.VolumeType;
            IsMounted = volumeInfo.IsMounted;
            SymbolicLink = volumeInfo.SymbolicLink;
        }

        [DataMember(Name = "volumeType")]
        public VolumeType VolumeType { get; set; }

        [DataMember(Name = "isMounted")]
        public bool IsMounted { get; set; }

        [DataMember(Name = "symbolicLink")]
        public string SymbolicLink { get; set; }

        /// <summary>
        /// Builds a fresh native instance on every read, so changes made to the returned value do
        /// not flow back into these properties.
        /// </summary>
        public NativeTypes.VolumeInfo NativeVolumeInfo => new NativeTypes.VolumeInfo
                                                          {
                                                          IsMounted = IsMounted,
                                                          SymbolicLink = SymbolicLink,
                                                          VolumeType = VolumeType
                                                          };
    }
}
