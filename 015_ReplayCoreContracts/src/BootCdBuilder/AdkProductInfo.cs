/*
 * Groups two deployment-kit feature records, one for the WinPE add-on and one for the deployment
 * tools; nothing sets them by default, so either can be null.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BootCdBuilder
{
	[DataContract(Name = "adkProductInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class AdkProductInfo
	{
		[DataMember(Name = "winPe")]
		public AdkFeatureInfo WinPe { get; set; }

		[DataMember(Name = "deploymentTools")]
		public AdkFeatureInfo DeploymentTools { get; set; }
	}
}
