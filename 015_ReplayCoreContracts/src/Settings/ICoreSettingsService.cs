namespace Replay.Core.Contracts.Settings
{
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>Provides the Core-wide settings.</summary>
    public interface ICoreSettingsService : IConfigurableService<CoreSettings>, IBackupableService
    {
        /// <summary>Validates that the service port or web server port isn't in use.</summary>
        /// <param name="coreSettings">Core settings.</param>
        void ValidatePortSettings(CoreSettings coreSettings);
    }
}
