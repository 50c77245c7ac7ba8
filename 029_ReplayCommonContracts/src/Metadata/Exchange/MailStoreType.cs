/*
 * Mail store kinds with Display names from EnumLocalization; Unknown is 0, so an unset value reads
 * as Unknown.
 */
using System.ComponentModel.DataAnnotations;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    using Resources = Replay.Common.Contracts.Resources.EnumLocalization;

    public enum MailStoreType
    {
        [Display(Name = "MailStoreType_Unknown", ResourceType = typeof (Resources))] Unknown=0,
        [Display(Name = "MailStoreType_Private", ResourceType = typeof(Resources))] Private=1,
        [Display(Name = "MailStoreType_Public", ResourceType = typeof(Resources))] Public=2
    }
}
