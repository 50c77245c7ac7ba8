/*
 * Builds O3EStorageGroup wrappers, either around an existing native group or after creating a new
 * native group from a configuration. Each wrapper gets the shared device factory and diagnostics
 * processor, plus the session that owns it.
 */
namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
    using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
    using Replay.Common.O3E.Phantom.Contracts.Storage;

    public class O3EStorageGroupFactory : IO3EStorageGroupFactory
    {
        private readonly IO3EDeviceFactory _deviceFactory;
        private readonly IO3EDiagnosticsMessageProcessor _diagnosticsMessageProcessor;

        public O3EStorageGroupFactory(IO3EDeviceFactory deviceFactory, IO3EDiagnosticsMessageProcessor diagnosticsMessageProcessor)
        {
            _deviceFactory = deviceFactory;
            _diagnosticsMessageProcessor = diagnosticsMessageProcessor;
        }

        /// <summary>
        /// Maps the flags the same way as O3EStorageGroup.SetConfiguration: AES256, LZ4, and auto
        /// or manual cleaning. Unlike that method, it passes Passphrase unchanged and leaves
        /// RotatePeriod unset, then creates the native group under the configuration's name and
        /// wraps it.
        /// </summary>
        public IO3EStorageGroup Create(IO3ESession session, ISession nativeSession, O3EStorageGroupConfiguration configuration)
        {
            StorageGroupConfiguration nativeConfiguration = new StorageGroupConfiguration
            {
                EncryptionType = configuration.Encryption ? EncryptionType.E_ENCRYPTION_AES256 : EncryptionType.E_ENCRYPTION_NONE,
                CompressionType = configuration.Compression ? CompressionType.E_COMPRESSION_LZ4 : CompressionType.E_COMPRESSION_NONE,
                CleanerRunType = configuration.AutoCleaner ? CleanerRunTypes.E_AUTO_CLEAN : CleanerRunTypes.E_MANUAL_CLEAN,
                Passphrase = configuration.Passphrase
            };

            return this.Create(session, nativeSession.CreateStorageGroup(configuration.Name, nativeConfiguration));
        }

        /// <summary>
        /// Only wraps and makes no native call, so the native group must already be open or freshly
        /// created.
        /// </summary>
        public IO3EStorageGroup Create(IO3ESession session, IStorageGroup nativeGroup)
        {
            return new O3EStorageGroup(nativeGroup, _deviceFactory, session, _diagnosticsMessageProcessor);
        }
    }
}
