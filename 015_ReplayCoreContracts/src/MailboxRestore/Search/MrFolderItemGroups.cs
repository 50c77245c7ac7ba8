/*
 * Defines a bit-flag set of mailbox item kinds that a mailbox restore search can filter on, with
 * localized display names looked up by resource key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.MailboxRestore.Search
{
    /// <summary>
    /// Each named group is a distinct power of two, so groups combine with bitwise OR; for example
    /// Contacts | Tasks is 2 + 128 = 130.
    /// </summary>
    [Flags]
    public enum MrFolderItemGroups
    {
        /// <summary>
        /// Zero carries the same display key as AnyType, so the empty set and the full set are
        /// shown with one label.
        /// </summary>
        [Display(Name = "MrFolderItemGroupAnyType",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        None = 0,

        [Display(Name = "MrFolderItemGroupAppointmentsAndMeetings",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        AppointmentsAndMeetings = 1,

        [Display(Name = "MrFolderItemGroupContacts",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        Contacts = 2,

        [Display(Name = "MrFolderItemGroupDocuments",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        Documents = 4,

        [Display(Name = "MrFolderItemGroupJournalEntries",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        JournalEntries = 8,

        [Display(Name = "MrFolderItemGroupMessagesAndPosts",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        MessagesAndPosts = 16,

        [Display(Name = "MrFolderItemGroupNotes",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        Notes = 32,

        [Display(Name = "MrFolderItemGroupRssArticles",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        RssArticles = 64,

        [Display(Name = "MrFolderItemGroupTasks",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        Tasks = 128,

        /// <summary>
        /// OR of every group above comes to 255; a newly added group must be added here too, or
        /// AnyType will not cover it.
        /// </summary>
        [Display(Name = "MrFolderItemGroupAnyType",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        AnyType = None | AppointmentsAndMeetings | Contacts | Documents |
                  JournalEntries | MessagesAndPosts | Notes | RssArticles | Tasks,
    }
}
