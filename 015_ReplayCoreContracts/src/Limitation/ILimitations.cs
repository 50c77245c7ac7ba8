namespace Replay.Core.Contracts.Limitation
{
    /// <summary>
    /// A limitation that a product version puts on the core.
    /// </summary>
    public interface ILimitations
    {
        bool IsEnabled();
    }
}
