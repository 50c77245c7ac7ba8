/*
 * Contract with one Search method that takes no input and returns a string.
 */
namespace Replay.Common.WhiteLabeling.Contracts
{
    public interface IWhiteLabelingConfigurationSearcher
    {
        string Search();
    }
}
