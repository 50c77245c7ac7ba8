/*
 * Lists the four places a mailbox restore can write to, each tagged with a resource key so its
 * display name comes from CoreContractsEnumLocalization. The members take the implicit values 0 to
 * 3, so ToOriginalMailbox is the default value.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
    public enum RestoreDestination
    {
        [Display(Name = "RestoreDestinationToOriginalMailbox",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        ToOriginalMailbox,
        [Display(Name = "RestoreDestinationToOnlineMailbox",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        ToOnlineMailbox,
        [Display(Name = "RestoreDestinationToPstFile",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        ToPstFile,
        [Display(Name = "RestoreDestinationToPstPerMailbox",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        ToPstPerMailbox,
    }
}
