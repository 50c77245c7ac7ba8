namespace Replay.Core.Contracts.Appliance.VirtualDiskContent
{
    /// <summary>
    /// Only RollbackRequired calls for a rollback; with PotentialInconsistentState the content
    /// state cannot be determined.
    /// </summary>
    public enum VirtualDiskContentActionResultType
    {
        /// <summary>
        /// Action was successfuly performed
        /// </summary>
        Success = 0,

        /// <summary>
        /// Action failed and rollback must be performed
        /// </summary>
        RollbackRequired = 1,

        /// <summary>
        /// Action failed and there is possibility that virtual disk content state is now inconsistent and product cannot determine is content installed or not
        /// </summary>
        PotentialInconsistentState = 2
    }
}
