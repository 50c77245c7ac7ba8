/*
 * Declares two serializable enums: ActionEnum, with eight members from Undefined to Moved, and
 * AgentStatusEnum, whose members carry localized display names.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    using GarneNor.LicensePortal.Translations;

    [DataContract]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Backward Compatibility")]
    public enum ActionEnum
    {
        [EnumMember]
        Undefined,

        [EnumMember]
        Added,

        [EnumMember]
        Updated,

        [EnumMember]
        Deleted,

        [EnumMember]
        Activated,

        [EnumMember]
        Deactivated,

        [EnumMember]
        Blocked,

        [EnumMember]
        Moved
    }

    [DataContract]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Backward Compatibility")]
    public enum AgentStatusEnum
    {
        /// <summary>
        /// Display text is looked up in i18n using the Name key.
        /// </summary>
        [EnumMember]
        [Display(Name = "Undefined", ResourceType = typeof(i18n))]
        Undefined, 

        [EnumMember]
        [Display(Name = "Active", ResourceType = typeof(i18n))]
        Active,

        /// <summary>
        /// Inactive is shown with the Paused resource text, so its display name differs from its
        /// member name.
        /// </summary>
        [EnumMember]
        [Display(Name = "Paused", ResourceType = typeof(i18n))]
        Inactive,

        [EnumMember]
        [Display(Name = "Blocked", ResourceType = typeof(i18n))]
        Blocked,

        [EnumMember]
        [Display(Name = "BlockedByGarneNor", ResourceType = typeof(i18n))]
        BlockedByGarneNor
    }    
}
