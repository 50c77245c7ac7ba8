using System.Runtime.Serialization;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.Authorization
{
    /// <summary>
    /// Contains predefined privilege phantom IDs.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public enum PrivilegeDefinition
    {
        /// <summary>
        /// Privilege is undefined.
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// Privilege to extend trial.
        /// </summary>
        [EnumMember]
        ExtendTrial = 1,

        /// <summary>
        /// Privilege to view group and all subgroups.
        /// </summary>
        [EnumMember]
        ViewGroupAndSubgroups = 2,

        /// <summary>
        /// Privilege to manage group and subgroups.
        /// </summary>
        [EnumMember]
        ManageGroupAndSubgroups = 3,

        /// <summary>
        /// Privilege to view group settings.
        /// </summary>
        [EnumMember]
        ViewGroupSettings = 4,

        /// <summary>
        /// Privilege to edit group settings.
        /// </summary>
        [EnumMember]
        EditGroupSettings = 5,

        /// <summary>
        /// Privilege to view cores.
        /// </summary>
        [EnumMember]
        ViewCores = 6,

        /// <summary>
        /// Privilege to manage cores (add/change/delete).
        /// </summary>
        [EnumMember]
        ManageCores = 7,

        /// <summary>
        /// Privilege to view agents.
        /// </summary>
        [EnumMember]
        ViewAgents = 8,

        /// <summary>
        /// Privilege to manage agents (add/edit/remove).
        /// </summary>
        [EnumMember]
        ManageAgents = 9,

        /// <summary>
        /// Privilege to view users.
        /// </summary>
        [EnumMember]
        ViewUsers = 10,

        /// <summary>
        /// Privilege to manage users (add/edit/remove).
        /// </summary>
        [EnumMember]
        ManageUsers = 11,

        /// <summary>
        /// Privilege to view license.
        /// </summary>
        [EnumMember]
        ViewLicense = 12,

        /// <summary>
        /// Privilege to manage software license.
        /// </summary>
        [EnumMember]
        ManageSoftwareLicense = 13,

        /// <summary>
        /// Privilege to manage license numbers.
        /// </summary>
        [EnumMember]
        ManageLicenseNumbers = 14,

        /// <summary>
        /// Privilege to view dashboard.
        /// </summary>
        [EnumMember]
        ViewDashboard = 15,

        /// <summary>
        /// Privilege to view reports (obsolete).
        /// </summary>
        [EnumMember]
        ViewReports = 16,

        /// <summary>
        /// Privilege to extend & convert all trials one by one.
        /// </summary>
        [EnumMember]
        ExtendAllTrials = 17,

        /// <summary>
        /// Privilege to view global reports (obsolete).
        /// </summary>
        [EnumMember]
        ViewGlobalReports = 18,

        /// <summary>
        /// Privilege to manage group roles.
        /// </summary>
        [EnumMember]
        ManageRoles = 19,

        /// <summary>
        /// Privilege to generate NPH keys.
        /// </summary>
        [EnumMember]
        GenerateNPHKeys = 20,

        /// <summary>
        /// Privilege to manage installers.
        /// </summary>
        [EnumMember]
        ManageInstallers = 22,

        /// <summary>
        /// Privilege to merge groups.
        /// </summary>
        [EnumMember]
        MergeGroups = 23,

        /// <summary>
        /// Privilege to handle duplicate cores.
        /// </summary>
        [EnumMember]
        HandleDuplicates = 24,

        /// <summary>
        /// Privilege to manage notifications.
        /// </summary>
        [EnumMember]
        ManageNotifications = 25,

        /// <summary>
        /// Privilege to change MSP status.
        /// </summary>
        [EnumMember]
        ChangeMspStatus = 26,

        /// <summary>
        /// Privilege to delete appliance license number.
        /// </summary>
        [EnumMember]
        DeleteApplianceLicenseNumber = 27,

        /// <summary>
        /// Privilege to manage appliance license.
        /// </summary>
        [EnumMember]
        ManageApplianceLicense = 28,

        /// <summary>
        /// Privilege to delete software license numbers.
        /// </summary>
        [EnumMember]
        DeleteSoftwareLicenseNumbers = 29,

        /// <summary>
        /// Privilege to delete additional appliance license number.
        /// </summary>
        [EnumMember]
        DeleteAdditionalApplianceLicenseNumber = 30,

        /// <summary>
        /// Privilege to view jobs.
        /// </summary>
        [EnumMember]
        ViewJobs = 31,

        /// <summary>
        /// Privilege to assign global roles.
        /// </summary>
        [EnumMember]
        AssignGlobalRoles = 32,

        /// <summary>
        /// Privilege to generate core licenses.
        /// </summary>
        [EnumMember]
        CreateCoreLicenses = 33,

        /// <summary>
        /// Privilege to view logs.
        /// </summary>
        [EnumMember]
        ViewLogs = 34,

        /// <summary>
        /// Privilege to edit feature toggles.
        /// </summary>
        [EnumMember]
        EditFeatureToggles = 35,

        /// <summary>
        /// Privilege to edit version pinning.
        /// </summary>
        [EnumMember]
        EditTargetVersions = 36,

        /// <summary>
        /// Privilege to edit MSP asset pools.
        /// </summary>
        [EnumMember]
        EditMspPools = 37,

        /// <summary>
        /// Privilege to manage channels.
        /// </summary>
        [EnumMember]
        ManageChannels = 38,

        /// <summary>
        /// Privilege to manage groups roles.
        /// </summary>
        [EnumMember]
        ManageGroupRoles = 39,

        /// <summary>
        /// Privilege to download license key.
        /// </summary>
        [EnumMember]
        DownloadLicenseKey = 40,

        /// <summary>
        /// Privilege to manage Foglight.
        /// </summary>
        [EnumMember]
        ManageFoglight = 41,
        
        /// <summary>
        /// Privilege to manage Subscriptions.
        /// </summary>
        [EnumMember]
        ManageBillingPlans = 42,
    }
}
