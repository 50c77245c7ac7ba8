using System;
using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Header that every request stream starts with.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CommonRequestStreamHeader
    {
        public Guid Magic;

        public FileHandleIdStructure FileHandle;

        public uint StreamLength;
    }
}
