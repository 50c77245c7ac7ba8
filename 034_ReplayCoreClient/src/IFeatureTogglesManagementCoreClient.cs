/*
 * Reads one feature toggle by name as a raw string, blocking or through a Task.
 */
using System.Threading.Tasks;

namespace Replay.Core.Client
{
    public interface IFeatureTogglesManagementCoreClient
    {
        void ResetConnection();
        string GetFeatureToggle(string featureName);
        Task<string> StartGetFeatureToggle(string featureName);
    }
}
