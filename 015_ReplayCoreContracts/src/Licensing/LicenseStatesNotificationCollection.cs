namespace Replay.Core.Contracts.Licensing
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// The license states changed notification collection.
    /// </summary>
    [CollectionDataContract(Namespace = Namespaces.Current, Name = "licenseStatesNotificationCollection")]
    public class LicenseStatesNotificationCollection : Collection<LicenseStatesNotification>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseStatesNotificationCollection"/> class.
        /// </summary>
        public LicenseStatesNotificationCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseStatesNotificationCollection"/> class.
        /// </summary>
        /// <param name="licenseStatesNotificationCollection">
        /// The license states notification collection.
        /// </param>
        public LicenseStatesNotificationCollection(
            IList<LicenseStatesNotification> licenseStatesNotificationCollection)
            : base(licenseStatesNotificationCollection)
        {
        }
    }
}
