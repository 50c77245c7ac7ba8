/*
 * Saves, deletes and restores batches of persisted states, and restores either all of them or only
 * those of one service identifier.
 */
using System;
using System.Collections.Generic;

namespace Cloud.DRaaS.Common.Contracts.StatePersistence
{
    public interface IStateManager<TState> where TState : PersistedState
    {
        void SaveState(IEnumerable<TState> states);

        void DeleteState(IEnumerable<TState> states);

        IEnumerable<TState> RestoreState(UInt32 serviceId);

        IEnumerable<TState> RestoreState();
    }
}
