/*
 * Reports incompatible products on this platform by always returning a new, empty collection,
 * whatever known products are passed in.
 */
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Transfer;

namespace Replay.Agent.Implementation.Transfer
{
    public class IncompatibleProductsServiceLinux : IIncompatibleProductsService
    {
        public IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts)
        {
            var currentProducts = new IncompatibleProductCollection();
            currentProducts.Clear();
            return currentProducts;
        }
    }
}
