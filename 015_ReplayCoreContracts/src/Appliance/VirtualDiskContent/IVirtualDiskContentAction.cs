/*
 * Runs one install or uninstall of virtual disk content, reporting progress through
 * ContentProgressChanged; RollbackAction undoes a PerformAction whose outcome calls for rollback.
 */
using System;
using System.Threading;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent
{
    public interface IVirtualDiskContentAction
    {
        /// <summary>
        /// Occurs when virtual disk content installation/uninstallation progress changed
        /// </summary>
        event EventHandler<VirtualDiskContentEventArgs> ContentProgressChanged;

        InstallContentRequestBase ContentRequest { get; set; }

        CancellationToken CancellationToken { get; }

        VirtualDiskContentActionResult PerformAction();

        void RollbackAction();
    }
}
