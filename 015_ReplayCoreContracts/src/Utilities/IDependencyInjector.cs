/*
 * Contract with one method that initializes a given target object.
 */
namespace Replay.Core.Contracts.Utilities {
    public interface IDependencyInjector
    {
        void InitializeObject(object target);
    }
}
