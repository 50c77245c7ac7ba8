namespace Replay.Core.Contracts.Transfer.TransferSchedule.Templates
{
    using System;

    /// <summary>
    /// Transfer schedule templates storage.
    /// </summary>
    public interface ITransferScheduleTemplatesStorage
    {
        /// <summary>
        /// Gets templates collection.
        /// </summary>
        TransferScheduleTemplatesCollection Templates { get; }

        /// <summary>
        /// Gets transfer schedule template by id.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <returns>Transfer schedule template.</returns>
        TransferScheduleTemplate GetById(Guid id);

        /// <summary>
        /// Adds new transfer schedule template.
        /// </summary>
        /// <param name="scheduleTemplate">Schedule template.</param>
        void Add(TransferScheduleTemplate scheduleTemplate);

        /// <summary>
        /// Updates existing transfer schedule template.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <param name="scheduleTemplate">Schedule template.</param>
        void Update(Guid id, TransferScheduleTemplate scheduleTemplate);

        /// <summary>
        /// Removes existing transfer schedule template.
        /// </summary>
        /// <param name="id">Id.</param>
        void Delete(Guid id);
    }
}
