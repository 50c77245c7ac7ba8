namespace Replay.Common.Ioc
{
    /// <summary>
    /// Simple enumeration of the standard lifecycle options of Windsor
    /// </summary>
    public enum Lifecycle
    {
        /// <summary>
        /// One instance for the whole container.
        /// </summary>
        Singleton,
        
        /// <summary>
        /// A new instance on each resolve.
        /// </summary>
        Transient,
        
        /// <summary>
        /// One instance per thread.
        /// </summary>
        SingletonPerThread
    }
}
