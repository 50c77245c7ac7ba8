/*
 * Holds a list of VolumePhysicalOffset values, created empty in the constructor. The private
 * setter means callers fill the collection rather than replace it.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Win32Api
{
    public class VolumePhysicalOffsets : IVolumePhysicalOffsets
    {
        public VolumePhysicalOffsets()
        {
            PhysicalOffsets = new List<VolumePhysicalOffset>();
        }

        public ICollection<VolumePhysicalOffset> PhysicalOffsets { get; private set; }
    }
}
