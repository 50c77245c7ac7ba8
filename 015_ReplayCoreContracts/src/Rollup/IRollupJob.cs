namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.RecoveryPoints;

    /// <summary>Selects the operation that rollup will perform.</summary>
    public enum RollupOperation
    {
        /// <summary>Perform regular rollup/retention/periodic merge.</summary>
        Rollup,

        /// <summary>
        /// Perform ad hoc deletion of recovery points, deleting as well any orphans they generate,
        /// if any, at every granularity.
        /// </summary>
        AdHocDelete,

        /// <summary>
        /// Perform ad hoc deletion of recovery points, but do not remove the orphaned images in
        /// archive granularities. This will also preserve the entire chain in such granularities.
        /// </summary>
        AdHocDeleteIncludingOrphans,

        /// <summary>Performs ad-hoc chain delete.</summary>
        ImageChainDelete
    }

    /// <summary>Interface for an agent rollup background job.</summary>
    public interface IAgentRollupJob : IChildBackgroundJob
    {
        /// <summary>Tells how much work this rollup job is going to do in total for its lifetime.</summary>
        /// <returns>Amount of work in bytes.</returns>
        ulong CalculateTotalWork();
    }

    /// <summary>RollupCellCalculator interface, for the purpose of decoupling the definition of work to
    /// do from the rollup service itself.</summary>
    public interface IRollupCellCalculator
    {
        /// <summary>Returns the total number of bytes to rollup.</summary>
        /// <param name="plan">Rollup plan to calculate the total bytes for.</param>
        /// <returns>Total number of bytes to rollup, for the given image file ids.</returns>
        ulong GetTotalBytesToDo(CellRollupPlan plan);

        /// <summary>Returns the total number of bytes that match the rollup plan.</summary>
        /// <returns>Total number of bytes, for the given image file ids.</returns>
        ulong GetTotalBytesToShow(RollupGranularityCell cell, Guid agentId);
    }

    /// <summary>ICellRollupPlanner interface, for the purpose of decoupling the definition of work to do
    /// from the rollup service itself.</summary>
    public interface ICellRollupPlanner
    {
        /// <summary>Dynamically calculates a rollup plan for a given granularity cell.</summary>
        /// <param name="agentInfoSummary">The agent information summary.</param>
        /// <param name="cell">Cell to calculate plan for.</param>
        /// <param name="operation">Whether this is a rollup or on-demand deletion of specific
        /// images.</param>
        /// <param name="imageIdsToDelete">If ad hoc deletion, this list of images must not be
        /// empty and contains the ids of the images to delete.</param>
        /// <returns>The rollup plan.</returns>
        CellRollupPlan CreatePlan(
            AgentInfoSummary agentInfoSummary,
            RollupGranularityCell cell,
            RollupOperation operation,
            IEnumerable<string> imageIdsToDelete = null);
    }

    /// <summary>
    /// ICellRollupExecutor interface, for the purpose of decoupling the definition of work to do from
    /// the rollup service itself.
    /// </summary>
    public interface ICellRollupExecutor
    {
        /// <summary>Executes the given plan to "rollup".</summary>
        /// <param name="plan">Execution plan previously created and approved.</param>
        /// <param name="cancellationToken">Provides ability to support cancellation.</param>
        /// <param name="progressCallback">Progress reporting callback.</param>
        void DoCellRollup(
            CellRollupPlan plan,
            CancellationToken cancellationToken,
            Action<ulong, string> progressCallback);
    }

    /// <summary>Interface IRollupFactory</summary>
    public interface IRollupFactory
    {
        /// <summary>Creates a cell rollup executor object ready to use.</summary>
        /// <returns>The cell rollup executor.</returns>
        ICellRollupExecutor CreateExecutor();

        /// <summary>Creates a cell rollup planner object ready to use.</summary>
        /// <returns>The cell rollup planner.</returns>
        ICellRollupPlanner CreatePlanner();

        /// <summary>Creates a cell rollup calculator ready to use.</summary>
        /// <returns>The cell rollup calculator.</returns>
        IRollupCellCalculator CreateCalculator();
    }

    /// <summary>Interface IRollupLogger</summary>
    public interface IRollupLogger
    {
        /// <summary>Gets a value indicating whether this instance is logging enabled.</summary>
        /// <value><c>true</c> if this instance is logging enabled; otherwise, <c>false</c>.</value>
        bool IsLoggingEnabled { get; }

        /// <summary>Logs a debug message.</summary>
        /// <param name="message">The message.</param>
        /// <param name="args">The arguments.</param>
        void Debug(string message, params object[] args);
    }
}
