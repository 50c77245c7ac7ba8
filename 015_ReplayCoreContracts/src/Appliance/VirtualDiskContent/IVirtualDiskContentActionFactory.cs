/*
 * Builds a content action for one disk, given by number and name; IVirtualDiskContentAction
 * exposes its token read-only, so the token is supplied here.
 */
using System.Threading;
using Replay.Core.Contracts.Appliance.VirtualDiskContent.ContentParameters;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent
{
    public interface IVirtualDiskContentActionFactory
    {
        IVirtualDiskContentAction CreateContentAction(uint diskNumber, string diskName,
            VirtualDiskContentParameters parameters, CancellationToken cancellationToken);
    }
}
