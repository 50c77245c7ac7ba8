namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;

    /// <summary>
    /// A collection of <see cref="LicenseConstraint"/> class instances.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Namespace = Namespaces.Current, Name = "constraints", ItemName = "constraint")]
    public class ConstraintCollection : Collection<LicenseConstraint>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstraintCollection"/> class.
        /// </summary>
        public ConstraintCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstraintCollection"/> class.
        /// </summary>
        /// <param name="source">Collection to copy from.</param>
        public ConstraintCollection(IList<LicenseConstraint> source)
            : base(source)
        {
        }
    }
}
