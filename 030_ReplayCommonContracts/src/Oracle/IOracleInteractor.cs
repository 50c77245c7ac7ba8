namespace Replay.Common.Contracts.Oracle
{
    using System;

    using Replay.Common.Contracts.Metadata.Oracle;

    /// <summary>
    /// An interface containing services that can retrieve information
    /// about an Oracle database Home. 
    /// </summary>
    public interface IOracleInteractor
    {
        /// <summary>
        /// Summary of the Oracle homes found on this machine.
        /// </summary>
        OracleHomeSummaryCollection GetOracleSummaryInfo();

        /// <summary>
        /// Start and stop take the service name and give up once the timeout passes; the outcome is
        /// returned as a result rather than thrown.
        /// </summary>
        OracleInteractionResult StopService(string serviceName, TimeSpan timeout);

        OracleInteractionResult StartService(string serviceName, TimeSpan timeout);
    }
}
