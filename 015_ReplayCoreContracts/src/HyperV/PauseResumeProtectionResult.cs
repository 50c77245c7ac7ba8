/*
 * Gathers per-volume action results from pausing or resuming protection. The list starts empty and
 * is filled in place.
 */
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.HyperV
{
    public class PauseResumeProtectionResult
    {
        public PauseResumeProtectionResult()
        {
            this.ActionOnVolumeResults = new Collection<ActionOnVolumeResult>();
        }

        public Collection<ActionOnVolumeResult> ActionOnVolumeResults { get; private set; }
    }
}
