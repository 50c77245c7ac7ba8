using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.VirtualDiskDriver
{
	/// <summary>
	/// Contains configuration for virtual disk driver.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "It is required that return value is array by 2010 guidelines.")]
	[DataContract(Name = "virtualDiskDriverConfigurationConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VirtualDiskDriverConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VirtualDiskDriverConfiguration"/> class.
		/// </summary>
		public VirtualDiskDriverConfiguration()
		{
			// The default is one minute, used when no value comes from configuration.
			MountTimeout = new TimeSpan(0, 1, 0);
		}

		/// <summary>
		/// Gets or sets the timeout used in case of file changes and/or driver monitoring.
		/// </summary>
		[DataMember(Name = "mountTimeout")]
		public TimeSpan MountTimeout { get; set; }
	}
}
