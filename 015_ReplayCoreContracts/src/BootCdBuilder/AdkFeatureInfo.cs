/*
 * Describes one installed deployment-kit feature for data contract serialization, with its names,
 * identifying number, install folder, version and supported platform path. AdkProductInfo nests
 * two of these records, one for each feature it tracks.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BootCdBuilder
{
	[DataContract(Name = "adkFeatureInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class AdkFeatureInfo
	{
		[DataMember(Name = "name")]
		public string Name { get; set; }

		[DataMember(Name = "friendlyName")]
		public string FriendlyName { get; set; }

		[DataMember(Name = "identifyingNumber")]
		public string IdentifyingNumber { get; set; }

		[DataMember(Name = "installLocation")]
		public string InstallLocation { get; set; }

		[DataMember(Name = "version")]
		public Version Version { get; set; }

		[DataMember(Name = "supportedPlatformPath")]
		public string SupportedPlatformPath { get; set; }
	}
}
