/*
 * Declares how a storage service is built, with WinApi service metadata on by default, or through
 * ForceCreateVds.
 */
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.Storage
{
    public interface IStorageServiceFactory
    {
        IStorageService Create(bool enableWinApiServiceMetadata = true);

        IStorageService ForceCreateVds();
    }

}
