using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Builder that writes block data into a new image. Nothing becomes a recovery point until
    /// Commit returns the image.
    /// </summary>
    public interface IVolumeImageBuilder : IVolumeImageBuilderBase
    {
        /// <summary>
        /// Starts writing asynchronously
        /// </summary>
        /// <param name="data"></param>
        /// <param name="blockOffset"></param>
        /// <param name="blockLength"></param>
        /// <returns></returns>
        Task StartWrite(IBuffer<byte> data, ulong blockOffset, uint blockLength);
    }

    /// <summary>
    /// Service user should usually choose the more specific IVolumeImageBuiler, IVolumeImageRawBuilder or ICloudVolumeImageBuilder.
    /// These interface provide APIs to fullfil their sepctific needs.
    /// </summary>
    public interface IVolumeImageBuilderBase : System.IDisposable
    {
        /// <summary>
        /// Builder parameters
        /// </summary>
        VolumeImageBuilderParameters Parameters { get; set; }

        /// <summary>
        /// Returns created snapshot number;
        /// </summary>
        ulong SnapshotNumber { get; }

        /// <summary>
        /// Writes custom metadata
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <param name="value"></param>
        void WriteCustomMetadata<T>(string name, T value);

        /// <summary>
        /// Reads custom metadata
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        T ReadCustomMetadata<T>(string name);

        /// <summary>
        /// Commits writing, returns committed image
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        IVolumeImage Commit(CancellationToken cancellationToken);

        /// <summary>
        /// Marks a given volume image complete.
        /// Image being persisted but data do not need to be kept longer (i.e. replaceable with a newer image).
        /// Data differencing when mounting a stack of images will tolerate incompleteness of older images.
        /// </summary>
        /// <param name="volumeImage"></param>
        void MarkComplete(IVolumeImage volumeImage);

        /// <summary>
        /// Returns dependent snapshot object.
        /// Such objects must share the live as the builder itself.
        /// However, call of this method should not break the builder itself!
        /// This is standard way to connect operators' lower stack level to the volume image.
        /// </summary>
        /// <returns></returns>
        ImplementationDependent.IImplementationDependentVolumeSnapshot GetSnapshot(CancellationToken cancellationToken);
    }
}
