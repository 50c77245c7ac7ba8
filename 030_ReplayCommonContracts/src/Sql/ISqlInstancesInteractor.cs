namespace Replay.Common.Contracts.Sql
{
    using System;
    using System.Collections.Generic;

    using Replay.Common.Contracts.Metadata.Sql;

    /// <summary>
    /// Interactor which enables getting information about SQL Database instances.
    /// </summary>
    public interface ISqlInstancesInteractor
    {
        /// <summary>
        /// Gets the information about all SQL Instances.
        /// </summary>
        /// <returns>Summary info about instances.</returns>
        IEnumerable<InstanceSummary> GetSupportedInstancesSummaryInfo();

        /// <summary>
        /// Returns a result instead of throwing; isMountBack marks a restart that follows a
        /// mount-back.
        /// </summary>
        SqlInteractionResult StopService(
            string serviceName,
            TimeSpan timeout);

        SqlInteractionResult StartService(
            string serviceName,
            bool isMountBack,
            TimeSpan timeout);
    }
}
