/*
 * Records how the core last stopped, or that every repository must be checked.
 */
using System.ComponentModel.DataAnnotations;

namespace Replay.Core.Contracts.Settings
{
    public enum CoreDirtyShutdownState
    {
        CoreWasStoppedSuccessfully = 0,
        CoreWasStoppedWithDirtyShutdown = 1,
        AllRepositoriesShouldBeChecked = 2
    }
}
