namespace Cloud.DRaaS.Common.Contracts.Scaling
{
    /// <summary>
    /// Flags scale action (in or out).
    /// </summary>
    public enum ScalingAction
    {
        /// <summary>
        /// Unknown scale action.
        /// </summary>
        Unknown,

        /// <summary>
        /// No scale action.
        /// </summary>
        None,

        /// <summary>
        /// Scale up (from less to more machines).
        /// </summary>
        ScaleUp,

        /// <summary>
        /// Scale down (from more to less machines).
        /// </summary>
        ScaleDown
    }
}
