using System;
using Replay.Core.Contracts.Transfer.TransferSchedule.Templates;

namespace Replay.Core.Contracts.Transfer.TransferSchedule
{
    /// <summary>
    /// Factory class for <see cref="TransferScheduleConfiguration"/> objects.
    /// </summary>
    public static class TransferScheduleConfigurationFactory
    {
        /// <summary>
        /// Creates default transfer schedule.
        /// Used when agent is created for example.
        /// </summary>
        /// <param name="initializeWithApplianceModelValues">When XL machine should we initialize scheduler with default settings - when setup is ran for example</param>
        /// <returns>object instance</returns>
        public static TransferScheduleConfiguration Create(bool initializeWithApplianceModelValues = true)
        {
            //default times for transfers
            Func<TransfersAgenda> getDefaultAgenda = () =>
                                                     {
                                                         // When false, each day gets an empty agenda with no
                                                         // schedule items.
                                                         if (initializeWithApplianceModelValues)
                                                             return CreateDefaultAgenda();
                                                         // An empty agenda holds no transfer items, so
                                                         // nothing is scheduled that day until items are
                                                         // added.
                                                         return new TransfersAgenda();
                                                     };

            //Default transfer schedule: running all 24 hours with an hour step
            return new TransferScheduleConfiguration
                       {
                           Monday = getDefaultAgenda(),
                           Tuesday = getDefaultAgenda(),
                           Wednesday = getDefaultAgenda(),
                           Thursday = getDefaultAgenda(),
                           Friday = getDefaultAgenda(),
                           Saturday = getDefaultAgenda(),
                           Sunday = getDefaultAgenda()
                       };
        }

        /// <summary>
        /// Creates new instance of TransfersAgenda to be used with transfer schedule.
        /// </summary>
        /// <returns></returns>
        private static TransfersAgenda CreateDefaultAgenda()
        {
            // One interval item covers the whole day, from StartOfDay to EndOfDay, with a one-hour
            // step, so a day sees about 24 transfers.
            return new TransfersAgenda
                       {
								   // Transfers happen at least once an hour
                                  TransferScheduleItems = new TransferScheduleItemsCollection
                                       {
                                           new IntervalTransferScheduleItem
                                               {
                                                   // Priority 0 is the only item in the agenda, so no
                                                   // other item competes with it.
                                                   StartTime = TransferScheduleConfiguration.StartOfDay,
                                                   EndTime = TransferScheduleConfiguration.EndOfDay,
                                                   Step = new TimeSpan(1, 0, 0),
                                                   Priority = 0
                                               }
                                       }
                       };
        }
    }
}
