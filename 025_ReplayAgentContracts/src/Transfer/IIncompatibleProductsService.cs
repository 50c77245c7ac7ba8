/*
 * Takes a known incompatible-product list and returns a collection of the same type.
 */
using Replay.Common.Contracts.Transfer;

namespace Replay.Agent.Contracts.Transfer
{
    public interface IIncompatibleProductsService
    {
        IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);
    }
}
