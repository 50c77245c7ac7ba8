namespace GarneNor.LicensePortal.Translations {
    public partial class i18n {

        public static string RegenerageGuids {
            get {
                return ResourceManager.GetString("RegenerageGuids", resourceCulture);
            }
        }

        public static string Regenerate {
            get {
                return ResourceManager.GetString("Regenerate", resourceCulture);
            }
        }

        public static string RegenerateGuidForSelectedAgents {
            get {
                return ResourceManager.GetString("RegenerateGuidForSelectedAgents", resourceCulture);
            }
        }

        public static string RegenerateGuidForSelectedCores {
            get {
                return ResourceManager.GetString("RegenerateGuidForSelectedCores", resourceCulture);
            }
        }

        public static string RegenerateGuids {
            get {
                return ResourceManager.GetString("RegenerateGuids", resourceCulture);
            }
        }

        public static string RegenerateIdentitie {
            get {
                return ResourceManager.GetString("RegenerateIdentitie", resourceCulture);
            }
        }

        public static string RegisterForTrial {
            get {
                return ResourceManager.GetString("RegisterForTrial", resourceCulture);
            }
        }

        public static string RegistrationHelpPopover {
            get {
                return ResourceManager.GetString("RegistrationHelpPopover", resourceCulture);
            }
        }

        public static string ReleaseNotes {
            get {
                return ResourceManager.GetString("ReleaseNotes", resourceCulture);
            }
        }

        public static string RemoveApplianceLicenseNumbers_Description {
            get {
                return ResourceManager.GetString("RemoveApplianceLicenseNumbers_Description", resourceCulture);
            }
        }

        public static string RemoveApplianceLicenseNumbers_Error {
            get {
                return ResourceManager.GetString("RemoveApplianceLicenseNumbers_Error", resourceCulture);
            }
        }

        public static string RemoveApplianceLicenseNumbers_Name {
            get {
                return ResourceManager.GetString("RemoveApplianceLicenseNumbers_Name", resourceCulture);
            }
        }

        public static string RenewNow {
            get {
                return ResourceManager.GetString("RenewNow", resourceCulture);
            }
        }

        public static string ReplicatedFrom {
            get {
                return ResourceManager.GetString("ReplicatedFrom", resourceCulture);
            }
        }

        public static string ReplicatedMachines {
            get {
                return ResourceManager.GetString("ReplicatedMachines", resourceCulture);
            }
        }

        public static string ReplicatedMachinesJs {
            get {
                return ResourceManager.GetString("ReplicatedMachinesJs", resourceCulture);
            }
        }

        public static string ReplicatedTo {
            get {
                return ResourceManager.GetString("ReplicatedTo", resourceCulture);
            }
        }

        public static string ReplicationMasterCores {
            get {
                return ResourceManager.GetString("ReplicationMasterCores", resourceCulture);
            }
        }

        public static string ReplicationSlaveCores {
            get {
                return ResourceManager.GetString("ReplicationSlaveCores", resourceCulture);
            }
        }

        public static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }

        public static string ReportCategoryDefinition_Core {
            get {
                return ResourceManager.GetString("ReportCategoryDefinition_Core", resourceCulture);
            }
        }

        public static string ReportCategoryDefinition_Group {
            get {
                return ResourceManager.GetString("ReportCategoryDefinition_Group", resourceCulture);
            }
        }

        public static string ReportCategoryDefinition_License {
            get {
                return ResourceManager.GetString("ReportCategoryDefinition_License", resourceCulture);
            }
        }

        public static string ReportCategoryDefinition_Machine {
            get {
                return ResourceManager.GetString("ReportCategoryDefinition_Machine", resourceCulture);
            }
        }

        public static string ReportCategoryDefinition_Portal {
            get {
                return ResourceManager.GetString("ReportCategoryDefinition_Portal", resourceCulture);
            }
        }

        public static string ReportCategoryDefinition_Summary {
            get {
                return ResourceManager.GetString("ReportCategoryDefinition_Summary", resourceCulture);
            }
        }

        public static string ReportCategoryDefinition_SuperAdmin {
            get {
                return ResourceManager.GetString("ReportCategoryDefinition_SuperAdmin", resourceCulture);
            }
        }

        public static string ReportCategoryDefinition_User {
            get {
                return ResourceManager.GetString("ReportCategoryDefinition_User", resourceCulture);
            }
        }

        public static string ReportIsRequired {
            get {
                return ResourceManager.GetString("ReportIsRequired", resourceCulture);
            }
        }

        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }

        public static string ReportType {
            get {
                return ResourceManager.GetString("ReportType", resourceCulture);
            }
        }

        public static string ReportType_ActivatedLicenses {
            get {
                return ResourceManager.GetString("ReportType_ActivatedLicenses", resourceCulture);
            }
        }

        public static string ReportType_ActiveLicenses {
            get {
                return ResourceManager.GetString("ReportType_ActiveLicenses", resourceCulture);
            }
        }

        public static string ReportType_AddedCores {
            get {
                return ResourceManager.GetString("ReportType_AddedCores", resourceCulture);
            }
        }

        public static string ReportType_AddedGroups {
            get {
                return ResourceManager.GetString("ReportType_AddedGroups", resourceCulture);
            }
        }

        public static string ReportType_AddedMachines {
            get {
                return ResourceManager.GetString("ReportType_AddedMachines", resourceCulture);
            }
        }

        public static string ReportType_AddedUsers {
            get {
                return ResourceManager.GetString("ReportType_AddedUsers", resourceCulture);
            }
        }

        public static string ReportType_BlockedLicenses {
            get {
                return ResourceManager.GetString("ReportType_BlockedLicenses", resourceCulture);
            }
        }

        public static string ReportType_DashBoard {
            get {
                return ResourceManager.GetString("ReportType_DashBoard", resourceCulture);
            }
        }

        public static string ReportType_DeletedCores {
            get {
                return ResourceManager.GetString("ReportType_DeletedCores", resourceCulture);
            }
        }

        public static string ReportType_DeletedGroups {
            get {
                return ResourceManager.GetString("ReportType_DeletedGroups", resourceCulture);
            }
        }

        public static string ReportType_DeletedMachines {
            get {
                return ResourceManager.GetString("ReportType_DeletedMachines", resourceCulture);
            }
        }

        public static string ReportType_DeletedUsers {
            get {
                return ResourceManager.GetString("ReportType_DeletedUsers", resourceCulture);
            }
        }

        public static string ReportType_ExpiredLicenses {
            get {
                return ResourceManager.GetString("ReportType_ExpiredLicenses", resourceCulture);
            }
        }

        public static string ReportType_ListOfCores {
            get {
                return ResourceManager.GetString("ReportType_ListOfCores", resourceCulture);
            }
        }

        public static string ReportType_ListOfGroups {
            get {
                return ResourceManager.GetString("ReportType_ListOfGroups", resourceCulture);
            }
        }

        public static string ReportType_ListOfMachines {
            get {
                return ResourceManager.GetString("ReportType_ListOfMachines", resourceCulture);
            }
        }

        public static string ReportType_ListOfUsers {
            get {
                return ResourceManager.GetString("ReportType_ListOfUsers", resourceCulture);
            }
        }

        public static string ReportType_MergedGroups {
            get {
                return ResourceManager.GetString("ReportType_MergedGroups", resourceCulture);
            }
        }

        public static string ReportType_PausedMachines {
            get {
                return ResourceManager.GetString("ReportType_PausedMachines", resourceCulture);
            }
        }

        public static string ReportType_RootGroupStatistics {
            get {
                return ResourceManager.GetString("ReportType_RootGroupStatistics", resourceCulture);
            }
        }

        public static string ReportType_TrialLicenses {
            get {
                return ResourceManager.GetString("ReportType_TrialLicenses", resourceCulture);
            }
        }

        public static string RepositoriesCount {
            get {
                return ResourceManager.GetString("RepositoriesCount", resourceCulture);
            }
        }

        public static string RepositoryOnNetworkShare {
            get {
                return ResourceManager.GetString("RepositoryOnNetworkShare", resourceCulture);
            }
        }

        public static string Required {
            get {
                return ResourceManager.GetString("Required", resourceCulture);
            }
        }

        public static string RequiredField {
            get {
                return ResourceManager.GetString("RequiredField", resourceCulture);
            }
        }

        public static string ResendConfirmation {
            get {
                return ResourceManager.GetString("ResendConfirmation", resourceCulture);
            }
        }

        public static string ResendKey {
            get {
                return ResourceManager.GetString("ResendKey", resourceCulture);
            }
        }

        public static string Reserve {
            get {
                return ResourceManager.GetString("Reserve", resourceCulture);
            }
        }

        public static string ReserveCount {
            get {
                return ResourceManager.GetString("ReserveCount", resourceCulture);
            }
        }

        public static string ReservedForGroup {
            get {
                return ResourceManager.GetString("ReservedForGroup", resourceCulture);
            }
        }

        public static string ReservedForSubgroups {
            get {
                return ResourceManager.GetString("ReservedForSubgroups", resourceCulture);
            }
        }

        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }

        public static string ResetEmail {
            get {
                return ResourceManager.GetString("ResetEmail", resourceCulture);
            }
        }

        public static string ResetKey {
            get {
                return ResourceManager.GetString("ResetKey", resourceCulture);
            }
        }

        public static string ResetLicenseKeySuccess {
            get {
                return ResourceManager.GetString("ResetLicenseKeySuccess", resourceCulture);
            }
        }

        public static string ResetPassword {
            get {
                return ResourceManager.GetString("ResetPassword", resourceCulture);
            }
        }

        public static string ResetPassword_ConfirmationMessage {
            get {
                return ResourceManager.GetString("ResetPassword_ConfirmationMessage", resourceCulture);
            }
        }

        public static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }

        public static string RestoreGroupConfirm {
            get {
                return ResourceManager.GetString("RestoreGroupConfirm", resourceCulture);
            }
        }

        public static string ResumeMachineProtection {
            get {
                return ResourceManager.GetString("ResumeMachineProtection", resourceCulture);
            }
        }

        public static string ResumeMachineProtectionConfirm {
            get {
                return ResourceManager.GetString("ResumeMachineProtectionConfirm", resourceCulture);
            }
        }

        public static string ResumeMachinesProtection {
            get {
                return ResourceManager.GetString("ResumeMachinesProtection", resourceCulture);
            }
        }

        public static string ResumeMultipleMachinesProtectionConfirm {
            get {
                return ResourceManager.GetString("ResumeMultipleMachinesProtectionConfirm", resourceCulture);
            }
        }

        public static string ResumeProtection {
            get {
                return ResourceManager.GetString("ResumeProtection", resourceCulture);
            }
        }

        public static string ReunionIsland {
            get {
                return ResourceManager.GetString("ReunionIsland", resourceCulture);
            }
        }

        public static string RevokeAllPrivileges_ConfirmationMessage {
            get {
                return ResourceManager.GetString("RevokeAllPrivileges_ConfirmationMessage", resourceCulture);
            }
        }

        public static string RevokeGlobalPrivileges_ConfirmationMessage {
            get {
                return ResourceManager.GetString("RevokeGlobalPrivileges_ConfirmationMessage", resourceCulture);
            }
        }

        public static string RI {
            get {
                return ResourceManager.GetString("RI", resourceCulture);
            }
        }

        public static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }

        public static string RoleName {
            get {
                return ResourceManager.GetString("RoleName", resourceCulture);
            }
        }

        public static string RoleNameCanNotBeEmpty {
            get {
                return ResourceManager.GetString("RoleNameCanNotBeEmpty", resourceCulture);
            }
        }

        public static string RoleScope {
            get {
                return ResourceManager.GetString("RoleScope", resourceCulture);
            }
        }

        public static string RoleShouldBeWithPortalScope {
            get {
                return ResourceManager.GetString("RoleShouldBeWithPortalScope", resourceCulture);
            }
        }

        public static string RoleShouldContainAtLeastOnePrivilege {
            get {
                return ResourceManager.GetString("RoleShouldContainAtLeastOnePrivilege", resourceCulture);
            }
        }

        public static string RoleWithActiveUsers {
            get {
                return ResourceManager.GetString("RoleWithActiveUsers", resourceCulture);
            }
        }

        public static string RoleWithAssignmentCanNotBeDeleted {
            get {
                return ResourceManager.GetString("RoleWithAssignmentCanNotBeDeleted", resourceCulture);
            }
        }

        public static string RollupRetentionPolicy {
            get {
                return ResourceManager.GetString("RollupRetentionPolicy", resourceCulture);
            }
        }

        public static string Romania {
            get {
                return ResourceManager.GetString("Romania", resourceCulture);
            }
        }

        public static string RootGroup {
            get {
                return ResourceManager.GetString("RootGroup", resourceCulture);
            }
        }

        public static string RootGroupProductCores {
            get {
                return ResourceManager.GetString("RootGroupProductCores", resourceCulture);
            }
        }

        public static string Russia {
            get {
                return ResourceManager.GetString("Russia", resourceCulture);
            }
        }

        public static string Rwanda {
            get {
                return ResourceManager.GetString("Rwanda", resourceCulture);
            }
        }

        public static string Sales {
            get {
                return ResourceManager.GetString("Sales", resourceCulture);
            }
        }

        public static string SameAsCompany {
            get {
                return ResourceManager.GetString("SameAsCompany", resourceCulture);
            }
        }

        public static string Samoa {
            get {
                return ResourceManager.GetString("Samoa", resourceCulture);
            }
        }

        public static string SanMarino {
            get {
                return ResourceManager.GetString("SanMarino", resourceCulture);
            }
        }

        public static string SaoTome {
            get {
                return ResourceManager.GetString("SaoTome", resourceCulture);
            }
        }

        public static string SaudiArabia {
            get {
                return ResourceManager.GetString("SaudiArabia", resourceCulture);
            }
        }

        public static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }

        public static string SC {
            get {
                return ResourceManager.GetString("SC", resourceCulture);
            }
        }

        public static string Scheduled {
            get {
                return ResourceManager.GetString("Scheduled", resourceCulture);
            }
        }

        public static string ScheduledOnly {
            get {
                return ResourceManager.GetString("ScheduledOnly", resourceCulture);
            }
        }

        public static string ScheduledOrManual {
            get {
                return ResourceManager.GetString("ScheduledOrManual", resourceCulture);
            }
        }

        public static string Scope {
            get {
                return ResourceManager.GetString("Scope", resourceCulture);
            }
        }

        public static string SD {
            get {
                return ResourceManager.GetString("SD", resourceCulture);
            }
        }

        public static string SearchResultsFor {
            get {
                return ResourceManager.GetString("SearchResultsFor", resourceCulture);
            }
        }

        public static string SelectCore {
            get {
                return ResourceManager.GetString("SelectCore", resourceCulture);
            }
        }

        public static string SelectGroupToDownload {
            get {
                return ResourceManager.GetString("SelectGroupToDownload", resourceCulture);
            }
        }

        public static string SelectGroupToViewLicense {
            get {
                return ResourceManager.GetString("SelectGroupToViewLicense", resourceCulture);
            }
        }

        public static string SelectLicense {
            get {
                return ResourceManager.GetString("SelectLicense", resourceCulture);
            }
        }

        public static string SelectLicenseFromListBelow {
            get {
                return ResourceManager.GetString("SelectLicenseFromListBelow", resourceCulture);
            }
        }

        public static string Senegal {
            get {
                return ResourceManager.GetString("Senegal", resourceCulture);
            }
        }

        public static string SeparateEmailsHelp {
            get {
                return ResourceManager.GetString("SeparateEmailsHelp", resourceCulture);
            }
        }

        public static string Serbia {
            get {
                return ResourceManager.GetString("Serbia", resourceCulture);
            }
        }

        public static string ServerDescription {
            get {
                return ResourceManager.GetString("ServerDescription", resourceCulture);
            }
        }

        public static string ServicePollingSettings {
            get {
                return ResourceManager.GetString("ServicePollingSettings", resourceCulture);
            }
        }

        public static string ServiceTag {
            get {
                return ResourceManager.GetString("ServiceTag", resourceCulture);
            }
        }

        public static string ServiceTagInUseExtendedMessage {
            get {
                return ResourceManager.GetString("ServiceTagInUseExtendedMessage", resourceCulture);
            }
        }

        public static string ServiceTagIsAlreadyInUseExtendedMessage {
            get {
                return ResourceManager.GetString("ServiceTagIsAlreadyInUseExtendedMessage", resourceCulture);
            }
        }

        public static string ServiceTagNotFound {
            get {
                return ResourceManager.GetString("ServiceTagNotFound", resourceCulture);
            }
        }

        public static string SetGrandfathered {
            get {
                return ResourceManager.GetString("SetGrandfathered", resourceCulture);
            }
        }

        public static string SetGrandfatheredConfirmMessage {
            get {
                return ResourceManager.GetString("SetGrandfatheredConfirmMessage", resourceCulture);
            }
        }

        public static string SetGrandfatheredConfirmTitle {
            get {
                return ResourceManager.GetString("SetGrandfatheredConfirmTitle", resourceCulture);
            }
        }

        public static string SetGrandfatheredMultipleConfirmMessage {
            get {
                return ResourceManager.GetString("SetGrandfatheredMultipleConfirmMessage", resourceCulture);
            }
        }

        public static string SetGrandfatheredMultipleConfirmTitle {
            get {
                return ResourceManager.GetString("SetGrandfatheredMultipleConfirmTitle", resourceCulture);
            }
        }

        public static string SetMspStatus {
            get {
                return ResourceManager.GetString("SetMspStatus", resourceCulture);
            }
        }

        public static string SetMspStatusConfirm {
            get {
                return ResourceManager.GetString("SetMspStatusConfirm", resourceCulture);
            }
        }

        public static string SetupExpirationDate {
            get {
                return ResourceManager.GetString("SetupExpirationDate", resourceCulture);
            }
        }

        public static string SetVersion {
            get {
                return ResourceManager.GetString("SetVersion", resourceCulture);
            }
        }

        public static string SetYourPassword {
            get {
                return ResourceManager.GetString("SetYourPassword", resourceCulture);
            }
        }

        public static string Seychelles {
            get {
                return ResourceManager.GetString("Seychelles", resourceCulture);
            }
        }

        public static string SGeorgiaSandwichIsls {
            get {
                return ResourceManager.GetString("SGeorgiaSandwichIsls", resourceCulture);
            }
        }

        public static string ShouldBeCreatedFirst {
            get {
                return ResourceManager.GetString("ShouldBeCreatedFirst", resourceCulture);
            }
        }

        public static string ShowDetailedInfo {
            get {
                return ResourceManager.GetString("ShowDetailedInfo", resourceCulture);
            }
        }

        public static string ShowNotificationsOnCores {
            get {
                return ResourceManager.GetString("ShowNotificationsOnCores", resourceCulture);
            }
        }

        public static string ShowOncePerUser {
            get {
                return ResourceManager.GetString("ShowOncePerUser", resourceCulture);
            }
        }

        public static string ShowTag {
            get {
                return ResourceManager.GetString("ShowTag", resourceCulture);
            }
        }

        public static string SierraLeone {
            get {
                return ResourceManager.GetString("SierraLeone", resourceCulture);
            }
        }

        public static string SimultaneousRollups {
            get {
                return ResourceManager.GetString("SimultaneousRollups", resourceCulture);
            }
        }

        public static string Singapore {
            get {
                return ResourceManager.GetString("Singapore", resourceCulture);
            }
        }

        public static string SiteDoesNotSupportYourBrowser {
            get {
                return ResourceManager.GetString("SiteDoesNotSupportYourBrowser", resourceCulture);
            }
        }

        public static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }

        public static string SliderHint {
            get {
                return ResourceManager.GetString("SliderHint", resourceCulture);
            }
        }

        public static string SlovakRepublic {
            get {
                return ResourceManager.GetString("SlovakRepublic", resourceCulture);
            }
        }

        public static string Slovenia {
            get {
                return ResourceManager.GetString("Slovenia", resourceCulture);
            }
        }

        public static string SnapshotInterval {
            get {
                return ResourceManager.GetString("SnapshotInterval", resourceCulture);
            }
        }

        public static string SnapshotRequestInQueue {
            get {
                return ResourceManager.GetString("SnapshotRequestInQueue", resourceCulture);
            }
        }

        public static string Software {
            get {
                return ResourceManager.GetString("Software", resourceCulture);
            }
        }

        public static string SoftwareCapacity {
            get {
                return ResourceManager.GetString("SoftwareCapacity", resourceCulture);
            }
        }

        public static string SoftwareCapacityGroupDescription {
            get {
                return ResourceManager.GetString("SoftwareCapacityGroupDescription", resourceCulture);
            }
        }

        public static string SoftwareGroupDescription {
            get {
                return ResourceManager.GetString("SoftwareGroupDescription", resourceCulture);
            }
        }

        public static string SoftwareLicensePortal {
            get {
                return ResourceManager.GetString("SoftwareLicensePortal", resourceCulture);
            }
        }

        public static string SoftwareMSP {
            get {
                return ResourceManager.GetString("SoftwareMSP", resourceCulture);
            }
        }

        public static string SoftwareMSPGroupDescription {
            get {
                return ResourceManager.GetString("SoftwareMSPGroupDescription", resourceCulture);
            }
        }

        public static string SolomonIslands {
            get {
                return ResourceManager.GetString("SolomonIslands", resourceCulture);
            }
        }

        public static string Somalia {
            get {
                return ResourceManager.GetString("Somalia", resourceCulture);
            }
        }

        public static string SomeManifestDataIsIncorrect {
            get {
                return ResourceManager.GetString("SomeManifestDataIsIncorrect", resourceCulture);
            }
        }

        public static string Sorry {
            get {
                return ResourceManager.GetString("Sorry", resourceCulture);
            }
        }

        public static string SorryThereAreNoCoresToAssignLicense {
            get {
                return ResourceManager.GetString("SorryThereAreNoCoresToAssignLicense", resourceCulture);
            }
        }

        public static string SorryThereAreNoLicensesToAssignCore {
            get {
                return ResourceManager.GetString("SorryThereAreNoLicensesToAssignCore", resourceCulture);
            }
        }

        public static string SouthAfrica {
            get {
                return ResourceManager.GetString("SouthAfrica", resourceCulture);
            }
        }

        public static string SouthKorea {
            get {
                return ResourceManager.GetString("SouthKorea", resourceCulture);
            }
        }

        public static string Spain {
            get {
                return ResourceManager.GetString("Spain", resourceCulture);
            }
        }

        public static string SpecifyGroupType {
            get {
                return ResourceManager.GetString("SpecifyGroupType", resourceCulture);
            }
        }

        public static string SpecifyLicenseType {
            get {
                return ResourceManager.GetString("SpecifyLicenseType", resourceCulture);
            }
        }

        public static string SpecifyName {
            get {
                return ResourceManager.GetString("SpecifyName", resourceCulture);
            }
        }

        public static string SQLLogTruncation {
            get {
                return ResourceManager.GetString("SQLLogTruncation", resourceCulture);
            }
        }

        public static string SriLanka {
            get {
                return ResourceManager.GetString("SriLanka", resourceCulture);
            }
        }

        public static string StackTrace {
            get {
                return ResourceManager.GetString("StackTrace", resourceCulture);
            }
        }

        public static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }

        public static string StartFreeTrial {
            get {
                return ResourceManager.GetString("StartFreeTrial", resourceCulture);
            }
        }

        public static string StartingFreeTrial {
            get {
                return ResourceManager.GetString("StartingFreeTrial", resourceCulture);
            }
        }

        public static string StartTypingForSuggestions {
            get {
                return ResourceManager.GetString("StartTypingForSuggestions", resourceCulture);
            }
        }

        public static string StartupGuideDownloadKeyContent {
            get {
                return ResourceManager.GetString("StartupGuideDownloadKeyContent", resourceCulture);
            }
        }

        public static string StartupGuideDownloadKeyTitle {
            get {
                return ResourceManager.GetString("StartupGuideDownloadKeyTitle", resourceCulture);
            }
        }

        public static string StartupGuideGroupSwitchingContent {
            get {
                return ResourceManager.GetString("StartupGuideGroupSwitchingContent", resourceCulture);
            }
        }

        public static string StartupGuideGroupSwitchingTitle {
            get {
                return ResourceManager.GetString("StartupGuideGroupSwitchingTitle", resourceCulture);
            }
        }

        public static string StartupGuideLicenseNumbersContent {
            get {
                return ResourceManager.GetString("StartupGuideLicenseNumbersContent", resourceCulture);
            }
        }

        public static string StartupGuideLicenseNumbersTitle {
            get {
                return ResourceManager.GetString("StartupGuideLicenseNumbersTitle", resourceCulture);
            }
        }

        public static string StartupGuideOf {
            get {
                return ResourceManager.GetString("StartupGuideOf", resourceCulture);
            }
        }

        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }

        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        public static string StHelena {
            get {
                return ResourceManager.GetString("StHelena", resourceCulture);
            }
        }

        public static string StKittsNevis {
            get {
                return ResourceManager.GetString("StKittsNevis", resourceCulture);
            }
        }

        public static string StLucia {
            get {
                return ResourceManager.GetString("StLucia", resourceCulture);
            }
        }

        public static string StMartin {
            get {
                return ResourceManager.GetString("StMartin", resourceCulture);
            }
        }

        public static string StPierreMiquelon {
            get {
                return ResourceManager.GetString("StPierreMiquelon", resourceCulture);
            }
        }

        public static string Street {
            get {
                return ResourceManager.GetString("Street", resourceCulture);
            }
        }

        public static string StVincentGrenadines {
            get {
                return ResourceManager.GetString("StVincentGrenadines", resourceCulture);
            }
        }

        public static string Subdomain {
            get {
                return ResourceManager.GetString("Subdomain", resourceCulture);
            }
        }

        public static string SubdomainAccessDeniedError {
            get {
                return ResourceManager.GetString("SubdomainAccessDeniedError", resourceCulture);
            }
        }

        public static string SubdomainHelp {
            get {
                return ResourceManager.GetString("SubdomainHelp", resourceCulture);
            }
        }

        public static string SubdomainNameNotEqualToRootGroupError {
            get {
                return ResourceManager.GetString("SubdomainNameNotEqualToRootGroupError", resourceCulture);
            }
        }

        public static string SubdomainNotFound {
            get {
                return ResourceManager.GetString("SubdomainNotFound", resourceCulture);
            }
        }

        public static string SubgroupWithThisNameAlreadyExists {
            get {
                return ResourceManager.GetString("SubgroupWithThisNameAlreadyExists", resourceCulture);
            }
        }

        public static string Subscription_hint {
            get {
                return ResourceManager.GetString("Subscription_hint", resourceCulture);
            }
        }

        public static string SubscriptionCCs {
            get {
                return ResourceManager.GetString("SubscriptionCCs", resourceCulture);
            }
        }

        public static string SubscriptionGroupExpired {
            get {
                return ResourceManager.GetString("SubscriptionGroupExpired", resourceCulture);
            }
        }

        public static string SubscriptionGroupExpiring {
            get {
                return ResourceManager.GetString("SubscriptionGroupExpiring", resourceCulture);
            }
        }

        public static string SubscriptionNotFound {
            get {
                return ResourceManager.GetString("SubscriptionNotFound", resourceCulture);
            }
        }

        public static string Subscriptions {
            get {
                return ResourceManager.GetString("Subscriptions", resourceCulture);
            }
        }

        public static string SubscriptionsFor {
            get {
                return ResourceManager.GetString("SubscriptionsFor", resourceCulture);
            }
        }

        public static string SubscriptionType {
            get {
                return ResourceManager.GetString("SubscriptionType", resourceCulture);
            }
        }

        public static string SubscriptionTypeDefinition_Daily {
            get {
                return ResourceManager.GetString("SubscriptionTypeDefinition_Daily", resourceCulture);
            }
        }

        public static string SubscriptionTypeDefinition_Monthly {
            get {
                return ResourceManager.GetString("SubscriptionTypeDefinition_Monthly", resourceCulture);
            }
        }

        public static string SubscriptionTypeDefinition_Weekly {
            get {
                return ResourceManager.GetString("SubscriptionTypeDefinition_Weekly", resourceCulture);
            }
        }

        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }

        public static string Summary {
            get {
                return ResourceManager.GetString("Summary", resourceCulture);
            }
        }

        public static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }

        public static string SupportRenewals {
            get {
                return ResourceManager.GetString("SupportRenewals", resourceCulture);
            }
        }

        public static string Suriname {
            get {
                return ResourceManager.GetString("Suriname", resourceCulture);
            }
        }

        public static string SuspictiousnessDegree {
            get {
                return ResourceManager.GetString("SuspictiousnessDegree", resourceCulture);
            }
        }

        public static string SvalbardJanMayen {
            get {
                return ResourceManager.GetString("SvalbardJanMayen", resourceCulture);
            }
        }

        public static string Swaziland {
            get {
                return ResourceManager.GetString("Swaziland", resourceCulture);
            }
        }

        public static string Sweden {
            get {
                return ResourceManager.GetString("Sweden", resourceCulture);
            }
        }

        public static string Switzerland {
            get {
                return ResourceManager.GetString("Switzerland", resourceCulture);
            }
        }

        public static string SyncConfirmation {
            get {
                return ResourceManager.GetString("SyncConfirmation", resourceCulture);
            }
        }

        public static string SynchronizedWithTIMS {
            get {
                return ResourceManager.GetString("SynchronizedWithTIMS", resourceCulture);
            }
        }

        public static string SyncLicenseSettingsWithTIMS {
            get {
                return ResourceManager.GetString("SyncLicenseSettingsWithTIMS", resourceCulture);
            }
        }

        public static string SyncNow {
            get {
                return ResourceManager.GetString("SyncNow", resourceCulture);
            }
        }

        public static string SyncWithMspStatusConfirm {
            get {
                return ResourceManager.GetString("SyncWithMspStatusConfirm", resourceCulture);
            }
        }

        public static string SyncWithTIMSDisable {
            get {
                return ResourceManager.GetString("SyncWithTIMSDisable", resourceCulture);
            }
        }

        public static string SyncWithTIMSEnable {
            get {
                return ResourceManager.GetString("SyncWithTIMSEnable", resourceCulture);
            }
        }

        public static string SystemErrorExtendedMessage {
            get {
                return ResourceManager.GetString("SystemErrorExtendedMessage", resourceCulture);
            }
        }

        public static string TabCaption_Groups {
            get {
                return ResourceManager.GetString("TabCaption_Groups", resourceCulture);
            }
        }

        public static string TabCaption_RegisteredMachines {
            get {
                return ResourceManager.GetString("TabCaption_RegisteredMachines", resourceCulture);
            }
        }

        public static string TabCaption_Users {
            get {
                return ResourceManager.GetString("TabCaption_Users", resourceCulture);
            }
        }

        public static string Tahiti {
            get {
                return ResourceManager.GetString("Tahiti", resourceCulture);
            }
        }

        public static string Taiwan {
            get {
                return ResourceManager.GetString("Taiwan", resourceCulture);
            }
        }
    }
}
