using System;
using System.Collections.Generic;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    /// <summary>
    /// A volume image stored in the cloud, linked to the images before and after it in its chain.
    /// </summary>
    public interface IVolumeImage
    {
        VolumeImageId Id { get; }

        IEnumerable<IVolumeImage> NextImages { get; }

        IVolumeImage PreviousImage { get; }

        RecoveryPointId RecoveryPointId { get; }

        DateTime UtcCreatedTimestamp { get; }

        bool IsBaseImage { get; }

        ulong Size { get; }
    }
}
