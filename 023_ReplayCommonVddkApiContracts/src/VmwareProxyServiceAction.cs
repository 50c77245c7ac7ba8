namespace Replay.Common.VddkApi.Contracts
{
    /// <summary>
    /// An action for the VmwareProxyService.
    /// </summary>
    public enum VmwareProxyServiceAction
    {
        /// <summary>
        /// Nothing has happened.
        /// </summary>
        None,
        
        /// <summary>
        /// Start.
        /// </summary>
        Start,

        /// <summary>
        /// Stop.
        /// </summary>
        Stop,
        
        /// <summary>
        /// Restart.
        /// </summary>
        Restart
    }
}
