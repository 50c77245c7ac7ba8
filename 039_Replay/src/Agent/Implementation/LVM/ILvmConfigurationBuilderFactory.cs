namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Factory for creating <see cref="ILvmConfigurationBuilder"/> objects.
    /// </summary>
    public interface ILvmConfigurationBuilderFactory
    {
        /// <summary>
        /// Create new <see cref="ILvmConfigurationBuilder"/> object.
        /// </summary>
        /// <returns>Newly created <see cref="ILvmConfigurationBuilder"/> object.</returns>
        ILvmConfigurationBuilder Create();
    }
}
