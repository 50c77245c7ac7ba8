namespace Replay.Core.Contracts.MailboxRestore.Restore
{
    /// <summary>
    /// What a mailbox restore does when an object fails to restore.
    /// </summary>
    public enum ErrorHandlingMode
    {
        Stop,
        SkipAndContinue
    }
}
