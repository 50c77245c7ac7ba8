namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    /// <summary>
    /// Auto lets the cleaner start on its own for archives marked for removal; None leaves cleaning
    /// to explicit StartCleaner calls.
    /// </summary>
    public enum MarkerType
    {
        /// <summary>
        /// there is no marker work with this state
        /// </summary>
        None = 0,

        /// <summary>
        /// optimized cleaner will be started automaticly to clean archives marked to be removed
        /// </summary>
        Auto = 1
    }
}
