namespace Replay.Common.O3E.Phantom.Contracts
{
    /// <summary>
    /// Controls readahead behavior when performing a file read
    /// </summary>
    public enum ReadAheadConf 
    {
        /// <summary>
        /// The readahead configuration has not been decided yet
        /// </summary>
        None,

        /// <summary>
        /// Read ahead as much as possible because we are going to do sequential reads
        /// </summary>
        On,

        /// <summary>
        /// Only read the requested length
        /// </summary>
        Off,

        Normal = On
    }
}
