/*
 * Adds nothing, so AssignDriveLetter stays at the base value false.
 */
namespace Replay.Core.Contracts.Appliance.VirtualDiskContent
{
    public sealed class InstallDvmRepositoryContentRequest : InstallContentRequestBase
    {

    }
}
