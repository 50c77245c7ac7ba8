namespace Replay.Common.Contracts.Appliance
{
    /// <summary>
    /// Provides the types of supported appliances.
    /// </summary>
    public enum ModelType
    {
        /// <summary>
        /// The Rapid Recovery server is not running on an appliance.
        /// </summary>
        NotAppliance = 0,

        /// <summary>
        /// Device is a Brimstone.
        /// </summary>
        Brimstone = 1,

        /// <summary>
        /// Device is a Copperhead.
        /// </summary>
        Copperhead = 2,

        /// <summary>
        /// Device is a Javelin.
        /// </summary>
        Javelin = 3,

        /// <summary>
        /// Device is a King Cobra.
        /// </summary>
        KingCobra = 4,

        /// <summary>
        /// Device is a Bushmaster (or Virtual Appliance).
        /// </summary>
        Bushmaster = -1,

        /// <summary>
        /// The server runs as a cloud service.
        /// </summary>
        Cloud = 5,
    }
}
