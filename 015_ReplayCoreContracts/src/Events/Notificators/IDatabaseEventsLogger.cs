using Replay.Core.Contracts.Events.Configuration;
using Replay.ServiceHost.Contracts.Services;
using System;

namespace Replay.Core.Contracts.Events.Notificators
{
    /// <summary>
    /// Interface for event logger notificator that logs events to database.
    /// </summary>
    public interface IDatabaseEventsLogger : IService, IDisposable
    {
        /// <summary>
        /// Returns whether the event was written; the shown contract gives no meaning to false
        /// beyond that.
        /// </summary>
        bool LogToDatabase(IEvent eventObject);

        /// <summary>
        /// Sets how repeated events are reduced before logging.
        /// </summary>
        void SetRepetitionSettings(EventRepetitionReductionSettings repetitionSettings);
    }
}
