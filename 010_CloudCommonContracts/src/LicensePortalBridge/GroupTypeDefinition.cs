using System.Runtime.Serialization;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
    /// <summary>
    /// Group type definition.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public enum GroupTypeDefinition
    {
        /// <summary>
        /// Unknown group type.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// GarneNor group.
        /// </summary>
        [EnumMember]
        GarneNor = 1,

        /// <summary>
        /// Mixed group.
        /// </summary>
        [EnumMember]
        Mixed = 3,

        /// <summary>
        /// Essentials group.
        /// </summary>
        [EnumMember]
        Essentials = 5,

        /// <summary>
        /// Software capacity group.
        /// </summary>
        [EnumMember]
        SoftwareCapacity = 6,

        /// <summary>
        /// Appliance group.
        /// </summary>
        [EnumMember]
        Appliance = 8,

        /// <summary>
        /// Software MSP group.
        /// </summary>
        [EnumMember]
        SoftwareMSP = 9,

        /// <summary>
        /// Foglight group.
        /// </summary>
        [EnumMember]
        Foglight = 10,

        /// <summary>
        /// VM only group.
        /// </summary>
        [EnumMember]
        VMOnly = 11,

        /// <summary>
        /// Front end MSP capacity group.
        /// </summary>
        [EnumMember]
        FrontEndMSPCapacity = 12,

        /// <summary>
        /// VM only MSP group.
        /// </summary>
        [EnumMember]
        VMOnlyMSP = 13
    }
}
