namespace Replay.Core.Contracts.Licensing
{
    /// <summary>
    /// Whether the privacy policy, about taking part in the quality improvement program, has been
    /// accepted.
    /// </summary>
    public enum PrivacyPolicy
    {
        NotAccepted,
        Accepted
    }
}
