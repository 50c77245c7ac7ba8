namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Factory for creating <see cref="ILvmConfigurationReader"/> objects.
    /// </summary>
    public interface ILvmConfigurationReaderFactory
    {
        /// <summary>
        /// Creates <see cref="ILvmConfigurationReader"/> object.
        /// </summary>
        /// <returns>Newly created <see cref="ILvmConfigurationReader"/> object.</returns>
        ILvmConfigurationReader Create();
    }
}
