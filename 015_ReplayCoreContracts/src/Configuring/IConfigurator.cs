namespace Replay.Core.Contracts.Configuring
{
    using System;

    /// <summary>
    /// Base configurator interface.
    /// </summary>
    public interface IConfigurator<TConfig>
    {
        /// <summary>
        /// Fires when configuration changed, or a new one is set.
        /// </summary>
        event EventHandler<ConfigEventArgs<TConfig>> Changed;

        /// <summary>
        /// Changes configuration (get current, change it and call Set in one action)
        /// </summary>
        /// <param name="changeAction">Action that implements how configuration should be changed.</param>
        /// <param name="throwValidateException">Whether to throw an exception if validation fails.</param>
        void Change(Action<TConfig> changeAction, bool throwValidateException = true);

        /// <summary>
        /// Changes configuration (get current, change it and call Set in one action) if additional condition is true
        /// </summary>
        /// <param name="changeAction">Action that implements how configuration should be changed.</param>
        /// <param name="isChangeNeeded">Additional condition to start configuration changing.</param>
        /// <param name="throwValidateException">Whether to throw an exception if validation fails.</param>
        void Change(Action<TConfig> changeAction, Func<TConfig, bool> isChangeNeeded, bool throwValidateException = true);

        /// <summary>
        /// Validate newConfig. If it's valid, it will be stored in configuration, otherwise appropriate exception will be thrown.
        /// </summary>
        void AdjustAndSet(TConfig newConfig);

        /// <summary>
        /// Store newConfig in a configuration. If it's invalid, appropriate exception will be thrown.
        /// </summary>
        void Set(TConfig newConfig);

        /// <summary>
        /// Get the current configuration.
        /// </summary>
        /// <returns>Current configuration.</returns>
        TConfig Get();

        /// <summary>
        /// Clears the configuration file.
        /// </summary>
        void Delete();
    }
}
