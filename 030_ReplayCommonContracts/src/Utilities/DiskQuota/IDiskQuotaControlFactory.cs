/*
 * Create builds an IDiskQuotaControl for the given path.
 */
namespace Replay.Common.Contracts.Utilities.DiskQuota
{
    public interface IDiskQuotaControlFactory
    {
        IDiskQuotaControl Create(string path);
    }
}
