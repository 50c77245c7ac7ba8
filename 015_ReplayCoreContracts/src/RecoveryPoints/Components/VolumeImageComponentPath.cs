/*
 * A plain holder that pairs a volume image with an original path and a relative path. It has no
 * data contract attributes.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Components
{
    public class VolumeImageComponentPath
    {
        public string OriginalPath { get; set; }

        public IVolumeImage VolumeImage
        {
            get; set;
        }

        public string RelativePath { get; set; }
    }
}
