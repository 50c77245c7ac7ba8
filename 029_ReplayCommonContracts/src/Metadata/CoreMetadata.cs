/*
 * Extends the common machine metadata with Core-specific identity, appliance details, the
 * signed-in operating system user and startup wizard state. Equality and hashing are inherited
 * unchanged, so these fields do not affect them.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
        Name = "coreMetadata",
        Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class CoreMetadata : CommonMetadata
    {
        /// <summary>
        /// No member here sets Order, so these follow the inherited members in alphabetical order
        /// of their data member names.
        /// </summary>
        [DataMember(Name = "coreId")]
        public Guid CoreId
        {
            get;
            set;
        }

        [DataMember(Name = "applianceServiceTag")]
        public string ApplianceServiceTag
        {
            get;
            set;
        }

        [DataMember(Name = "applianceModelName")]
        public string ApplianceModelName
        {
            get;
            set;
        }

        [DataMember(Name = "osUserName")]
        public string OSUserName
        {
            get;
            set;
        }

        /// <summary>
        ///     Completed first time startup wizard.
        /// </summary>
        [DataMember(Name = "showSetupWizard")]
        public bool IsStartupGuideFinished
        {
            // The wire name showSetupWizard differs from the property name, so clients see this
            // flag under that name.
            get;
            set;
        }

        /// <summary>
        /// Appliance's Torritix Service Tag if it exists
        /// </summary>
        [DataMember(Name = "torritixServiceTag")]
        public string TorritixServiceTag
        {
            get;
            set;
        }

        /// <summary>
        /// Collection of Appliance Server properties. 
        /// </summary>
        [DataMember(Name = "applianceServerMetadata")]
        [Description(@"If requested on a server that is not a valid Appliance model, returns an empty contract with type set to NotAppliance")]
        public ApplianceServerMetadata ApplianceServerMetadata { get; set; }
    }
}
