namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// A collection of <see cref="LicenseNumberInfo"/> class instances.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Namespace = Namespaces.Current, Name = "licenseNumberInfos", ItemName = "licenseNumberInfos")]
    public class LicenseNumbersCollection : Collection<LicenseNumberInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseNumbersCollection"/> class.
        /// </summary>
        public LicenseNumbersCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseNumbersCollection"/> class.
        /// </summary>
        /// <param name="source">Collection to copy from.</param>
        public LicenseNumbersCollection(IList<LicenseNumberInfo> source)
            : base(source)
        {
        }
    }
}
