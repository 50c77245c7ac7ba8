using System;
using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    /// <summary>
    /// Fixed-size form of a <see cref="FileHandleId"/> carried in the headers of the data streams.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FileHandleIdStructure
    {
        public Guid Id;

        public uint BlockSize;

        public FileHandleId ToFileHandleId()
        {
            return new FileHandleId { Id = Id, BlockSize = BlockSize };
        }
    }
}
