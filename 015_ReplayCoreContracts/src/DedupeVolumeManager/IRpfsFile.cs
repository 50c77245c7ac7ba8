/*
 * A file in the recovery point file system that can be read and written synchronously,
 * asynchronously through Start methods returning Tasks, as a Stream, or as serialized data
 * contracts.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using Common.Containers.Contracts.Buffers;
    using Common.Containers.Implementation.Buffers;

    public interface IRpfsFile : IDisposable
    {
        IDedupeVolume Volume { get; }
        ulong Id { get; }
        bool ClosedImproperly { get; }

        /// <summary>
        /// Size is read through a method here, while INativeRpfsFile exposes it as a property.
        /// </summary>
        ulong GetSize();

        void Close();
        void Delete();
        /// <summary>
        /// The caller supplies the HGlobalBuffer that Zero uses.
        /// </summary>
        void Zero(ulong byteOffset, ulong byteLength, HGlobalBuffer zerosBuffer);
        /// <summary>
        /// Clone reports progress as a ulong and takes the clone's capacity. An optional callback
        /// that receives ReadOperation values defaults to null.
        /// </summary>
        IRpfsFile Clone(Action<ulong> progressCallback, ulong clonedCapacity, Action<ReadOperation> writeOperationCallback = null);

        Stream AsStream();

        void Read(IBuffer buffer, ulong offset, uint length);
        void Read(byte[] buffer, ulong offset, uint length);

        void Write(IBuffer buffer, ulong offset, uint length);
        void Write(byte[] buffer, ulong offset, uint length);

        /// <summary>
        /// readFixed defaults to false, and both data-contract methods are generic over the stored
        /// type.
        /// </summary>
        T ReadDataContract<T>(bool readFixed = false);
        void WriteDataContract<T>(T value);

        Task<IRpfsReadResult> StartRead(IBuffer dataBuffer, ulong byteOffset, uint byteLength, object state);
        Task<IRpfsReadResult> StartRead(byte[] dataBuffer, ulong byteOffset, uint byteLength, object state); 

        Task<IRpfsWriteResult> StartWrite(IBuffer dataBuffer, ulong byteOffset, uint byteLength, object state);
        Task<IRpfsWriteResult> StartWrite(byte[] dataBuffer, ulong byteOffset, uint byteLength, object state); 
    }
}
