namespace Replay.Common.Contracts.Oracle
{
    /// <summary>
    /// Simple factory class which creates IOracleInteractionHelper objects.
    /// </summary>
    public interface IOracleInteractionHelperFactory
    {
        /// <summary>
        /// Creates an IOracleInteractionHelper which is able to be used to interact
        /// with Oracle Database Instances.
        /// </summary>
        IOracleInteractionHelper Create(ConnectionInfo connectionInfo);
    }
}
