namespace Replay.Core.Contracts.Validation
{
    /// <summary>
    /// Base of the validators that a validator storage hands out.
    /// </summary>
    public abstract class ValidatorBase
    {
    }
}
