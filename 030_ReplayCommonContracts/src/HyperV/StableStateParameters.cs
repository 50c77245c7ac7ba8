using Replay.Common.Contracts.ShadowCopy;

namespace Replay.Common.Contracts.HyperV
{
    /// <summary>
    /// Chooses how a stable state is reached: the flags plus the shadow copy kind.
    /// </summary>
    public class StableStateParameters
    {
        public StableStateFlags StateFlags { get; set; }

        public ShadowCopyType ShadowCopyType { get; set; }

        /// <summary>
        /// The shadow copy type defaults to Full when the caller omits it.
        /// </summary>
        public static StableStateParameters For(StableStateFlags stateFlags, ShadowCopyType shadowCopyType = ShadowCopyType.Full)
        {
            return new StableStateParameters
            {
                StateFlags = stateFlags,
                ShadowCopyType = shadowCopyType
            };
        }

        public static StableStateParameters ForRollback()
        {
            return For(StableStateFlags.Rollback);
        }

        /// <summary>
        /// Metadata uses NonVss flags while keeping the default Full copy type.
        /// </summary>
        public static StableStateParameters ForMetadata()
        {
            return For(StableStateFlags.NonVss);
        }
    }
}
