namespace Cloud.Common.Contracts.DRaaSPlugin
{
    /// <summary>
    /// The arrival status of a Cloud SeedDrive on the cloud side.
    /// </summary>
    public enum CloudSeedDriveArrivalStatus
    {
        // N.B.: the ordering of the enum constants here is significant

        /// <summary>
        /// No status.
        /// </summary>
        None = 0,

        /// <summary>
        /// The drive has been registered centrally.
        /// </summary>
        Registered,

        /// <summary>
        /// The drive has shipped (physically or however) but not arrived yet.
        /// </summary>
        Shipping,

        /// <summary>
        /// The SeedDrive exports have arrived and we are currently importing them centrally.
        /// </summary>
        Importing,

        /// <summary>
        /// The SeedDrive has been imported and we are now ready for machines to consume.
        /// </summary>
        ReadyForConsumption,

        /// <summary>
        /// One or more machines are currently consuming the drive.
        /// </summary>
        Consuming,

        /// <summary>
        /// The SeedDrive has been fully consumed by one or more machines.
        /// </summary>
        Consumed,
    }
}
