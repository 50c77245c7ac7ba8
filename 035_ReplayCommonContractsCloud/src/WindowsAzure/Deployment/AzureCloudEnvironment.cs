/*
 * Azure clouds a deployment can target; each Display attribute names a key looked up in
 * EnumLocalization for the label, and here every key equals its member name.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
	public enum AzureCloudEnvironment
	{
		[Display(Name = "AzureGlobalCloud", ResourceType = typeof(EnumLocalization))]
		AzureGlobalCloud,

		[Display(Name = "AzureChinaCloud", ResourceType = typeof(EnumLocalization))]
		AzureChinaCloud,

		[Display(Name = "AzureGermanCloud", ResourceType = typeof(EnumLocalization))]
		AzureGermanCloud,

		[Display(Name = "AzureUsGovernment", ResourceType = typeof(EnumLocalization))]
		AzureUsGovernment
	}
}
