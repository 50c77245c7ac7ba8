namespace Replay.Common.Implementation.Drivers
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Threading;
	using Microsoft.Win32;
	using Replay.Common.Containers.Contracts.Collections;
	using Replay.Common.Contracts.Win32Api;
	using Replay.Common.Implementation.Utilities;
	using Replay.Logging;

	/// <summary>
    /// Provides an interface for interacting with the Block Snap kernel module
    /// </summary>
	public class BlockSnap : IBlockSnap
	{
	    private readonly string _kernelModName;
	    private readonly bool _dataStorageEnabled;
		private readonly bool _incrementalRebootEnabled;
	    private readonly bool _usingBsctllibEnabled;
		private readonly bool _incrementalSnapshotEnabled;
	    private readonly uint _dataStorageSizePercent;
	    private readonly ulong _maxDataStorageSize;
		private readonly bool _checkDataStorageEnabled;
		private readonly int _deviceBusyRetryCount;
		private readonly int _deviceBusyRetryInterval;

	    private const uint defaultDataStorageSizePercent = 15;
	    private const ulong defaultMaxDataStorageSize = 100; // GB

	    private IBsCtl _bsCtl;

		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Constructor for the block snap driver interface
        /// </summary>
        public BlockSnap()
        {
            // The name is matched as a prefix of /proc/modules lines in IsDriverLoaded.
            _kernelModName = ConfigurationUtils.GetString("kernelModuleName", "rapidrecovery_vss");
			_dataStorageEnabled = ConfigurationUtils.GetBool("enableCopyOnWrite");
			_checkDataStorageEnabled = ConfigurationUtils.GetBool("enableCheckDataStore");
			_incrementalRebootEnabled = ConfigurationUtils.GetBool("enableIncrementalReboot");
			_usingBsctllibEnabled = ConfigurationUtils.GetBool("enableUsingBsctllib");
			_incrementalSnapshotEnabled = ConfigurationUtils.GetBool("enableIncrementalSnapshot");
            _deviceBusyRetryCount = ConfigurationUtils.GetInt("deviceBusyRetryCount", 4);
            _deviceBusyRetryInterval = ConfigurationUtils.GetInt("deviceBusyRetryInterval", 500);
		    // The flag read just above chooses between the library-backed and command-line-backed
		    // control implementations.
		    _bsCtl = _usingBsctllibEnabled ? (IBsCtl) new BsCtlLib() : new BsCtlCmdLine();
			_maxDataStorageSize = defaultMaxDataStorageSize;
			_dataStorageSizePercent = defaultDataStorageSizePercent;
		    // Any registry failure is logged at debug level only, and the defaults set above stay
		    // in effect.
		    try
		    {
		        RegistryHive registryHive;
		        // Registry overrides apply only when "registryBaseKey" parses as a RegistryHive
		        // name, case-insensitive.
		        if (Enum.TryParse(ConfigurationUtils.GetString("registryBaseKey"), true, out registryHive))
                {
		            var registryBaseKey = RegistryKey.OpenBaseKey(registryHive, RegistryView.Default);
		            var registrySettingsKey = registryBaseKey.CreateSubKey(ConfigurationUtils.GetString("registryKey") + "\\AgentSettingsLinux");
		            _maxDataStorageSize = (ulong)registrySettingsKey.GetValue("MaxDataStorageSize", defaultMaxDataStorageSize).ToInt64();
		            // The default is written back only when the read value equals it. This seeds
		            // the key for editing without overwriting a custom value.
		            if (_maxDataStorageSize == defaultMaxDataStorageSize)
		            {
		                registrySettingsKey.SetValue("MaxDataStorageSize", defaultMaxDataStorageSize.ToInt32());
		            }
		            
                    _dataStorageSizePercent = (uint)registrySettingsKey.GetValue("DataStorageSizePercent", defaultDataStorageSizePercent).ToInt32();
		            if (_dataStorageSizePercent == defaultDataStorageSizePercent)
		            {
		                registrySettingsKey.SetValue("DataStorageSizePercent", defaultDataStorageSizePercent.ToInt32());
		            }

                    registrySettingsKey.Close();
                    registryBaseKey.Close();
                }
            }
            catch (Exception e)
            {
                _logger.DebugException(e, "Failed to get blocksnap parameters from registry");
            }

			// The registry value is stored in GB and converted to bytes only here, after the read
			// and write-back. Example: 100 becomes 107374182400.
			_maxDataStorageSize *= 1073741824; // Convert GB to bytes
			// An out-of-range percent from the registry falls back to 15. The GB-to-bytes
			// conversion above has no such bound.
			if (_dataStorageSizePercent < 1 || _dataStorageSizePercent > 99)
			{
				_dataStorageSizePercent = defaultDataStorageSizePercent;
			}
		}

		/// <summary>
		/// Constructor for the block snap driver interface
		/// </summary>
		/// <param name="settings">Settings for the driver</param>
		public BlockSnap(NameValueCollection settings)
		{
			// This overload never reads the registry and uses the defaults of 100 GB and 15. It
			// also leaves incremental snapshots disabled.
			_kernelModName = settings["kernelModuleName"];
			_dataStorageEnabled = ConvertExtensions.ToBoolean(settings["enableCopyOnWrite"]);
			_checkDataStorageEnabled = ConvertExtensions.ToBoolean(settings["enableCheckDataStore"]);
			_incrementalRebootEnabled = ConvertExtensions.ToBoolean(settings["enableIncrementalReboot"]);
			_usingBsctllibEnabled = ConvertExtensions.ToBoolean(settings["enableUsingBsctllib"]);
			_deviceBusyRetryCount = ConvertExtensions.ToInt32(settings["deviceBusyRetryCount"]);
			_deviceBusyRetryInterval = ConvertExtensions.ToInt32(settings["deviceBusyRetryInterval"]);
			// Both stay as defaults here, with the size converted to bytes as in the other
			// constructor.
			_maxDataStorageSize = defaultMaxDataStorageSize * 1073741824; // Convert GB to bytes
			_dataStorageSizePercent = defaultDataStorageSizePercent;
            _bsCtl = _usingBsctllibEnabled ? (IBsCtl)new BsCtlLib() : new BsCtlCmdLine();
        }

        /// <summary>
        /// Attach a mounted device
        /// </summary>
        /// <param name="devicePath">Path to the device to snap</param>
        /// <param name="mountDevicePath">Path to the mounted device version of the device to snap</param>
        /// <param name="createChangelogStorage">Create a new cached hash store during next reboot</param>
        /// <param name="createDataStorage">Create a new cached data store if one is absent</param>
        /// <param name="vssSupported">Flag indicates if VSS snapshot is supported for the device</param>
        public void AttachDevice(string devicePath, string mountDevicePath = "", bool createChangelogStorage = false, bool createDataStorage = false, bool vssSupported = true)
        {
            if (!File.Exists(devicePath))
            {
                throw new ArgumentException(string.Format("Specified device path of '{0}' does not exist", devicePath));
            }

            // A device that is already attached is tolerated in the recovery console, where attach
            // runs again.
            if (IsDeviceAttached(devicePath) && !ConfigurationUtils.IsRecoveryConsole)
            {
                throw new InvalidOperationException(string.Format("Device '{0}' is already attached", devicePath));
            }

			// if the device for mountDevicePath has options that match BSOpts then attempt pre-allocations and mappings for storages
		    if (vssSupported && !string.IsNullOrEmpty(mountDevicePath))
		    {
				// Storage files are created before the attach, while mapping must wait until the
				// driver holds the device.
				if (createChangelogStorage)
				{
					CreateChangelogStorage(mountDevicePath);
				}

				if (createDataStorage)
				{
					CreateDataStorage(mountDevicePath);
				}
            }

		    AttachDeviceInternal(devicePath);

			// if the device for mountDevicePath has options that match BSOpts then attempt mappings for storages
			if (vssSupported && !string.IsNullOrEmpty(mountDevicePath))
			{
				// When no new changelog is created, the existing one is reset. This keeps old
				// change data from being mapped into a fresh attach.
				if (!createChangelogStorage)
				{
					_logger.Debug("Resetting changelog storage for '{0}' due to attaching from agent", devicePath);
					ResetChangelogStorage(mountDevicePath);
				}

				MapChangelogStorage(mountDevicePath);

				// The data store is checked again after attach and rebuilt if it is absent or the
				// wrong size, before it is mapped.
				if (_checkDataStorageEnabled && !CheckDataStorage(mountDevicePath))
				{
					CreateDataStorage(mountDevicePath);
				}

				MapDataStorage(mountDevicePath);
			}

            _logger.Info("Successfully attached kernel module to '{0}'", devicePath);
        }

        /// <summary>
        /// Detach a mounted device
        /// </summary>
        /// <param name="devicePath">Path to the device to stop snapping</param>
        public void DetachDevice(string devicePath)
        {
            if (!File.Exists(devicePath))
            {
                throw new ArgumentException(string.Format("Specified device path of '{0}' does not exist", devicePath));
            }

            // noThrow: a device the driver does not know is treated as already detached, not as an
            // error.
            var device = GetBlockSnapDevice(devicePath, true);

            if (device != null)
            {
                // An active snapshot is cancelled before the detach is requested.
                if (device.IsSnapshotInProgress)
                {
                    CancelSnapshot(devicePath);
                }

                var status = _bsCtl.DetachDevice(devicePath);

                if (status != BlockSnapCodes.Success)
                {
                    throw new InvalidOperationException(string.Format("Detach device failed for device path of '{0}' with error code {1}", devicePath, status));
                }
            }
        }

        /// <summary>
        /// Start a read-only snapshot
        /// </summary>
        /// <param name="devicePath">Path to the device to on which to take a snapshot</param>
        /// <param name="mountDevicePath">Path to the mounted device version of the device to snap</param>
        /// <param name="createChangelogStorage">Create a new cached hash store during next reboot</param>
        /// <param name="createDataStorage">Create a new cached data store if one is absent</param>
        /// <param name="isIncremental">Sets if snapshot should be increment (means no FULL found)</param>
        /// <returns>Path on which to access the snapshot</returns>
        public string RequestSnapshot(string devicePath, string mountDevicePath, bool createChangelogStorage = false, bool createDataStorage = false, bool isIncremental = false)
        {
            if (!File.Exists(devicePath))
            {
                throw new ArgumentException(string.Format("Specified device path of '{0}' does not exist", devicePath));
            }

            if (!File.Exists(mountDevicePath))
            {
                throw new ArgumentException(string.Format("Specified mount device path of '{0}' does not exist", mountDevicePath));
            }

            var device = GetBlockSnapDevice(devicePath);

            // Verify if snapshot is already in progress and try to cancel it if so
            // otherwise fail request to RequestSnapshot
			// updated to attempt 3 times to support the snapshot being in use during type linux times..
            for (int i = 0; i < 3 && device.IsSnapshotInProgress; ++i, device = GetBlockSnapDevice(devicePath))
            {
                try
                {
                    CancelSnapshot(devicePath);
                }
                catch (InvalidOperationException err)
                { 
                    _logger.WarnException(err, $"Failed to cancel snapshot from the {i + 1} time.");
                }
            }

			// if we have issues exit the function..
            if (device.IsSnapshotInProgress)
            {
                throw new InvalidOperationException("Snapshot exists and couldn't be canceled.  Request to take a new snapshot failed.");
            }

			// if we are using the block snap snapshot logic in the driver
			if (_incrementalRebootEnabled)
			{
				// make sure the metadata storage is mapped
				if (!device.IsMetadataStorageMapped)
				{
					MapMetadataStorage(mountDevicePath);
				}

				// Check to make sure that the Changelog store is mapped, if not we will recreate it
				if (!device.IsChangelogStorageMapped)
				{
					_logger.Warn("Changelog storage not mapped for device '{0}'.", devicePath);

					if (createChangelogStorage)
					{
						_logger.Debug($"Creating new changelog storage file for device '{devicePath}'.");
						CreateChangelogStorage(mountDevicePath);
					}
					else
					{
						ResetChangelogStorage(mountDevicePath);
					}

					MapChangelogStorage(mountDevicePath);
				}
			}
			else
			{
				_logger.Debug("Persistant Changelog Storage is not enabled.");
			}

			// verify the integrity of the data store file and recreate it if needed
			if (_checkDataStorageEnabled && !CheckDataStorage(mountDevicePath))
			{
				// The state is refreshed because the snapshot-cancel steps and the mappings above
				// may have changed it.
				device = GetBlockSnapDevice(devicePath);

				if (device.IsDataStorageMapped)
				{
					UnmapDataStorage(mountDevicePath);
				}

				CreateDataStorage(mountDevicePath);

				MapDataStorage(mountDevicePath);

				// Re-read so the mapped check below sees the rebuilt store.
				device = GetBlockSnapDevice(devicePath);
			}

			// Check to make sure that the data store store is mapped, if not we will recreate it
			if (!device.IsDataStorageMapped)
		    {
		        if (createDataStorage)
		        {
		            CreateDataStorage(mountDevicePath);
		        }

                MapDataStorage(mountDevicePath);
		    }

		    // Fresh state is needed so IsDirty reflects all mapping work before the snapshot
		    // starts.
		    device = GetBlockSnapDevice(devicePath);

			var snapshotPath = string.Empty;
			// An incremental snapshot is requested only when the config allows it, the caller asks
			// for it and the driver does not mark the device dirty. Otherwise a full snapshot is
			// requested.
			var status = _bsCtl.StartSnapshot(devicePath, out snapshotPath, _incrementalSnapshotEnabled && isIncremental && !device.IsDirty);
			if (status != BlockSnapCodes.Success)
			{
				throw new InvalidOperationException(string.Format("Failed to start snapshot for device path of '{0}' with error code {1}", devicePath, status));
			}

			return snapshotPath;
        }

		/// <summary>
		/// Reset the change block store for a device
		/// </summary>
		/// <param name="mountDevicePath">Path to the device to on which to reset the Change Block Store</param>
		public void ResetChangelogStorage(string mountDevicePath)
		{
			_logger.Debug($"Resetting existing changelog storage file for device '{mountDevicePath}'.");

			if (_incrementalRebootEnabled)
			{
                var status = WithRetriesOnDeviceBusy(() => _bsCtl.ResetChangelogStorage(mountDevicePath));
			    // Reset failure is only logged, so attach and snapshot continue with the existing
			    // changelog.
			    if (status != BlockSnapCodes.Success)
			    {
			        const string errMsg = "Failed to reset changelog storage for device path of '{0}' with error code {1}";
			        _logger.Warn(errMsg, mountDevicePath, status);
			    }
			}
		}

        /// <summary>
        /// Mark the snapshot as completed so it can be safely later removed
        /// </summary>
        /// <param name="devicePath">Path to device to complete the snapshot for</param>
        public void CompleteSnapshot(string devicePath)
        {
            if (!File.Exists(devicePath))
            {
                throw new ArgumentException(string.Format("Specified device path of '{0}' does not exist", devicePath));
            }

            var status = WithRetriesOnDeviceBusy(() => _bsCtl.CompleteSnapshot(devicePath));
            if (status != BlockSnapCodes.Success)
            {
                throw new InvalidOperationException(string.Format("Failed to complete snapshot for device path of '{0}' with error code {1}", devicePath, status));
            }
        }

        /// <summary>
        /// Cancel snapshot if in progress
        /// </summary>
        /// <param name="devicePath">Path to device to cancel the snapshot for</param>
        public void CancelSnapshot(string devicePath)
        {
            if (!File.Exists(devicePath))
            {
                throw new ArgumentException(string.Format("Specified device path of '{0}' does not exist", devicePath));
            }

            _logger.Debug($"Cancel snapshot for device '{devicePath}'");

            var status = WithRetriesOnDeviceBusy(() => _bsCtl.CancelSnapshot(devicePath));
            switch (status)
            {
                // NoSnapshot counts as success, so cancel is idempotent.
                case BlockSnapCodes.Success:
                case BlockSnapCodes.NoSnapshot:
                    break;
                default:
                    throw new InvalidOperationException(string.Format("Failed to cancel snapshot for device path of '{0}' with error code {1}", devicePath, status));
            }
        }

        /// <summary>
        /// Retrieve the list of changed blocks for the current snapshot
        /// </summary>
        /// <param name="devicePath">Path to device to retrieve changed blocks for</param>
        /// <param name="sectorSize">Sector size</param>
        /// <param name="totalSectorsInPart">Total sectors to copy</param>
        /// <returns>A bitmap containing which blocks changed</returns>
        public IBitmap GetChangedBlocksForSnapshot(string devicePath, uint sectorSize, ulong totalSectorsInPart)
        {
            IBitmap dirtyBitmap = null;

            var status = WithRetriesOnDeviceBusy(() => _bsCtl.GetChangedBlocksForSnapshot(devicePath, sectorSize, totalSectorsInPart, ref dirtyBitmap));
            if (status != BlockSnapCodes.Success || dirtyBitmap == null)
            {
                throw new InvalidOperationException(
                    $"GetChangedBlocksForSnapshot failed to return a proper list for device '{devicePath}', error code {status}");
            }

            // translate bits to VolumeCBT unit (8 KB)
            dirtyBitmap = dirtyBitmap.TranslateUnits(sectorSize, 8192);
            return dirtyBitmap;
        }

        /// <summary>
        /// Start an instant rollback
        /// </summary>
        /// <param name="sourceDevicePath">Snapshot device</param>
        /// <param name="targetDevicePath">Mount point of device to restore from snapshot</param>
        /// <param name="bitmap">Bitmap of blocks to instantly restore</param>
        public void StartInstantRollback(string sourceDevicePath, string targetDevicePath, IBitmap bitmap)
        {
            if (!File.Exists(sourceDevicePath))
            {
                throw new ArgumentException(string.Format("Specified device path of '{0}' does not exist", sourceDevicePath));
            }

            if (!File.Exists(targetDevicePath))
            {
                throw new ArgumentException(string.Format("Specified device path of '{0}' does not exist", targetDevicePath));
            }

            // API versions below 7 lack instant rollback support in the driver.
            if (_bsCtl.GetBlockSnapApiVersion() < DriverConstants.BsctlApiVersion7)
            {
                throw new NotImplementedException("Instant rollback does not implemented in current api version");
            }
            
            var status = _bsCtl.StartInstantRollback(sourceDevicePath, targetDevicePath, bitmap);

            if (status != BlockSnapCodes.Success)
            {
                throw new InvalidOperationException(
                    $"Failed to start instant rollback of device '{targetDevicePath}' from '{sourceDevicePath}', error code {status}");
            }         
        }

        /// <summary>
        /// Instant rollback status
        /// </summary>
        /// <param name="targetDevicePath">Mount point of device to restore from snapshot</param>
        /// <param name="restoredBytes">Number of restored bytes</param>
        public void GetInstantRollbackStatus(string targetDevicePath, out ulong restoredBytes)
        {
            if (!File.Exists(targetDevicePath))
            {
                throw new ArgumentException(string.Format("Specified device path of '{0}' does not exist", targetDevicePath));
            }

            if (_bsCtl.GetBlockSnapApiVersion() < DriverConstants.BsctlApiVersion7)
            {
                throw new NotImplementedException("Instant rollback does not implemented in current api version");
            }

            var status = _bsCtl.GetInstantRollbackStatus(targetDevicePath, out restoredBytes);

            if (status != BlockSnapCodes.Success)
            {
                throw new InvalidOperationException(
                    $"Failed to get instant rollback status of device '{targetDevicePath}', error code {status}");
            }
        }

        /// <summary>
        /// Get blocksnap driver API version
        /// </summary>
        /// <returns>API version number</returns>
        public int GetBlockSnapApiVersion()
        {
            return _bsCtl.GetBlockSnapApiVersion();
        }

        /// <summary>
        /// Get the list of clusters on disk which have the specified file written to them.
        /// </summary>
        /// <param name="devicePath">Path to device to retrieve changed blocks for</param>
        /// <param name="filePath">Path to the file within the device to check</param>
        /// <returns>A vector containing the list of clusters on disk that the file was written to</returns>
        public IEnumerable<ClusterExtent> GetFileExtents(string devicePath, string filePath)
        {
            return _bsCtl.GetFileMap(devicePath, filePath);
        }

        /// <summary>
        /// Get the version of the block snap driver
        /// </summary>
        /// <returns>the string of the version number for the block snap driver.</returns>
        public string GetBlockSnapVersion()
        {
            return _bsCtl.GetBlockSnapVersion();
        }

        /// <summary>
        /// Get only the version number of the block snap driver
        /// </summary>
        /// <returns>only the string of the version number for the block snap driver.</returns>
        public string GetBlockSnapVersionNumber()
        {
            // The dots are unescaped, so any character may separate the numbers. Returns an empty
            // string when there is no match.
            return Regex.Match(GetBlockSnapVersion(), @"\d+.\d+.\d+").Value;
        }

		/// <summary>
		/// Get the list of block snaped devices currently mounted for the system.
		/// </summary>
		/// <returns>A list of block snap device entries</returns>
		public List<BlockSnapDevice> GetAttachedDevices()
        {
            List<BlockSnapDevice> attachedDevices = null;

            var status = WithRetriesOnDeviceBusy(() => _bsCtl.GetAttachedDevices(ref attachedDevices));
            if (status != BlockSnapCodes.Success || attachedDevices == null)
            {
                throw new InvalidOperationException(
                    $"GetAttachedDevices failed to return a proper list of devices, error code {status}");
            }

            return attachedDevices;
        }

		/// <summary>
		/// Map the change block store from persitant memory into memory again after a reboot
		/// </summary>
		/// <param name="mountDevicePath">Path to the device to on which to reset the Change Block Store</param>
		public void MapChangelogStorage(string mountDevicePath)
		{
			if (_incrementalRebootEnabled)
			{
				const string errorMessage = "Failed to map changelog storage for device path of '{0}' with error code {1}";
				var status = WithRetriesOnDeviceBusy(() => _bsCtl.MapChangelogStorage(mountDevicePath));
				if (status != BlockSnapCodes.Success)
				{
					_logger.Error("Failed to map changelog storage, detaching from device '{0}'", mountDevicePath);
					// Detach failure is swallowed so the original mapping error is the one thrown.
					// The same pattern applies to the other map, unmap, update and check methods.
					try { DetachDevice(mountDevicePath); } catch { }
					
				    throw new InvalidOperationException(string.Format(errorMessage, mountDevicePath, status));
				}
			}
		}

        /// <summary>
		/// Map the metadata data storage for the device 
        /// </summary>
        /// <param name="mountDevicePath">Path to the device to on which to reset the Metadata Store</param>
        public void MapMetadataStorage(string mountDevicePath)
        {
            if (_incrementalRebootEnabled)
            {
                const string errorMessage = "Failed to map metadata data storage for device path of '{0}' with error code {1}";
                var status = WithRetriesOnDeviceBusy(() => _bsCtl.MapMetadataStorage(mountDevicePath));
                if (status != BlockSnapCodes.Success)
                {
                    _logger.Error("Failed to map metadata data storage, detaching from device '{0}'", mountDevicePath);
                    try { DetachDevice(mountDevicePath); } catch { }

                    throw new InvalidOperationException(string.Format(errorMessage, mountDevicePath, status));
                }
            }
        }

        /// <summary>
		/// Update the metadata data storage for the device 
        /// </summary>
        /// <param name="mountDevicePath">Path to the device to on which to reset the Metadata Store</param>
        /// <returns>void</returns>
        public void UpdateMetadataStorage(string mountDevicePath)
        {
            if (_incrementalRebootEnabled)
            {
                const string errorMessage = "Failed to update metadata data storage for device path of '{0}' with error code {1}";
                var status = WithRetriesOnDeviceBusy(() => _bsCtl.UpdateMetadataStorage(mountDevicePath));
                if (status != BlockSnapCodes.Success)
                {
                    _logger.Error("Failed to update metadata data storage, detaching from device '{0}'", mountDevicePath);
                    try { DetachDevice(mountDevicePath); } catch { }

                    throw new InvalidOperationException(string.Format(errorMessage, mountDevicePath, status));
                }
            }
        }

        /// <summary>
        /// Map the data store data storage for the device 
        /// </summary>
        /// <param name="mountDevicePath">Path to the device to on which to reset the Data Store</param>
        /// <returns>void</returns>
		public void MapDataStorage(string mountDevicePath)
        {
            if (_dataStorageEnabled)
            {
                const string errorMessage = "Failed to map data storage for device path of '{0}' with error code {1}";
                var status = WithRetriesOnDeviceBusy(() => _bsCtl.MapDataStorage(mountDevicePath));
                if (status != BlockSnapCodes.Success)
                {
                    _logger.Error("Failed to map data storage, detaching from device '{0}'", mountDevicePath);
                    try { DetachDevice(mountDevicePath); } catch { }

                    throw new InvalidOperationException(string.Format(errorMessage, mountDevicePath, status));
                }
            }
            else
            {
				_logger.Debug($"Data storage not enabled for '{mountDevicePath}'");
            }
        }

        /// <summary>
        /// Unmap the data store data storage for the device 
        /// </summary>
        /// <param name="mountDevicePath">Path to the device to on which to reset the Data Store</param>
        /// <returns>void</returns>
        public void UnmapDataStorage(string mountDevicePath)
        {
            if (_dataStorageEnabled)
            {
                const string errorMessage = "Failed to unmap data storage for device path of '{0}' with error code {1}";
                var status = WithRetriesOnDeviceBusy(() => _bsCtl.UnmapDataStorage(mountDevicePath));
                if (status != BlockSnapCodes.Success)
                {
                    _logger.Error("Failed to unmap data storage, detaching from device '{0}'", mountDevicePath);
                    try { DetachDevice(mountDevicePath); } catch { }

                    throw new InvalidOperationException(string.Format(errorMessage, mountDevicePath, status));
                }
            }
            else
            {
				_logger.Debug($"Data storage not enabled for '{mountDevicePath}'");
            }
        }

		/// <summary>
		/// Checks that the data store of the device exists, is allocated and has the expected size.
		/// This is being done here for driver load, driver attach to device, as well as snapshot taking of the device
		/// </summary>
		/// <param name="mountDevicePath">Path to the device to on which to reset the Data Store</param>
		/// <returns>true if the data store is correctly sized, false if otherwise</returns>
		public bool CheckDataStorage(string mountDevicePath)
	    {
			if (_dataStorageEnabled)
			{
				BlockSnapCodes status = BlockSnapCodes.Success;
				var deviceSize = GetDeviceSize(mountDevicePath);
				// This compares deviceSize/100*percent, a share of the device in bytes, against
				// the byte cap. defaultMaxDataStorageSize (100) is used here as the percent
				// divisor, not as a GB figure. Example: a 2 TB device at 15% gives about 307 GB,
				// which exceeds the default 100 GB cap, so the check uses the fixed cap. A zero
				// size, cap or percent always falls back to the percent check.
				if (deviceSize != 0 && _maxDataStorageSize != 0 && _dataStorageSizePercent != 0 && ((deviceSize / defaultMaxDataStorageSize) * _dataStorageSizePercent) > _maxDataStorageSize)
				{
					status = _bsCtl.CheckDataStorageBySize(mountDevicePath, _maxDataStorageSize);
				}
				else
				{
					status = _bsCtl.CheckDataStorageByPercent(mountDevicePath, _dataStorageSizePercent);
				}

				switch (status)
				{
					case BlockSnapCodes.Success:
						return true;
					// These codes mean the caller should recreate the store; any other failure
					// detaches the device and throws.
					case BlockSnapCodes.NoEntry:
					case BlockSnapCodes.NotAllocated:
					case BlockSnapCodes.DatastoreWrongSize:
						_logger.Warn("Data storage is absent, not allocated or has wrong size on device '{0}'", mountDevicePath);
						return false;
					default:
						_logger.Error("Failed to check data storage, detaching from device '{0}'", mountDevicePath);
						try { DetachDevice(mountDevicePath); } catch { }
						throw new InvalidOperationException($"Failed to check data storage for device path of '{mountDevicePath}' with error code {status}");
				}
			}
			else
			{
				_logger.Debug($"Data storage not enabled for '{mountDevicePath}'");
				// With the data store disabled, the store is reported as valid so callers never
				// try to recreate it.
				return true;
			}
		}
        
		/// <summary>
		/// Check whether the block snap kernel module is loaded
		/// </summary>
		/// <returns>true if the kernel module is loaded</returns>
		public bool IsDriverLoaded()
        {
            return File.ReadAllLines("/proc/modules").Any(m => m.StartsWith(_kernelModName, StringComparison.Ordinal));
        }

		/// <summary>
		/// Check whether the device is attached  to the block snap kernel module is loaded
		/// </summary>
		/// <param name="devicePath">Path to the device to query</param>
		/// <returns>boolean value based on if the device is attached or not</returns>
		public bool IsDeviceAttached(string devicePath)
		{
			// determine if device is already attached due to catastrophic failure of Agent
			BlockSnapDevice deviceEntry = null;
			try
			{
				// Any lookup failure counts as "not attached".
				deviceEntry = GetBlockSnapDevice(devicePath, true);
			}
			catch (Exception e)
			{
				_logger.DebugException(e, "Failed to get block snap device for {0}", devicePath);
			}
			return deviceEntry != null;
		}

		/// <summary>
		/// Attempts to get size of the volume given the devicePath
		/// </summary>
		/// <param name="devicePath">Path to the device to query</param>
		/// <returns>The size in bytes</returns>
		private ulong GetDeviceSize(string devicePath)
		{
			ulong deviceSize = 0;

			// Length of the opened device stream is taken as the device size in bytes.
			using (FileStream devStream = File.OpenRead(devicePath))
			{
				deviceSize = (ulong)devStream.Length;
			}

			return deviceSize;
		}

        /// <summary>
        /// Translate BlockSnapCodes into strings
        /// </summary>
        /// <param name="errorCode">BlockSnapCodes to translate</param>
        /// <returns>string</returns>
        private static string GetBlockSnapErrorDetail(BlockSnapCodes errorCode)
		{
			var errorDetail = string.Empty;

			switch (errorCode)
			{
				case BlockSnapCodes.Success:
					errorDetail = $"Success ({errorCode}).";
					break;
				case BlockSnapCodes.NoPermissons:
					errorDetail = $"No permissons ({errorCode}).";
					break;
				case BlockSnapCodes.NoEntry:
					errorDetail = $"No entry ({errorCode}).";
					break;
				case BlockSnapCodes.NotSuitable:
					errorDetail = $"Not suitable ({errorCode}).";
					break;
				case BlockSnapCodes.MultiplyRequest:
					errorDetail = $"Multiply request ({errorCode}).";
					break;
				case BlockSnapCodes.NoMemory:
					errorDetail = $"No memory ({errorCode}).";
					break;
				case BlockSnapCodes.DeviceBusy:
					errorDetail = $"Device busy ({errorCode}).";
					break;
				case BlockSnapCodes.AlreadyExist:
					errorDetail = $"Already exist ({errorCode}).";
					break;
				case BlockSnapCodes.NoDevice:
					errorDetail = $"No device ({errorCode}).";
					break;
				case BlockSnapCodes.InvalidArgument:
					errorDetail = $"Invalid argument ({errorCode}).";
					break;
				case BlockSnapCodes.OutOfSpace:
					errorDetail = $"Insufficient disk space ({errorCode}).";
					break;
				case BlockSnapCodes.VersionMismatch:
					errorDetail = $"Version mismatch ({errorCode}).";
					break;
				case BlockSnapCodes.SnapshotInProgress:
					errorDetail = $"A snapshot is in progress ({errorCode}).";
					break;
				case BlockSnapCodes.NoSnapshot:
					errorDetail = $"No snapshot device ({errorCode}).";
					break;
				case BlockSnapCodes.Dirty:
					errorDetail = $"Device dirty ({errorCode}).";
					break;
				case BlockSnapCodes.HasMappedDataStore:
					errorDetail = $"Has mapped data store ({errorCode}).";
					break;
				case BlockSnapCodes.NotAllocated:
					errorDetail = $"Not allocated ({errorCode}).";
					break;
				case BlockSnapCodes.ChangeLogNotMaped:
					errorDetail = $"Change log store not mapped ({errorCode}).";
					break;
				default:
					errorDetail = $"Error code {errorCode}.";
					break;
			}

			return errorDetail;
		}

        /// <summary>
        /// Attach a mounted device
        /// </summary>
        /// <param name="devicePath">Path to the device to snap</param>
        private void AttachDeviceInternal(string devicePath)
        {
            const string errorMessage = "Attach device failed for device path of '{0}' with error code {1}";
            var status = WithRetriesOnDeviceBusy(() => _bsCtl.AttachDevice(devicePath));
			switch (status)
			{
				// AlreadyExist is accepted so a re-attach, for example from the recovery console,
				// succeeds.
				case BlockSnapCodes.Success:
				case BlockSnapCodes.AlreadyExist:
					break;
				default:
                    throw new InvalidOperationException(string.Format(errorMessage, devicePath, status));
			}
        }

		/// <summary>
		/// Create a new cached hash store file to overwrite an existing one
		/// </summary>
		/// <param name="mountDevicePath">Path to the device on which to create the Change Block Store</param>
		private void CreateChangelogStorage(string mountDevicePath)
		{
			if (_incrementalRebootEnabled)
			{
				// Called without busy retries, unlike the map and reset calls.
				var status = _bsCtl.CreateChangelogStorage(mountDevicePath);
				if (status != BlockSnapCodes.Success)
				{
				    var errorDetail = GetBlockSnapErrorDetail(status);
				    var errMsg = $"Failed to create change log storage for device '{mountDevicePath}': " + errorDetail;
					throw new InvalidOperationException(errMsg);
				}
			}
		}

        /// <summary>
		/// Create a new data store file for the device
        /// </summary>
        /// <param name="mountDevicePath">Path to the device on which to create the Data Store</param>
		private void CreateDataStorage(string mountDevicePath)
        {
            if (_dataStorageEnabled)
            {
				BlockSnapCodes status = BlockSnapCodes.Success;
				var deviceSize = GetDeviceSize(mountDevicePath);
				// Uses the same size-or-percent rule as CheckDataStorage. Both must agree, or a
				// freshly created store would then fail its own size check.
				if (deviceSize != 0 && _maxDataStorageSize != 0 && _dataStorageSizePercent != 0 && ((deviceSize / defaultMaxDataStorageSize) * _dataStorageSizePercent) > _maxDataStorageSize)
				{
					status = _bsCtl.CreateDataStorageBySize(mountDevicePath, _maxDataStorageSize);
				}
				else
				{
					status = _bsCtl.CreateDataStorageByPercent(mountDevicePath, _dataStorageSizePercent);
				}
                
                if (status != BlockSnapCodes.Success)
                {
                    var errorDetail = GetBlockSnapErrorDetail(status);
					var errMsg = $"Failed to create data storage for device '{mountDevicePath}': " + errorDetail;
					throw new InvalidOperationException(errMsg);
				}
            }
        }

        /// <summary>
        /// Get the block snap device entry from the kernel module
        /// </summary>
        /// <param name="devicePath">Device path to look for</param>
        /// <param name="noThrow">Indicates no exception should be thrown for missing device (in some cases device can missing)</param>
        /// <returns>Block snap device info</returns>
        private BlockSnapDevice GetBlockSnapDevice(string devicePath, bool noThrow = false)
        {
            BlockSnapDevice device = null;

            var status = WithRetriesOnDeviceBusy(() => _bsCtl.GetBlockSnapDevice(devicePath, ref device));
            // With noThrow, the status is ignored and null or a partial result is returned.
            if (!noThrow)
            {
                if (status != BlockSnapCodes.Success || device == null)
                {
                    throw new InvalidOperationException(
                        $"No matching device found for '{devicePath}', error code {status}");
                }
            }

            return device;
        }

        private BlockSnapCodes WithRetriesOnDeviceBusy(Func<BlockSnapCodes> func)
        {
            var status = func();
            // Retries only while the driver reports DeviceBusy, sleeping
            // _deviceBusyRetryInterval*i ms before retry i. With the defaults of 4 retries and 500
            // ms that is 500, 1000, 1500 and 2000 ms, up to 5 s in total. A retry count of 0 or
            // less means a single call. The last status is returned even if the device is still
            // busy.
            for (var i = 1; i <= _deviceBusyRetryCount && status == BlockSnapCodes.DeviceBusy; ++i, status = func())
            {
                Thread.Sleep(_deviceBusyRetryInterval*i);
            }

            return status;
        }

    }
}
