using System;
using System.Collections.Generic;
using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;

namespace Replay.Core.Contracts.Licensing
{
    /// <summary>
    /// <para>
    /// Event arguments for Licence Constraints Changed event.
    /// </para>
    /// </summary>
    public class LicenseConstraintsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The constraint sequence is stored as given, not copied, so a lazy sequence is enumerated
        /// again on each read.
        /// </summary>
        public LicenseConstraintsChangedEventArgs(ProductType productType, IEnumerable<LicenseConstraint> constraints)
        {
            this.ProductType = productType;
            this.Constraints = constraints;
        }

        /// <summary>
        /// <para>
        /// Defines product type of changed license constraints.
        /// </para>
        /// </summary>
        public ProductType ProductType { get; private set; }

        /// <summary>
        /// <para>
        /// New license constraints.
        /// </para>
        /// </summary>
        public IEnumerable<LicenseConstraint> Constraints { get; private set; }
    }
}
