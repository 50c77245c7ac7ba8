namespace Replay.Core.Contracts.MailboxRestore.Restore
{
    /// <summary>
    /// What a mailbox restore does with a message that already stands in the destination.
    /// </summary>
    public enum MessageRestoreMode
    {
        Skip,
        Overwrite,
        KeepBoth
    }
}
