/*
 * Contract for reading the configuration at a path into an object of a class type.
 */
namespace Replay.Common.WhiteLabeling.Contracts
{
    public interface IConfigurationReader
    {
        T ReadConfiguration<T>(string path) where T : class;
    }
}
