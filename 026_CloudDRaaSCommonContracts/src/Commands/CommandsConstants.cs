namespace Cloud.DRaaS.Common.Contracts.Commands
{
    /// <summary>
    /// Constants module
    /// </summary>
    public static class CommandsConstants
    {
        /// <summary>
        /// Constants used to calculate command execution time threshold for expiration
        /// </summary>
        public const uint ExpiredClientCommandsMinutes = 60;
        /// <summary>
        /// The name of the storage container where services keep their persisted state.
        /// </summary>
        public const string ServicesStateContainerName = "services-persisted-state";
    }
}
