/*
 * Background job request for deploying a virtual machine in the cloud. The sealed class adds only
 * the deployment configuration and the request origin to the job request base.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Cloud.Deployment
{
	[DataContract(Name = "deployCloudVirtualMachineJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Description("Data required when deploying a new virtual machine in the cloud")]
	[Serializable]
	public sealed class DeployCloudVirtualMachineJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "configuration")]
		[Description("Cloud virtual machine settings")]
		public CloudVirtualMachineDeploymentConfiguration Configuration { get; set; }

		/// <summary>
		/// Serialized as requestOrigin, although the property is named Origin.
		/// </summary>
		[DataMember(Name = "requestOrigin")]
		[Description("Type of export that initiate a deploy")]
		public RequestOrigin Origin { get; set; }
	}
}
