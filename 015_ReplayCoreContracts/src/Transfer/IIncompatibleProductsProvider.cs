namespace Replay.Core.Contracts.Transfer
{
    using Common.Contracts.Transfer;

    /// <summary>
    /// Provide incompatible products.
    /// </summary>
    public interface IIncompatibleProductsProvider
    {
        /// <summary>
        /// Get collection of known incompatible products.
        /// </summary>
        /// <returns>Collection of known incompatible products.</returns>
        IncompatibleProductCollection GetKnownIncompatibleProducts();
    }
}
