namespace Replay.Core.Contracts.MailboxRestore
{
    /// <summary>
    /// The kind of a mailbox folder.
    /// </summary>
    public enum MrFolderType
    {
        Generic,
        Inbox,
        Outbox,
        SentItems,
        DeletedItems,
        Drafts,
        Calendar,
        Contacts,
        Tasks,
        Notes,
        Journal
    }
}
