namespace Replay.Core.Contracts.Validation
{
    /// <summary>
    /// This interface works as a base contract to Validator storage.
    /// </summary>
    public interface IValidatorStorage<in TParameterType> where TParameterType : class
    {
        /// <summary>
        /// The in modifier makes this contravariant, so a storage of a base parameter type serves
        /// derived ones.
        /// </summary>
        ValidatorBase GetValidator(TParameterType parameter);
    }
}
