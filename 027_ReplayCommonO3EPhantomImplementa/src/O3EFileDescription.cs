/*
 * Describes a file on a device by path without holding it open, and hands out O3EFile or
 * O3ESnapshotFile instances for it. Existence, size and snapshot ID are queried from the device on
 * each call. Deletion routes names ending in "snapshot" or "snapshot-incomplete" through snapshot
 * deletion and all other names through plain file deletion.
 */
namespace Replay.Common.O3E.Phantom.Implementation
{
	using System;
	using System.Globalization;
	using System.Linq;

	using O3E.Phantom.Contracts;

	public class O3EFileDescription : IO3EFileDescription
	{
		private readonly IO3EDirectory _parentDirectory;
		private readonly Internal.IO3EDeviceInternal _device;

		public O3EFileDescription(
			string fullPath,
			IO3EDirectory parentDirectory,
			Internal.IO3EDeviceInternal device)
		{
			_parentDirectory = parentDirectory;
			_device = device;
			FullPath = fullPath;
			Name = O3EPath.GetNameFromFullPath(FullPath);
		}

		public string Name
		{
			get;
			private set;
		}

		public string FullPath
		{
			get;
			private set;
		}

		public bool Exists
		{
			get { return _device.FileExists(FullPath); }
		}

		public IO3EDirectory ParentDirectory
		{
			get { return _parentDirectory; }
		}

		public Contracts.Storage.IO3EDevice Device
		{
			get { return _device; }
		}

		/// <summary>
		/// The opened O3EFile rebuilds its path from the parent directory's FullPath and Name, not
		/// from the stored FullPath.
		/// </summary>
		public IO3EFile Open()
		{
			return new O3EFile(Name, _parentDirectory, _device, false);
		}

		public IO3EFile OpenWritable()
		{
			return new O3EFile(Name, _parentDirectory, _device, true);
		}

		public IO3ESnapshotFile OpenAsSnapshotFile(O3ESnapshotFileOpenInfo snapshotFileOpenInfo)
		{
			// A Scid of zero selects opening by path alone; any other value opens that snapshot ID
			// at this path.
			var file = snapshotFileOpenInfo.Scid != 0
				? _device.OpenSnapshotFile(snapshotFileOpenInfo.Scid, FullPath, snapshotFileOpenInfo)
				: _device.OpenSnapshotFile(FullPath, snapshotFileOpenInfo);

			return new O3ESnapshotFile(file, Name, _parentDirectory, _device);
		}

		public void Delete()
		{
			if (FullPath.EndsWith("snapshot", StringComparison.OrdinalIgnoreCase) ||
				FullPath.EndsWith("snapshot-incomplete", StringComparison.OrdinalIgnoreCase))
			{
				var fileName = O3EPath.GetNameFromFullPath(FullPath);
				// A snapshot name must split on '#' into exactly three parts; for example
				// "a#<guid>#snapshot" yields three. The middle part must parse as a Guid,
				// otherwise Guid.Parse throws.
				var nameParts = fileName.Split(new[] { "#" }, StringSplitOptions.None);

				if (nameParts.Length != 3)
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} is invalid snapshot file name", fileName));

				Guid volumeId = Guid.Parse(nameParts.Skip(1).First());

				var snapshotFileOpenInfo = new O3ESnapshotFileOpenInfo {
					VolumeId = volumeId,
					Scid = _device.PathToScid(FullPath),
				};

				DeleteAsSnapshotFile(snapshotFileOpenInfo);
			}
			else
				_device.DeleteFile(FullPath);
		}

		public void DeleteAsSnapshotFile(O3ESnapshotFileOpenInfo snapshotFileOpenInfo)
		{
			// The same Scid is passed for both ID arguments, so exactly one snapshot is addressed.
			_device.DeleteSnapshotFiles(snapshotFileOpenInfo.VolumeId, snapshotFileOpenInfo.Scid, snapshotFileOpenInfo.Scid);
		}

		public void SetLinkage(O3ESnapshotFileOpenInfo snapshotFileOpenInfo, ulong parentScid, ulong childScid, ulong baseScid)
		{
			_device.SetSnapshotLinkage(snapshotFileOpenInfo, parentScid, childScid, baseScid);
		}

		public Contracts.Internal.O3ELinkageInfo GetLinkage(Guid volumeId, ulong scid)
		{
			return _device.GetSnapshotLinkage(volumeId, scid);
		}

		public ulong GetSize()
		{
			// Existence is checked first so that a missing file gets a localized error naming the
			// path.
			if (!Exists)
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.GetSizeFailedNoFile, FullPath));

			return _device.GetFileSizeByFullPath(FullPath);
		}

		public ulong GetScid()
		{
			return _device.PathToScid(FullPath);
		}
	}
}
