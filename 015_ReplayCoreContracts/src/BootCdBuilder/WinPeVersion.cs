/*
 * Maps a WinPE install version to a known WinPE type and release number, and falls back to an
 * Unknown entry for versions not in its table. It also formats the result for display. Lookups go
 * through GetWinPeVersion, and the constructors build both table entries and fallback results.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

using Cloud.Common.Contracts.Common.Helpers;

namespace Replay.Core.Contracts.BootCdBuilder
{
	[DataContract(Name = "winPeVersion", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class WinPeVersion
	{
		#region Windows 10

		/// <summary>
		/// Each entry pairs one exact install version with Win10X64 and a release number; a lookup
		/// matches only when all four version parts are equal.
		/// </summary>
		private static readonly WinPeVersion[] ReleasedWinPe10Versions =
			{
				new WinPeVersion(new Version(10, 0, 10240, 16384), WindowsPeType.Win10X64, 1507),
				new WinPeVersion(new Version(10, 0, 10586, 0), WindowsPeType.Win10X64, 1511),
				new WinPeVersion(new Version(10, 0, 14393, 0), WindowsPeType.Win10X64, 1607),
				new WinPeVersion(new Version(10, 0, 15063, 0), WindowsPeType.Win10X64, 1703),
				new WinPeVersion(new Version(10, 0, 16299, 15), WindowsPeType.Win10X64, 1709),
				new WinPeVersion(new Version(10, 0, 17134, 1), WindowsPeType.Win10X64, 1803),
				new WinPeVersion(new Version(10, 0, 17763, 1), WindowsPeType.Win10X64, 1809),
				new WinPeVersion(new Version(10, 1, 18362, 1), WindowsPeType.Win10X64, 1903)
			};

		#endregion Windows 10

		public WinPeVersion()
		{
		}

		public WinPeVersion(Version installVersion, WindowsPeType winType, uint? windowsVersion)
		{
			InstallVersion = installVersion;
			WindowsPeType = winType;
			WindowsVersion = windowsVersion;
		}
		[DataMember(Name = "installVersion")]
		public Version InstallVersion { get; set; }

		[DataMember(Name = "windowsPeType")]
		public WindowsPeType WindowsPeType { get; set; }

		[DataMember(Name = "windowsVersion")]
		public uint? WindowsVersion { get; set; }

		public static WinPeVersion GetWinPeVersion(Version installVersion)
		{
			// Version equality compares every component, so 10.0.14393 with three parts does not
			// match 10.0.14393.0. A match returns the shared table instance itself, so changing it
			// changes later lookups.
			WinPeVersion winPeVersion = ReleasedWinPe10Versions.FirstOrDefault(x => x.InstallVersion == installVersion);
			// An unmatched or null version gets a new Unknown entry with no release number.
			if (winPeVersion == null)
				winPeVersion = new WinPeVersion(installVersion, WindowsPeType.Unknown, null);

			return winPeVersion;
		}

		public override string ToString()
		{
			// A null WindowsVersion formats as empty, so an unknown entry reads as the display
			// name, two spaces, then the install version in parentheses.
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} ({2})", WindowsPeType.GetDisplayName(), WindowsVersion, InstallVersion);
		}
	}
}
