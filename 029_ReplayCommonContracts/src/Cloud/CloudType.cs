/*
 * Cloud providers a machine or account can be tied to, each with a Display name looked up by key
 * in the EnumLocalization resources.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Cloud
{
    using EnumResources = Replay.Common.Contracts.Resources.EnumLocalization;

    public enum CloudType
    {
        /// <summary>
        /// Every member has an explicit number, and None is 0, so an uninitialized CloudType reads
        /// as None.
        /// </summary>
        [Display(Name = "CloudType_None", ResourceType = typeof(EnumResources))]
        None = 0,

        [Display(Name = "CloudType_WindowsAzure", ResourceType = typeof(EnumResources))]
        WindowsAzure = 1,

        [Display(Name = "CloudType_Amazon", ResourceType = typeof(EnumResources))]
        Amazon = 2,

        [Display(Name = "CloudType_OpenStack", ResourceType = typeof(EnumResources))]
        OpenStack = 3,

        [Display(Name = "CloudType_Rackspace", ResourceType = typeof(EnumResources))]
        Rackspace = 4,

        [Display(Name = "CloudType_Google", ResourceType = typeof(EnumResources))]
        Google = 5,

        /// <summary>
        /// WindowsAzureRM is its own member, so a check for WindowsAzure does not match it.
        /// </summary>
        [Display(Name = "CloudType_WindowsAzureRM", ResourceType = typeof(EnumResources))]
        WindowsAzureRM = 6,
    }
}
