using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using Replay.Common.Contracts.Storage;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Implementation.Storage.DiskArea;
using Replay.Common.Implementation.Storage.LinuxApiWrapper;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Common.Implementation.Storage
{
	/// <summary>
	/// Linux specific wrapper for a physical disk's layout and metadata.
	/// </summary>
	public class DiskMetadataLinux : DiskMetadataBase<VolumeMetadataLinux>
	{
		///<summary>
		/// 1 MiB = 2048 * 512.
		///</summary>
		/// <remarks>For Linux, we do not know what is the actual MSDOS MBR size, 
		/// so will take a conservative estimate 1 MiB, which should accommodate
		/// most of disk configurations.
		/// </remarks>
		private const ulong LinuxMbrMetadataSize = 2048 * 512;

		private readonly ILvmPartitionMetadataHelper _lvmHelper;
		private readonly IRaidPartitionMetadataHelper _raidHelper;
		private readonly LinuxHardware _linuxHardware;

		#region Constructors

		/// <summary>
		/// Constructor which uses a Linux-specific API wrapper.
		/// </summary>
		/// <param name="linuxApiDisk">wrapper Linux disk information.</param>
		/// <param name="storageMetadata">storageMetadata.</param>
		/// <param name="lvmHelper">LVM helper.</param>
		/// <param name="raidHelper">RAID helper.</param>
		/// <param name="linuxHardware">Discovered hardware.</param>
		public DiskMetadataLinux(
			ILinuxApiDisk linuxApiDisk,
			IStorageMetadata storageMetadata,
			ILvmPartitionMetadataHelper lvmHelper,
			IRaidPartitionMetadataHelper raidHelper,
			LinuxHardware linuxHardware)
			: base(linuxApiDisk, storageMetadata)
		{
			_lvmHelper = lvmHelper;
			_raidHelper = raidHelper;
			_linuxHardware = linuxHardware;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the list of partitions on this disk.
		/// </summary>
		public override IEnumerable<IDiskArea> DiskAreas
		{
			get
			{
				// The lookup below throws unless exactly one disk in the hardware list has this
				// disk's Name.
				List<IDiskArea> diskAreas = new List<IDiskArea>();

				// Get partitions
				LinuxDisk disk = _linuxHardware.Disks.Single(d => d.DiskName == Name);
				foreach (LinuxPartition partitionDevice in disk.Partitions)
				{
					// Null entries and partition number 0 are never returned as disk areas.
					if (partitionDevice != null && partitionDevice.PartitionNumber != 0) // skip partition number 0  
					{
						diskAreas.Add(new LinuxPartitionDiskArea(partitionDevice));
					}
				}

				return diskAreas;
			}
		}

		/// <summary>
		/// Returns the list of extended partitions on this disk.
		/// key - start logical block address of an extended partition.
		/// value - Extended Boot Record (EBR) size, length of the sectors read from
		/// an extended partition start.
		/// </summary>
		public override Dictionary<ulong, ulong> ExtendedPartitionMetadata
		{
			get
			{
				var extendedPartitionMetadata = new Dictionary<ulong, ulong>();

				//// For each extended partition
				var extendedMbrPartitions = from p in DiskInfo.DiskLayoutInfo.Partitions.OfType<PartitionInfoMbr>()
											where p.PartitionType == PartitionType.PartitionExtended ||
												  p.PartitionType == PartitionType.PartitionXInt13Extended
											select p;
				foreach (var extendedPartitionInfo in extendedMbrPartitions)
				{
					// key is the start logical block address of an extended partition
					ulong key = extendedPartitionInfo.StartingOffset / DiskInfo.BytesPerSector;

					// Dictionary.Add throws on a duplicate key, so the first length stored for a
					// start sector is kept. A later logical-partition entry at the same sector
					// does not shrink the 2049-sector range.
					if (!extendedPartitionMetadata.ContainsKey(key))
					{
						// One MiB plus one sector for the extended partition header, in sectors.
						// With 512-byte sectors this is (1048576 + 512) / 512 = 2049; with
						// 4096-byte sectors it is 257.
						extendedPartitionMetadata.Add(key, (ExpectedExtendedBootRecordSize + DiskInfo.BytesPerSector) / DiskInfo.BytesPerSector); // one mibibyte + one extended partition header, which is one sector
					}

					// Check for any logical partitions inside the extended partition.
					foreach (var logicalDiskPartitionInfo in _linuxHardware.Partitions)
					{
						// A logical partition qualifies only if it is on this drive, starts after
						// the extended partition's start, ends inside the extended partition, and
						// starts beyond the first MiB of the disk.
						if (logicalDiskPartitionInfo.Disk.DriveNumber == DiskInfo.Number &&
							logicalDiskPartitionInfo.StartByte > extendedPartitionInfo.StartingOffset &&
							logicalDiskPartitionInfo.StartByte + logicalDiskPartitionInfo.NumberOfBytes <=
							extendedPartitionInfo.StartingOffset + extendedPartitionInfo.PartitionLength &&
							ExpectedExtendedBootRecordSize < logicalDiskPartitionInfo.StartByte)
						{
							// key is the start logical block address of the mibibyte preceding a logical partition
							ulong extKey = (logicalDiskPartitionInfo.StartByte - ExpectedExtendedBootRecordSize) / DiskInfo.BytesPerSector;

							// Two logical partitions whose preceding MiB starts at the same sector
							// produce one entry only.
							if (!extendedPartitionMetadata.ContainsKey(extKey))
							{
								// 1048576 / 512 = 2048 sectors; with 4096-byte sectors it is 256.
								extendedPartitionMetadata.Add(extKey, ExpectedExtendedBootRecordSize / DiskInfo.BytesPerSector); // one mibibyte
							}
						}
					}
				}

				return extendedPartitionMetadata;
			}
		}

		#endregion

		#region Protected Methods
		/// <summary>
		/// Add all available volumes found in the present disk as instances of
		/// VolumeMetadataLinux to the present DiskMetadata object's Volumes list.
		///
		/// Building the list is postponed until the first request for Volumes to speed
		/// up disk enumeration.
		/// </summary>
		protected override void BuildVolumesList()
		{
			// Parse partitions found in the present disk
			base.BuildVolumesList();

			// Parse volumes/partitions
			if (PartitionStyle == PartitionStyle.MBR ||
				PartitionStyle == PartitionStyle.LVM ||
				PartitionStyle == PartitionStyle.RAID ||
				PartitionStyle == PartitionStyle.BIOSRAID)
			{
				LinuxDisk disk = _linuxHardware.GetDiskByNumber((int)Number);
				if (disk != null)
				{
					foreach (var part in disk.Partitions)
					{
						var volume = StorageMetadata.Volumes.FirstOrDefault(
							v => String.CompareOrdinal(v.Name.GuidName, part.GuidName) == 0);

						// base.BuildVolumesList may already have added the volume, so the Contains
						// check keeps each volume in the list once. Volumes are matched to
						// partitions by exact ordinal GuidName.
						if (volume != null && !Volumes.Contains(volume))
						{
							Volumes.Add(volume);
						}
					}
				}
			}
		}

		/// <summary>
		/// Put 1's on the bitmap for all sectors of the present disk containing Linux MBR.
		/// </summary>
		/// <param name="bitmap"></param>
		protected override void AddMetadataSectorsForMbr(IBitmap bitmap)
		{
			/* Base overload sets one sector on a start of the disk containing MBR. */
			base.AddMetadataSectorsForMbr(bitmap);

			// Disks smaller than 1 MiB get only the sector marked by the base method.
			if (Capacity >= LinuxMbrMetadataSize)
			{
				/* Mark the first 1 MiB of the disk, starting at the first sector, as containing MBR. */
				ulong lbaStartOfMbrMetadata = 0;
				// 1048576 / 512 = 2048 sectors, or 256 with 4096-byte sectors.
				ulong mbrMetadataSectors = LinuxMbrMetadataSize / BytesPerSector;

				// A range that would run past the end of the bitmap is skipped whole, not clipped.
				if (lbaStartOfMbrMetadata + mbrMetadataSectors <= bitmap.Count)
				{
					bitmap.SetRange(lbaStartOfMbrMetadata, mbrMetadataSectors, true);
				}
			}

			/* Add LVM.  Linux can use an MBR or GPT with LVM 
			 * Set sectors used by LVM and containing LVM metadata
			 */
			AddMetadataSectorsForLvm(bitmap);

			/* Add MD.  Linux uses MDADM for software-based RAID
			 * Set sectors used by MDADM and containing MDADM metadata
			 */
			AddMetadataSectorsForRaid(bitmap);
		}

		/// <summary>
		/// Put 1's on the bitmap for all sectors of the present disk containing Linux GPT.
		/// </summary>
		/// <param name="bitmap"></param>
		protected override void AddMetadataSectorsForGpt(IBitmap bitmap)
		{
			/* Base overload sets sectors containing GPT headers and partition tables. */
			base.AddMetadataSectorsForGpt(bitmap);

			/* Add LVM.  Linux can use an MBR or GPT with LVM 
			 * Set sectors used by LVM and containing LVM metadata
			 */
			AddMetadataSectorsForLvm(bitmap);

			/* Add MD.  Linux uses MDADM for software-based RAID
			 * Set sectors used by MDADM and containing MDADM metadata
			 */
			AddMetadataSectorsForRaid(bitmap);
		}

		/// <summary>
		/// Put 1's on the bitmap for all sectors of the present disk containing Linux UNKNOWN partition.
		/// </summary>
		/// <param name="bitmap"></param>
		protected override void AddMetadataSectorsForUnknown(IBitmap bitmap)
		{
		}

		/// <summary>
		/// Finds LVM metadata ranges for a disk through another device that shares its LVM UUID. It
		/// returns an empty list when devicePath is not in LvmDevices or no related disk reports
		/// metadata.
		/// </summary>
		protected IList<Tuple<ulong, ulong>> GetLvmMetadataAreaLocationForDevice(string devicePath)
		{
			var lvmMetadata = new List<Tuple<ulong, ulong>>();

			var deviceUuid = "";
			var lvmDevices = _linuxHardware.LvmDevices;
			if (lvmDevices.TryGetValue(devicePath, out deviceUuid))
			{
				var lvmDeviceIds = LinuxUtilities.GetLvmDeviceIds();
				_logger.Trace(
					"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Got deviceUuid = '{3}'",
					Number,
					Name,
					PartitionStyle.ToString(),
					deviceUuid);
				// Every LVM device carrying the same UUID is tried in turn. The loop stops at the
				// first one whose disk reports at least one metadata range.
				foreach (var lvmDevice in lvmDevices)
				{
					if (String.CompareOrdinal(deviceUuid, lvmDevice.Value) == 0 &&
						LinuxDisk.IsDeviceLvm(lvmDevice.Key))
					{
						var lvmDevicePath = lvmDevice.Key;
						_logger.Trace(
							"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Got lvmDevicePath = '{3}'",
							Number,
							Name,
							PartitionStyle.ToString(),
							lvmDevicePath);
						// Names under /dev/mapper/eql are resolved through the device id table to
						// the disk with the matching device id. A Major of 0 is treated as having
						// no usable id, and the path is then left unchanged.
						if (lvmDevicePath.StartsWith("/dev/mapper/eql", StringComparison.Ordinal))
						{
							var deviceShortName = lvmDevicePath.Substring("/dev/mapper/".Length);
							// When no id matches, FirstOrDefault returns a default pair whose Key
							// is null, which the check below catches.
							var deviceId = lvmDeviceIds.FirstOrDefault(id => String.CompareOrdinal(deviceShortName, id.Key) == 0);
							_logger.Trace(
								"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Got eql deviceId = '{3}'",
								Number,
								Name,
								PartitionStyle.ToString(),
								deviceId.ToString());
							if (!String.IsNullOrEmpty(deviceId.Key))
							{
								if (deviceId.Value.Major != 0)
								{
									// SingleOrDefault throws if more than one disk has this device
									// id.
									var disk = _linuxHardware.Disks.SingleOrDefault(d => d.DeviceId == deviceId.Value);
									if (disk != null)
									{
										lvmDevicePath = disk.DevicePath;
										_logger.Trace(
											"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Updated eql lvmDevicePath = '{3}'",
											Number,
											Name,
											PartitionStyle.ToString(),
											lvmDevicePath);
									}
									else
									{
										_logger.Warn(
											"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Failed to update eql lvmDevicePath, deviceId.Value = '{3}'",
											Number,
											Name,
											PartitionStyle.ToString(),
											deviceId.Value);
									}
								}
							}
						}
						else if (lvmDevicePath.StartsWith("/dev/mapper/", StringComparison.Ordinal))
						{
							foreach (var device in lvmDevices)
							{
								if (String.CompareOrdinal(deviceUuid, device.Value) == 0 &&
									device.Key.StartsWith("/dev/dm", StringComparison.Ordinal))
								{
									lvmDevicePath = device.Key;
									_logger.Trace(
										"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Updated lvmDevicePath = '{3}'",
										Number,
										Name,
										PartitionStyle.ToString(),
										lvmDevicePath);
									break;
								}
							}
						}

						// The match is by exact ordinal path. When no disk matches, the list from
						// the previous iteration, which is always empty at this point, is kept.
						var lvmDisk = _linuxHardware.Disks.FirstOrDefault(d => String.CompareOrdinal(d.DevicePath, lvmDevicePath) == 0);
						if (lvmDisk != null)
						{
							_logger.Trace(
								"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Got new disk.DevicePath = '{3}', disk.DriveNumber = '{4}'",
								Number,
								Name,
								PartitionStyle.ToString(),
								lvmDisk.DevicePath,
								lvmDisk.DriveNumber);
							// DriveNumber is cast to uint to match the helper's disk number
							// parameter.
							lvmMetadata = _lvmHelper.GetLvmMetadataAreaLocationForDisk((uint)lvmDisk.DriveNumber).ToList();
							_logger.Trace(
								"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Got new lvmMetadata.Count = '{3}'",
								Number,
								Name,
								PartitionStyle.ToString(),
								lvmMetadata.Count);
						}

						// A non-empty result ends the search; an empty one moves on to the next
						// device with the same UUID.
						if (lvmMetadata.Count > 0)
						{
							break;
						}
					}
				}
			}

			return lvmMetadata;
		}

		/// <summary>
		/// Add the sectors on the disk containing LVM metadata.
		/// </summary>
		/// <param name="bitmap">Location to Add the sectors of the disk
		/// mapping areas and location containing LVM metadata.
		/// </param>
		protected override void AddMetadataSectorsForLvm(IBitmap bitmap)
		{
			// This disk's own LVM metadata is used first. The search through related devices runs
			// only when that list is empty and the partition style is Raid.
			var lvmMetadata = _lvmHelper.GetLvmMetadataAreaLocationForDisk(Number);
			_logger.Trace(
				"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Got lvmMetadata.Count = '{3}'",
				Number,
				Name,
				PartitionStyle.ToString(),
				lvmMetadata.Count);

			if (lvmMetadata.Count == 0 &&
				PartitionStyle == PartitionStyle.RAID)
			{
				var disk = _linuxHardware.GetDiskByNumber((int)Number);
				if (disk != null)
				{
					_logger.Trace(
						"AddMetadataSectorsForLvm: disk '{0}', name '{1}', partition style {2}: Got disk.DevicePath = '{3}'",
						Number,
						Name,
						PartitionStyle.ToString(),
						disk.DevicePath);
					lvmMetadata = GetLvmMetadataAreaLocationForDevice(disk.DevicePath);
				}
			}

			foreach (var metadataLocation in lvmMetadata)
			{
				// Each range must end within the bitmap, or it is skipped entirely.
				if (metadataLocation.Item1 + metadataLocation.Item2 <= bitmap.Count)
				{
					bitmap.SetRange(metadataLocation.Item1, metadataLocation.Item2, true);
				}
			}
		}

		/// <summary>
		/// Same resolution as the LVM variant, but the UUID is taken from RaidDevices for
		/// devicePath. It is then compared with the LvmDevices entries, and the ranges come from
		/// the RAID helper.
		/// </summary>
		protected IList<Tuple<ulong, ulong>> GetRaidMetadataAreaLocationForDevice(string devicePath)
		{
			var raidMetadata = new List<Tuple<ulong, ulong>>();

			var deviceUuid = "";
			var lvmDevices = _linuxHardware.LvmDevices;
			// A device absent from RaidDevices yields an empty list.
			if (_linuxHardware.RaidDevices.TryGetValue(devicePath, out deviceUuid))
			{
				var lvmDeviceIds = LinuxUtilities.GetLvmDeviceIds();
				_logger.Trace(
					"GetRaidMetadataAreaLocationForDevice: disk '{0}', name '{1}', partition style {2}: Got deviceUuid = '{3}'",
					Number,
					Name,
					PartitionStyle.ToString(),
					deviceUuid);
				foreach (var lvmDevice in lvmDevices)
				{
					if (String.CompareOrdinal(deviceUuid, lvmDevice.Value) == 0 &&
						LinuxDisk.IsDeviceLvm(lvmDevice.Key))
					{
						var lvmDevicePath = lvmDevice.Key;
						_logger.Trace(
							"GetRaidMetadataAreaLocationForDevice: disk '{0}', name '{1}', partition style {2}: Got lvmDevicePath = '{3}'",
							Number,
							Name,
							PartitionStyle.ToString(),
							lvmDevicePath);
						if (lvmDevicePath.StartsWith("/dev/mapper/eql", StringComparison.Ordinal))
						{
							var deviceShortName = lvmDevicePath.Substring("/dev/mapper/".Length);
							var deviceId = lvmDeviceIds.FirstOrDefault(id => String.CompareOrdinal(deviceShortName, id.Key) == 0);
							_logger.Trace(
								"GetRaidMetadataAreaLocationForDevice: disk '{0}', name '{1}', partition style {2}: Got eql deviceId = '{3}'",
								Number,
								Name,
								PartitionStyle.ToString(),
								deviceId.ToString());
							if (!String.IsNullOrEmpty(deviceId.Key))
							{
								if (deviceId.Value.Major != 0)
								{
									var disk = _linuxHardware.Disks.SingleOrDefault(d => d.DeviceId == deviceId.Value);
									if (disk != null)
									{
										lvmDevicePath = disk.DevicePath;
										_logger.Trace(
											"GetRaidMetadataAreaLocationForDevice: disk '{0}', name '{1}', partition style {2}: Updated eql lvmDevicePath = '{3}'",
											Number,
											Name,
											PartitionStyle.ToString(),
											lvmDevicePath);
									}
									else
									{
										_logger.Warn(
											"GetRaidMetadataAreaLocationForDevice: disk '{0}', name '{1}', partition style {2}: Failed to update eql lvmDevicePath, deviceId.Value = '{3}'",
											Number,
											Name,
											PartitionStyle.ToString(),
											deviceId.Value);
									}
								}
							}
						}
						else if (lvmDevicePath.StartsWith("/dev/mapper/", StringComparison.Ordinal))
						{
							foreach (var device in lvmDevices)
							{
								if (String.CompareOrdinal(deviceUuid, device.Value) == 0 &&
									device.Key.StartsWith("/dev/dm", StringComparison.Ordinal))
								{
									lvmDevicePath = device.Key;
									_logger.Trace(
										"GetRaidMetadataAreaLocationForDevice: disk '{0}', name '{1}', partition style {2}: Updated lvmDevicePath = '{3}'",
										Number,
										Name,
										PartitionStyle.ToString(),
										lvmDevicePath);
									break;
								}
							}
						}

						var raidDisk = _linuxHardware.Disks.FirstOrDefault(d => String.CompareOrdinal(d.DevicePath, lvmDevicePath) == 0);
						if (raidDisk != null)
						{
							_logger.Trace(
								"GetRaidMetadataAreaLocationForDevice: disk '{0}', name '{1}', partition style {2}: Got new disk.DevicePath = '{3}', disk.DriveNumber = '{4}'",
								Number,
								Name,
								PartitionStyle.ToString(),
								raidDisk.DevicePath,
								raidDisk.DriveNumber);
							raidMetadata = _raidHelper.GetRaidMetadataAreaLocationForDisk((uint)raidDisk.DriveNumber).ToList();
							_logger.Trace(
								"GetRaidMetadataAreaLocationForDevice: disk '{0}', name '{1}', partition style {2}: Got new raidMetadata.Count = '{3}'",
								Number,
								Name,
								PartitionStyle.ToString(),
								raidMetadata.Count);
						}

						// The first related disk that reports RAID metadata ends the search.
						if (raidMetadata.Count > 0)
						{
							break;
						}
					}
				}
			}

			return raidMetadata;
		}

		/// <summary>
		///  Add the sectors on the disk containing Raid metadata.
		/// </summary>
		/// <param name="bitmap">Location to Add the sectors of the disk
		/// mapping areas and location containing Raid metadata.
		/// </param>
		protected override void AddMetadataSectorsForRaid(IBitmap bitmap)
		{
			// This disk's own RAID metadata is used first. The related-device search runs only
			// when that list is empty and the style is LvmRaid.
			var raidMetadata = _raidHelper.GetRaidMetadataAreaLocationForDisk(Number);
			_logger.Trace(
				"AddMetadataSectorsForRaid: disk '{0}', name '{1}', partition style {2}: Got raidMetadata.Count = '{3}'",
				Number,
				Name,
				PartitionStyle.ToString(),
				raidMetadata.Count);

			if (raidMetadata.Count == 0 &&
				PartitionStyle == PartitionStyle.LVM)
			{
				var disk = _linuxHardware.GetDiskByNumber((int)Number);
				if (disk != null)
				{
					_logger.Trace(
						"AddMetadataSectorsForRaid: disk '{0}', name '{1}', partition style {2}: Got disk.DevicePath = '{3}'",
						Number,
						Name,
						PartitionStyle.ToString(),
						disk.DevicePath);
					raidMetadata = GetRaidMetadataAreaLocationForDevice(disk.DevicePath);
				}
			}

			foreach (var metadataLocation in raidMetadata)
			{
				// Ranges that end beyond the bitmap are skipped whole.
				if (metadataLocation.Item1 + metadataLocation.Item2 <= bitmap.Count)
				{
					bitmap.SetRange(metadataLocation.Item1, metadataLocation.Item2, true);
				}
			}
		}
		#endregion Protected Methods

		#region Private Members
		/// <summary>Internal logger.</summary>
		private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
		#endregion
	}
}
