namespace Replay.Core.Contracts.StatusSummary
{
    /// <summary>Specifies the level of status.</summary>
    public enum ServiceStatus
    {
        /// <summary>No status</summary>
        None,

        /// <summary>Status is OK.</summary>
        Ok,

        /// <summary>Status is Warning.</summary>
        Warning,

        /// <summary>Status is Error.</summary>
        Error
    }
}
