using System;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    /// <summary>
    /// Constant values related to the transfer service.
    /// </summary>
    public static class TransferServiceConstants
    {
        /// <summary>
        /// This is the ID of the currently supported Transfer Service Repository.
        /// </summary>
        public static readonly Guid CloudRepositoryId = new Guid("{b4c54c0e-72d1-4d34-88e3-699a6d9d0076}");
    }
}
