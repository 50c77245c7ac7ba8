namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Named metadata stored beside an object's data.
    /// </summary>
    public interface ICustomMetadata
    {
        T ReadCustomMetadata<T>(string name);

        void WriteCustomMetadata<T>(string name, T value);
    }
}
