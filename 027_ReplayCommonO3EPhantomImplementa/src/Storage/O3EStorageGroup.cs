/*
 * Wraps a native storage group. It adds diagnostic scopes, creates and opens devices while
 * recovering from races with concurrent creation or deletion, retries device removal, and maps
 * native statistics and configuration into plain info objects. Devices are built through the
 * injected device factory, which receives this group as owner. OpenDevice is the shared path:
 * CreateDevice falls back to it when the device already exists, and GetOrCreateDevice picks
 * between the two by a name check. Disposal releases the native group once, while Delete asks the
 * native group to delete itself.
 */
namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
    using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
    using Replay.Common.O3E.Phantom.Contracts.Storage;
    using Replay.Logging;

    public class O3EStorageGroup : IO3EStorageGroupInternal
    {
        /// <summary>
        /// Together with DeviceDeleteWaitTimeout this bounds ExecuteWithRetry: up to 91 attempts
        /// with a 10 second sleep after each permitted failure, which is about 15 minutes of
        /// waiting in all.
        /// </summary>
        private const int DeviceDeletionWaitRetries = 90;
        private static readonly TimeSpan DeviceDeleteWaitTimeout = TimeSpan.FromSeconds(10);
        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly IStorageGroup _underlyingStorageGroup;
        private readonly IO3EDeviceFactory _deviceFactory;
        private readonly IO3EDiagnosticsMessageProcessor _diagnosticsMessageProcessor;

        private bool _disposed;

        public O3EStorageGroup(IStorageGroup storageGroup, IO3EDeviceFactory deviceFactory, IO3ESession parentSession, IO3EDiagnosticsMessageProcessor diagnosticsMessageProcessor)
        {
            _underlyingStorageGroup = storageGroup;
            _deviceFactory = deviceFactory;
            _diagnosticsMessageProcessor = diagnosticsMessageProcessor;

            ParentSession = parentSession;
            // Copied from the native group at construction; it changes later only through
            // SetConfiguration.
            Name = storageGroup.Name;
        }

        public string Name { get; private set; }

        public IO3ESession ParentSession { get; private set; }

        public IEnumerable<string> Devices
        {
            get
            {
                // Any O3EException during listing becomes an empty sequence, so a failed listing
                // looks the same as a group with no devices. OpenDevice's polling treats both as
                // "not there yet".
                try
                {
                    using (_diagnosticsMessageProcessor.SendCustomMessage("Listing devices for storage group '{0}' and host '{1}'", this.Name, ParentSession.SessionHostName))
                    {
                        return _underlyingStorageGroup.Devices;
                    }
                }
                catch (O3EException)
                {
                    return Enumerable.Empty<string>();
                }
            }
        }

        /// <summary>
        /// Goes through the factory overload that adds a new native device. If the native layer
        /// reports that the name already exists, the method opens that device instead; every other
        /// O3EException is rethrown after the warning.
        /// </summary>
        public IO3EDevice CreateDevice(string name, ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace)
        {
            IO3EDevice device;
            try
            {
                using (_diagnosticsMessageProcessor.SendCustomMessage("Creating device '{0}'", name))
                {
                    device = _deviceFactory.Create(this, this._underlyingStorageGroup, name, lockingPolicy, monitorDeviceFreeSpace);
                }
            }
            catch (O3EException e)
            {
                Logger.Warn("Create new device received O3EException with error code: {0}", e.ErrorCode.ToString());
                if (e.ErrorCode == ErrorCode.API_DEVICE_EXISTS)
                {
                    return this.OpenDevice(name, lockingPolicy, monitorDeviceFreeSpace);
                }
                else
                {
                    throw;
                }
            }

            return device;
        }

        /// <summary>
        /// The name check and the create are separate steps. A device that appears in between is
        /// still handled, because CreateDevice falls back to OpenDevice on API_DEVICE_EXISTS.
        /// </summary>
        public IO3EDevice GetOrCreateDevice(string name, ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace)
        {
            if (_underlyingStorageGroup.Devices.Contains(name) == false)
            {
                return this.CreateDevice(name, lockingPolicy, monitorDeviceFreeSpace);
            }

            return this.OpenDevice(name, lockingPolicy, monitorDeviceFreeSpace);
        }

        /// <summary>
        /// Returns the raw native device without wrapping it in an O3EDevice or applying a locking
        /// policy.
        /// </summary>
        public IDevice OpenNativeDevice(string name)
        {
            using (_diagnosticsMessageProcessor.SendCustomMessage("Opening device '{0}'", name))
            {
                return _underlyingStorageGroup.OpenDevice(name);
            }
        }

        /// <summary>
        /// A device-not-exist error is retried rather than reported: after each such failure the
        /// call waits 10 seconds and tries the removal again, up to the limit in ExecuteWithRetry.
        /// </summary>
        public void DeleteDevice(string name)
        {
            using (_diagnosticsMessageProcessor.SendCustomMessage("Deleting device '{0}'", name))
            {
                ExecuteWithRetry(() => _underlyingStorageGroup.RemoveDevice(name), ErrorCode.API_DEVICE_NOT_EXIST);
            }
        }

        public O3EStorageGroupInfo GetStorageGroupInfo()
        {
            StorageGroupStats nativeGroupStats;
            using (_diagnosticsMessageProcessor.SendCustomMessage("Getting info for storage group '{0}'", this.Name))
            {
                nativeGroupStats = _underlyingStorageGroup.Stats;
            }

            // Savings are the percentage of ingested bytes gone after compression. For example,
            // 1000 bytes ingested and 250 after compression give 100 - 100/1000*250 = 75. If
            // either count is zero the result is 0, which avoids dividing by zero and avoids
            // reporting 100.
            double totalSavings = nativeGroupStats.BytesIngested == 0 || nativeGroupStats.BytesPostCompression == 0
                ? 0
                : 100 - (100 / (double)nativeGroupStats.BytesIngested * (double)nativeGroupStats.BytesPostCompression);

            var groupInfo = new O3EStorageGroupInfo
            {
                Name = Name,
                PhysicalQuota = nativeGroupStats.PhysicalQuota,
                BytesIngested = nativeGroupStats.BytesIngested,
                NumberOfFiles = nativeGroupStats.NumberOfFiles,
                BytesPostDedupe = nativeGroupStats.BytesPostDedupe,
                BytesPostCompression = nativeGroupStats.BytesPostCompression,
                BytesPostEncryption = nativeGroupStats.BytesPostEncryption,
                NumberOfNodes = nativeGroupStats.NumberOfNodes,
                CleanerStatus = (O3EStorageGroupCleanerStatus)nativeGroupStats.CleanerStatus,
                EncryptionStatus = (O3EStorageGroupEncryptionStatus)nativeGroupStats.EncryptionStatus,
                ReadThroughput = nativeGroupStats.ReadThroughput,
                WriteThroughput = nativeGroupStats.WriteThroughput,
                DedupeSavings = nativeGroupStats.DedupeSavings,
                CompressionSavings = nativeGroupStats.CompressionSavings,
                TotalSavings = totalSavings
            };

            // A second native read fetches the configuration for three flags. Compression is true
            // for any non-zero compression type, encryption only for the BF512 and AES256 types,
            // and auto-cleaner only for E_AUTO_CLEAN.
            StorageGroupConfiguration nativeGroupConfiguration = _underlyingStorageGroup.Configuration;
            groupInfo.Compression = (uint)nativeGroupConfiguration.CompressionType != 0;
            groupInfo.Encryption = (nativeGroupConfiguration.EncryptionType == EncryptionType.E_ENCRYPTION_BF512 || nativeGroupConfiguration.EncryptionType == EncryptionType.E_ENCRYPTION_AES256);
            groupInfo.AutoCleaner = (nativeGroupConfiguration.CleanerRunType == CleanerRunTypes.E_AUTO_CLEAN);

            return groupInfo;
        }

        public O3EStorageGroupCleanerInfo GetStorageGroupCleanerInfo()
        {
            CleanerStats nativeCleanerStats;
            using (_diagnosticsMessageProcessor.SendCustomMessage("Getting cleaner status for storage group '{0}'", this.Name))
            {
                nativeCleanerStats = _underlyingStorageGroup.CleanerStats;
            }

            // The last and current cleaner runs are mapped field by field through
            // GetCleanerRunInfo; progress is passed through as reported.
            return new O3EStorageGroupCleanerInfo
            {
                LastRunInfo = GetCleanerRunInfo(nativeCleanerStats.LastRunStats),
                CurrentRunInfo = GetCleanerRunInfo(nativeCleanerStats.CurrentRunStats),
                ProgressInfo = nativeCleanerStats.ProgressInfo
            };
        }

        /// <summary>
        /// A successful first attempt returns at once. Only an API_DEVICE_NOT_EXIST failure falls
        /// through to the polling below.
        /// </summary>
        public IO3EDevice OpenDevice(string deviceName, ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace)
        {
            try
            {
                return _deviceFactory.Create(this, this.OpenNativeDevice(deviceName), lockingPolicy, monitorDeviceFreeSpace);
            }
            catch (O3EException e)
            {
                // Wait for delete to complete if we get not-exist.
                // Not-exist: means the file is being physically deleted - we should wait
                if (e.ErrorCode == ErrorCode.API_DEVICE_NOT_EXIST)
                {
                    Logger.Warn("Open device received O3EException with error code: {0}", e.ErrorCode.ToString());
                }
                else
                {
                    throw;
                }
            }

            // Code can only reach here if device wasn't openned on the first try
            IO3EDevice device = null;
            // The predicate returns false until the name shows up in Devices, compared ordinally
            // and ignoring case, and the open then succeeds. A not-exist error on the open keeps
            // the polling going, while any other O3EException is rethrown out of the predicate.
            // The helper receives 20 seconds and 10 minutes along with the predicate.
            O3EOperationHelper.WaitForOperationCompleted(() =>
                {
                    // Wait until device appears in group list
                    if (this.Devices.Any(x => string.Equals(x, deviceName, StringComparison.OrdinalIgnoreCase)) == false)
                    {
                        return false;
                    }

                    try
                    {
                        // The result leaves the predicate through the captured device variable,
                        // and that variable is what the method returns below.
                        device = _deviceFactory.Create(this, this.OpenNativeDevice(deviceName), lockingPolicy, monitorDeviceFreeSpace);
                        return true;
                    }
                    catch (O3EException ex2)
                    {
                        if (ex2.ErrorCode == ErrorCode.API_DEVICE_NOT_EXIST)
                        {
                            // Doesn't exist yet, try again
                            return false;
                        }
                        else
                        {
                            throw;
                        }
                    }
                },
                TimeSpan.FromSeconds(20),
                TimeSpan.FromMinutes(10));

            // Holds whatever the predicate last assigned; it stays null if no attempt succeeded
            // before the helper returned.
            return device;
        }

        public O3EStorageGroupConfiguration GetConfiguration()
        {
            StorageGroupConfiguration nativeGroupConfiguration;
            using (_diagnosticsMessageProcessor.SendCustomMessage("Getting configuration for storage group '{0}'", this.Name))
            {
                nativeGroupConfiguration = _underlyingStorageGroup.Configuration;
            }

            // Flags come from non-zero enum values, and Passphrase and RotatePeriod are passed
            // through, so the result carries every field that SetConfiguration reads.
            return new O3EStorageGroupConfiguration
            {
                Name = Name,
                AutoCleaner = (nativeGroupConfiguration.CleanerRunType == CleanerRunTypes.E_AUTO_CLEAN),
                Compression = ((uint)nativeGroupConfiguration.CompressionType != 0),
                Encryption = ((uint)nativeGroupConfiguration.EncryptionType != 0),
                Passphrase = nativeGroupConfiguration.Passphrase,
                RotatePeriod = nativeGroupConfiguration.RotatePeriod
            };
        }

        /// <summary>
        /// Updates the local Name before writing. The flags map to fixed native choices: encryption
        /// becomes AES256, compression becomes LZ4, and a null passphrase is sent as an empty
        /// string. The whole native configuration is replaced in a single assignment.
        /// </summary>
        public void SetConfiguration(O3EStorageGroupConfiguration configuration)
        {
            this.Name = configuration.Name;

            StorageGroupConfiguration nativeGroupConfiguration = new StorageGroupConfiguration
            {
                EncryptionType = configuration.Encryption ? EncryptionType.E_ENCRYPTION_AES256 : EncryptionType.E_ENCRYPTION_NONE,
                CompressionType = configuration.Compression ? CompressionType.E_COMPRESSION_LZ4 : CompressionType.E_COMPRESSION_NONE,
                CleanerRunType = configuration.AutoCleaner ? CleanerRunTypes.E_AUTO_CLEAN : CleanerRunTypes.E_MANUAL_CLEAN,
                Passphrase = configuration.Passphrase ?? string.Empty,
                RotatePeriod = configuration.RotatePeriod
            };

            using (_diagnosticsMessageProcessor.SendCustomMessage("Setting configuration for storage group '{0}'", this.Name))
            {
                _underlyingStorageGroup.Configuration = nativeGroupConfiguration;
            }
        }

        public void StartCleaner()
        {
            _underlyingStorageGroup.StartCleaner();
        }

        /// <summary>
        /// Calls StartAutoCleaner on this group's native object only.
        /// </summary>
        public void StartAutoCleanerForAllStorageGroups()
        {
            _underlyingStorageGroup.StartAutoCleaner();
        }

        public void StopCleaner()
        {
            _underlyingStorageGroup.StopCleaner();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs the action until it succeeds or throws a code that is not in the permitted list.
        /// Each permitted failure sleeps for DeviceDeleteWaitTimeout and decrements the counter.
        /// Starting from 90, the loop makes at most 91 attempts; once the counter drops below zero
        /// the loop ends and the method returns without throwing.
        /// </summary>
        private static void ExecuteWithRetry(Action action, params ErrorCode[] permittedErrorCodes)
        {
            var remainingRetries = DeviceDeletionWaitRetries;
            while (remainingRetries >= 0)
            {
                try
                {
                    action();
                }
                catch (O3EException e)
                {
                    if (permittedErrorCodes.Any(x => x == e.ErrorCode))
                    {
                        if (remainingRetries < 0)
                        {
                            throw;
                        }

                        Thread.Sleep(DeviceDeleteWaitTimeout);
                        remainingRetries--;
                    }
                    else
                    {
                        throw;
                    }

                    // Restarts the loop for the next attempt; the break below is reached only
                    // after the action returned normally.
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// Guarded by the flag, so the native group is disposed at most once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _underlyingStorageGroup.Dispose();

                _disposed = true;
            }
        }

        private static O3EStorageGroupCleanerRunInfo GetCleanerRunInfo(CleanerRunStats nativeCleanerRunStats)
        {
            return new O3EStorageGroupCleanerRunInfo()
            {
                FilesProcessed = nativeCleanerRunStats.FilesProcessed,
                BytesProcessed = nativeCleanerRunStats.BytesProcessed,
                BytesReclaimed = nativeCleanerRunStats.BytesReclaimed,
                StartTime = nativeCleanerRunStats.StartTime,
                EndTime = nativeCleanerRunStats.EndTime,
                CompletionTime = nativeCleanerRunStats.CompletionTime
            };
        }

        /// <summary>
        /// Asks the native group to delete itself; neither the wrapper nor the native object is
        /// disposed here.
        /// </summary>
        public void Delete()
        {
            _underlyingStorageGroup.Delete();
        }
    }
}
