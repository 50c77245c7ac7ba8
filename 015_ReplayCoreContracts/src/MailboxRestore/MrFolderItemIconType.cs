namespace Replay.Core.Contracts.MailboxRestore
{
    /// <summary>
    /// The icon that a mailbox item is shown with, by the kind of the item.
    /// </summary>
    public enum MrFolderItemIconType
    {
        Message,
        Appointment,
        Contact,
        Task,
        Note,
        JournalEntry
    }
}
