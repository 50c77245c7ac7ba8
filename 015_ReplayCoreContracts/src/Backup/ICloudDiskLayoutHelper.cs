/*
 * A disk layout helper for cloud storage that adds the cloud provider and the container name.
 */
using Replay.Common.Contracts.Cloud;

namespace Replay.Core.Contracts.Backup
{
    public interface ICloudDiskLayoutHelper : IDiskLayoutHelper
    {
        ICloudProvider Provider { get; }

        string ContainerName { get; }

    }
}
