namespace GarneNor.LicensePortal.Translations {
    public partial class i18n {
        
        public static string CreateCoreLicenses_Error {
            get {
                return ResourceManager.GetString("CreateCoreLicenses_Error", resourceCulture);
            }
        }
        
        public static string CreateCoreLicenses_Name {
            get {
                return ResourceManager.GetString("CreateCoreLicenses_Name", resourceCulture);
            }
        }
        
        public static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }
        
        public static string CreateGroupForSoftwareCores {
            get {
                return ResourceManager.GetString("CreateGroupForSoftwareCores", resourceCulture);
            }
        }
        
        public static string CreateGroupForSoftwareMspCores {
            get {
                return ResourceManager.GetString("CreateGroupForSoftwareMspCores", resourceCulture);
            }
        }
        
        public static string CreateLicense {
            get {
                return ResourceManager.GetString("CreateLicense", resourceCulture);
            }
        }
        
        public static string CreateMSPTopGroup {
            get {
                return ResourceManager.GetString("CreateMSPTopGroup", resourceCulture);
            }
        }
        
        public static string CreateSoftwareGroupConfirmText {
            get {
                return ResourceManager.GetString("CreateSoftwareGroupConfirmText", resourceCulture);
            }
        }
        
        public static string CreateSoftwareMspGroupConfirmText {
            get {
                return ResourceManager.GetString("CreateSoftwareMspGroupConfirmText", resourceCulture);
            }
        }
        
        public static string CreateVmOnlyGroupMessageText {
            get {
                return ResourceManager.GetString("CreateVmOnlyGroupMessageText", resourceCulture);
            }
        }
        
        public static string CreateVmOnlyGroupMessageTitle {
            get {
                return ResourceManager.GetString("CreateVmOnlyGroupMessageTitle", resourceCulture);
            }
        }
        
        public static string CreateVmOnlyMSPGroupMessageText {
            get {
                return ResourceManager.GetString("CreateVmOnlyMSPGroupMessageText", resourceCulture);
            }
        }
        
        public static string CreateVmOnlyMSPGroupMessageTitle {
            get {
                return ResourceManager.GetString("CreateVmOnlyMSPGroupMessageTitle", resourceCulture);
            }
        }
        
        public static string Croatia {
            get {
                return ResourceManager.GetString("Croatia", resourceCulture);
            }
        }
        
        public static string CurrentGroup {
            get {
                return ResourceManager.GetString("CurrentGroup", resourceCulture);
            }
        }
        
        public static string CurrentMachineName {
            get {
                return ResourceManager.GetString("CurrentMachineName", resourceCulture);
            }
        }
        
        public static string CurrentMonth {
            get {
                return ResourceManager.GetString("CurrentMonth", resourceCulture);
            }
        }
        
        public static string CurrentPageUrlContains {
            get {
                return ResourceManager.GetString("CurrentPageUrlContains", resourceCulture);
            }
        }
        
        public static string CurrentPassword {
            get {
                return ResourceManager.GetString("CurrentPassword", resourceCulture);
            }
        }
        
        public static string CurrentProtectedData {
            get {
                return ResourceManager.GetString("CurrentProtectedData", resourceCulture);
            }
        }
        
        public static string CurrentQuarter {
            get {
                return ResourceManager.GetString("CurrentQuarter", resourceCulture);
            }
        }
        
        public static string CurrentStatus {
            get {
                return ResourceManager.GetString("CurrentStatus", resourceCulture);
            }
        }
        
        public static string CurrentWeek {
            get {
                return ResourceManager.GetString("CurrentWeek", resourceCulture);
            }
        }
        
        public static string CurrentYear {
            get {
                return ResourceManager.GetString("CurrentYear", resourceCulture);
            }
        }
        
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        public static string CustomAction {
            get {
                return ResourceManager.GetString("CustomAction", resourceCulture);
            }
        }
        
        public static string CustomDateRange {
            get {
                return ResourceManager.GetString("CustomDateRange", resourceCulture);
            }
        }
        
        public static string CustomRetentionPolicy {
            get {
                return ResourceManager.GetString("CustomRetentionPolicy", resourceCulture);
            }
        }
        
        public static string Cyprus {
            get {
                return ResourceManager.GetString("Cyprus", resourceCulture);
            }
        }
        
        public static string CzechRepublic {
            get {
                return ResourceManager.GetString("CzechRepublic", resourceCulture);
            }
        }
        
        public static string Dashboard {
            get {
                return ResourceManager.GetString("Dashboard", resourceCulture);
            }
        }
        
        public static string Dashboard_Active {
            get {
                return ResourceManager.GetString("Dashboard_Active", resourceCulture);
            }
        }
        
        public static string Dashboard_Blocked {
            get {
                return ResourceManager.GetString("Dashboard_Blocked", resourceCulture);
            }
        }
        
        public static string Dashboard_Expired {
            get {
                return ResourceManager.GetString("Dashboard_Expired", resourceCulture);
            }
        }
        
        public static string Dashboard_Paused {
            get {
                return ResourceManager.GetString("Dashboard_Paused", resourceCulture);
            }
        }
        
        public static string Dashboard_Total {
            get {
                return ResourceManager.GetString("Dashboard_Total", resourceCulture);
            }
        }
        
        public static string DashboardFor {
            get {
                return ResourceManager.GetString("DashboardFor", resourceCulture);
            }
        }
        
        public static string DatabaseHasReashedTheLimitTryLater {
            get {
                return ResourceManager.GetString("DatabaseHasReashedTheLimitTryLater", resourceCulture);
            }
        }
        
        public static string DateAdded {
            get {
                return ResourceManager.GetString("DateAdded", resourceCulture);
            }
        }
        
        public static string DateBlocked {
            get {
                return ResourceManager.GetString("DateBlocked", resourceCulture);
            }
        }
        
        public static string DateCreated {
            get {
                return ResourceManager.GetString("DateCreated", resourceCulture);
            }
        }
        
        public static string DateDeleted {
            get {
                return ResourceManager.GetString("DateDeleted", resourceCulture);
            }
        }
        
        public static string DateDeletedJs {
            get {
                return ResourceManager.GetString("DateDeletedJs", resourceCulture);
            }
        }
        
        public static string DateRegistered {
            get {
                return ResourceManager.GetString("DateRegistered", resourceCulture);
            }
        }
        
        public static string DaysActive {
            get {
                return ResourceManager.GetString("DaysActive", resourceCulture);
            }
        }
        
        public static string DaysBlocked {
            get {
                return ResourceManager.GetString("DaysBlocked", resourceCulture);
            }
        }
        
        public static string DaysExpired {
            get {
                return ResourceManager.GetString("DaysExpired", resourceCulture);
            }
        }
        
        public static string DaysPaused {
            get {
                return ResourceManager.GetString("DaysPaused", resourceCulture);
            }
        }
        
        public static string DC {
            get {
                return ResourceManager.GetString("DC", resourceCulture);
            }
        }
        
        public static string Deactivate {
            get {
                return ResourceManager.GetString("Deactivate", resourceCulture);
            }
        }
        
        public static string DeactivationDate {
            get {
                return ResourceManager.GetString("DeactivationDate", resourceCulture);
            }
        }
        
        public static string DefaultChannelCannotBeDeleted {
            get {
                return ResourceManager.GetString("DefaultChannelCannotBeDeleted", resourceCulture);
            }
        }
        
        public static string DefaultContactLink {
            get {
                return ResourceManager.GetString("DefaultContactLink", resourceCulture);
            }
        }
        
        public static string DefaultContactTo {
            get {
                return ResourceManager.GetString("DefaultContactTo", resourceCulture);
            }
        }
        
        public static string DefaultGracePeriod {
            get {
                return ResourceManager.GetString("DefaultGracePeriod", resourceCulture);
            }
        }
        
        public static string DefaultKeyUsageMode {
            get {
                return ResourceManager.GetString("DefaultKeyUsageMode", resourceCulture);
            }
        }
        
        public static string DefaultMaxProlongationPeriod {
            get {
                return ResourceManager.GetString("DefaultMaxProlongationPeriod", resourceCulture);
            }
        }
        
        public static string DefaultOnly {
            get {
                return ResourceManager.GetString("DefaultOnly", resourceCulture);
            }
        }
        
        public static string DefaultPollingInterval {
            get {
                return ResourceManager.GetString("DefaultPollingInterval", resourceCulture);
            }
        }
        
        public static string DefaultRepositoryType {
            get {
                return ResourceManager.GetString("DefaultRepositoryType", resourceCulture);
            }
        }
        
        public static string DefaultUrgentIssuesLink {
            get {
                return ResourceManager.GetString("DefaultUrgentIssuesLink", resourceCulture);
            }
        }
        
        public static string Delaware {
            get {
                return ResourceManager.GetString("Delaware", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteAdditionalLicenseNumbers_Description {
            get {
                return ResourceManager.GetString("DeleteAdditionalLicenseNumbers_Description", resourceCulture);
            }
        }
        
        public static string DeleteAdditionalLicenseNumbers_Error {
            get {
                return ResourceManager.GetString("DeleteAdditionalLicenseNumbers_Error", resourceCulture);
            }
        }
        
        public static string DeleteAdditionalLicenseNumbers_Name {
            get {
                return ResourceManager.GetString("DeleteAdditionalLicenseNumbers_Name", resourceCulture);
            }
        }
        
        public static string DeleteAndKeepParent {
            get {
                return ResourceManager.GetString("DeleteAndKeepParent", resourceCulture);
            }
        }
        
        public static string DeleteAndUpdateParent {
            get {
                return ResourceManager.GetString("DeleteAndUpdateParent", resourceCulture);
            }
        }
        
        public static string DeleteAPOSLicenses {
            get {
                return ResourceManager.GetString("DeleteAPOSLicenses", resourceCulture);
            }
        }
        
        public static string DeleteChannel {
            get {
                return ResourceManager.GetString("DeleteChannel", resourceCulture);
            }
        }
        
        public static string DeleteChannelConfirm {
            get {
                return ResourceManager.GetString("DeleteChannelConfirm", resourceCulture);
            }
        }
        
        public static string DeletedBy {
            get {
                return ResourceManager.GetString("DeletedBy", resourceCulture);
            }
        }
        
        public static string DeleteDownloadConfirm {
            get {
                return ResourceManager.GetString("DeleteDownloadConfirm", resourceCulture);
            }
        }
        
        public static string DeleteDownloadDetailsConfirm {
            get {
                return ResourceManager.GetString("DeleteDownloadDetailsConfirm", resourceCulture);
            }
        }
        
        public static string DeletedUsers {
            get {
                return ResourceManager.GetString("DeletedUsers", resourceCulture);
            }
        }
        
        public static string DeleteGroupConfirm {
            get {
                return ResourceManager.GetString("DeleteGroupConfirm", resourceCulture);
            }
        }
        
        public static string DeleteLicenseConfirm {
            get {
                return ResourceManager.GetString("DeleteLicenseConfirm", resourceCulture);
            }
        }
        
        public static string DeleteLicenseNumber {
            get {
                return ResourceManager.GetString("DeleteLicenseNumber", resourceCulture);
            }
        }
        
        public static string DeleteLicenseNumbers_Description {
            get {
                return ResourceManager.GetString("DeleteLicenseNumbers_Description", resourceCulture);
            }
        }
        
        public static string DeleteLicenseNumbers_Error {
            get {
                return ResourceManager.GetString("DeleteLicenseNumbers_Error", resourceCulture);
            }
        }
        
        public static string DeleteLicenseTitle {
            get {
                return ResourceManager.GetString("DeleteLicenseTitle", resourceCulture);
            }
        }
        
        public static string DeleteMixedLicensesConfirm {
            get {
                return ResourceManager.GetString("DeleteMixedLicensesConfirm", resourceCulture);
            }
        }
        
        public static string DeleteMultipleGroupsConfirm {
            get {
                return ResourceManager.GetString("DeleteMultipleGroupsConfirm", resourceCulture);
            }
        }
        
        public static string DeleteMultipleUserFromGroup_Help {
            get {
                return ResourceManager.GetString("DeleteMultipleUserFromGroup_Help", resourceCulture);
            }
        }

        public static string DeleteNotification {
            get {
                return ResourceManager.GetString("DeleteNotification", resourceCulture);
            }
        }

        public static string DeleteNotification_Confirm {
            get {
                return ResourceManager.GetString("DeleteNotification_Confirm", resourceCulture);
            }
        }

        public static string DeleteNPHLicenseConfirm {
            get {
                return ResourceManager.GetString("DeleteNPHLicenseConfirm", resourceCulture);
            }
        }
        
        public static string DeleteRole {
            get {
                return ResourceManager.GetString("DeleteRole", resourceCulture);
            }
        }
        
        public static string DeleteRoleConfirm {
            get {
                return ResourceManager.GetString("DeleteRoleConfirm", resourceCulture);
            }
        }
        
        public static string DeleteSelectedUsersFromGroup_ConfirmationMessage {
            get {
                return ResourceManager.GetString("DeleteSelectedUsersFromGroup_ConfirmationMessage", resourceCulture);
            }
        }
        
        public static string DeleteSoftwareLicenseConfirm {
            get {
                return ResourceManager.GetString("DeleteSoftwareLicenseConfirm", resourceCulture);
            }
        }
        
        public static string DeleteSoftwareLicenseNumbers_Name {
            get {
                return ResourceManager.GetString("DeleteSoftwareLicenseNumbers_Name", resourceCulture);
            }
        }
        
        public static string DeleteUser {
            get {
                return ResourceManager.GetString("DeleteUser", resourceCulture);
            }
        }
        
        public static string DeleteUserFromGroup_ConfirmationMessage {
            get {
                return ResourceManager.GetString("DeleteUserFromGroup_ConfirmationMessage", resourceCulture);
            }
        }
        
        public static string DeleteUserFromGroup_Help {
            get {
                return ResourceManager.GetString("DeleteUserFromGroup_Help", resourceCulture);
            }
        }
        
        public static string Denmark {
            get {
                return ResourceManager.GetString("Denmark", resourceCulture);
            }
        }
        
        public static string Descending {
            get {
                return ResourceManager.GetString("Descending", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DetachLicenseConfirm {
            get {
                return ResourceManager.GetString("DetachLicenseConfirm", resourceCulture);
            }
        }
        
        public static string DetachLicenseTitle {
            get {
                return ResourceManager.GetString("DetachLicenseTitle", resourceCulture);
            }
        }
        
        public static string DetailsFor {
            get {
                return ResourceManager.GetString("DetailsFor", resourceCulture);
            }
        }
        
        public static string DetailsForDialogTitle {
            get {
                return ResourceManager.GetString("DetailsForDialogTitle", resourceCulture);
            }
        }
        
        public static string DialogAddGroup_Title {
            get {
                return ResourceManager.GetString("DialogAddGroup_Title", resourceCulture);
            }
        }
        
        public static string DialogAssignUser_Title {
            get {
                return ResourceManager.GetString("DialogAssignUser_Title", resourceCulture);
            }
        }
        
        public static string DialogBlockGroup_Title {
            get {
                return ResourceManager.GetString("DialogBlockGroup_Title", resourceCulture);
            }
        }
        
        public static string DialogBlockMultipleGroups_Title {
            get {
                return ResourceManager.GetString("DialogBlockMultipleGroups_Title", resourceCulture);
            }
        }
        
        public static string DialogChangeMspStatus_Title {
            get {
                return ResourceManager.GetString("DialogChangeMspStatus_Title", resourceCulture);
            }
        }
        
        public static string DialogConfirmation_Title {
            get {
                return ResourceManager.GetString("DialogConfirmation_Title", resourceCulture);
            }
        }
        
        public static string DialogDeleteCore_Title {
            get {
                return ResourceManager.GetString("DialogDeleteCore_Title", resourceCulture);
            }
        }
        
        public static string DialogDeleteCores_Title {
            get {
                return ResourceManager.GetString("DialogDeleteCores_Title", resourceCulture);
            }
        }
        
        public static string DialogDeleteDownload_Title {
            get {
                return ResourceManager.GetString("DialogDeleteDownload_Title", resourceCulture);
            }
        }
        
        public static string DialogDeleteDownloadDetails_Title {
            get {
                return ResourceManager.GetString("DialogDeleteDownloadDetails_Title", resourceCulture);
            }
        }
        
        public static string DialogDeleteGroup_Title {
            get {
                return ResourceManager.GetString("DialogDeleteGroup_Title", resourceCulture);
            }
        }
        
        public static string DialogDeleteMultipleGroups_Title {
            get {
                return ResourceManager.GetString("DialogDeleteMultipleGroups_Title", resourceCulture);
            }
        }
        
        public static string DialogDeleteMultipleUserFromGroup_Title {
            get {
                return ResourceManager.GetString("DialogDeleteMultipleUserFromGroup_Title", resourceCulture);
            }
        }
        
        public static string DialogDeleteUserFromGroup_Title {
            get {
                return ResourceManager.GetString("DialogDeleteUserFromGroup_Title", resourceCulture);
            }
        }
        
        public static string DialogDowngradeMachine_Title {
            get {
                return ResourceManager.GetString("DialogDowngradeMachine_Title", resourceCulture);
            }
        }
        
        public static string DialogEula_Title {
            get {
                return ResourceManager.GetString("DialogEula_Title", resourceCulture);
            }
        }
        
        public static string DialogGlobalPrivileges_Titlle {
            get {
                return ResourceManager.GetString("DialogGlobalPrivileges_Titlle", resourceCulture);
            }
        }
        
        public static string DialogInstaller_Title {
            get {
                return ResourceManager.GetString("DialogInstaller_Title", resourceCulture);
            }
        }
        
        public static string DialogInstallerDetails_Title {
            get {
                return ResourceManager.GetString("DialogInstallerDetails_Title", resourceCulture);
            }
        }
        
        public static string DialogInviteUser_Title {
            get {
                return ResourceManager.GetString("DialogInviteUser_Title", resourceCulture);
            }
        }
        
        public static string DialogLicenseKey_Title {
            get {
                return ResourceManager.GetString("DialogLicenseKey_Title", resourceCulture);
            }
        }
        
        public static string DialogNPHkeyGenerated_Title {
            get {
                return ResourceManager.GetString("DialogNPHkeyGenerated_Title", resourceCulture);
            }
        }
        
        public static string DialogPrivileges_Title {
            get {
                return ResourceManager.GetString("DialogPrivileges_Title", resourceCulture);
            }
        }
        
        public static string DialogProlongTrialMachine_Title {
            get {
                return ResourceManager.GetString("DialogProlongTrialMachine_Title", resourceCulture);
            }
        }
        
        public static string DialogResetEmail_Title {
            get {
                return ResourceManager.GetString("DialogResetEmail_Title", resourceCulture);
            }
        }
        
        public static string DialogResetLicenseKey_Title {
            get {
                return ResourceManager.GetString("DialogResetLicenseKey_Title", resourceCulture);
            }
        }
        
        public static string DialogResetPassword_Title {
            get {
                return ResourceManager.GetString("DialogResetPassword_Title", resourceCulture);
            }
        }
        
        public static string DialogRestoreGroup_Title {
            get {
                return ResourceManager.GetString("DialogRestoreGroup_Title", resourceCulture);
            }
        }
        
        public static string DialogRevokeGlobalPrivileges_Title {
            get {
                return ResourceManager.GetString("DialogRevokeGlobalPrivileges_Title", resourceCulture);
            }
        }
        
        public static string DialogRevokePrivileges_Title {
            get {
                return ResourceManager.GetString("DialogRevokePrivileges_Title", resourceCulture);
            }
        }
        
        public static string DialogSettings_Title {
            get {
                return ResourceManager.GetString("DialogSettings_Title", resourceCulture);
            }
        }
        
        public static string DialogSubscribe_Title {
            get {
                return ResourceManager.GetString("DialogSubscribe_Title", resourceCulture);
            }
        }
        
        public static string DialogSyncWithMspStatus_Title {
            get {
                return ResourceManager.GetString("DialogSyncWithMspStatus_Title", resourceCulture);
            }
        }
        
        public static string DialogUnblockGroup_Title {
            get {
                return ResourceManager.GetString("DialogUnblockGroup_Title", resourceCulture);
            }
        }
        
        public static string DialogUnblockMultipleGroups_Title {
            get {
                return ResourceManager.GetString("DialogUnblockMultipleGroups_Title", resourceCulture);
            }
        }
        
        public static string DialogUnsubscribe_Title {
            get {
                return ResourceManager.GetString("DialogUnsubscribe_Title", resourceCulture);
            }
        }
        
        public static string Disable {
            get {
                return ResourceManager.GetString("Disable", resourceCulture);
            }
        }
        
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        public static string DisabledNumber {
            get {
                return ResourceManager.GetString("DisabledNumber", resourceCulture);
            }
        }
        
        public static string DisabledNumberExtendedMessage {
            get {
                return ResourceManager.GetString("DisabledNumberExtendedMessage", resourceCulture);
            }
        }
        
        public static string DisabledPool {
            get {
                return ResourceManager.GetString("DisabledPool", resourceCulture);
            }
        }
        
        public static string DisabledUpperCase {
            get {
                return ResourceManager.GetString("DisabledUpperCase", resourceCulture);
            }
        }
        
        public static string Disallowed {
            get {
                return ResourceManager.GetString("Disallowed", resourceCulture);
            }
        }
        
        public static string Disapprove {
            get {
                return ResourceManager.GetString("Disapprove", resourceCulture);
            }
        }
        
        public static string DisapproveMultipleUsers {
            get {
                return ResourceManager.GetString("DisapproveMultipleUsers", resourceCulture);
            }
        }
        
        public static string DisapproveUser {
            get {
                return ResourceManager.GetString("DisapproveUser", resourceCulture);
            }
        }
        
        public static string DisplayName {
            get {
                return ResourceManager.GetString("DisplayName", resourceCulture);
            }
        }
        
        public static string Djibouti {
            get {
                return ResourceManager.GetString("Djibouti", resourceCulture);
            }
        }
        
        public static string DL1000 {
            get {
                return ResourceManager.GetString("DL1000", resourceCulture);
            }
        }
        
        public static string DL1300 {
            get {
                return ResourceManager.GetString("DL1300", resourceCulture);
            }
        }
        
        public static string DL4000 {
            get {
                return ResourceManager.GetString("DL4000", resourceCulture);
            }
        }
        
        public static string DL4000GroupDescription {
            get {
                return ResourceManager.GetString("DL4000GroupDescription", resourceCulture);
            }
        }
        
        public static string DLVRTX {
            get {
                return ResourceManager.GetString("DLVRTX", resourceCulture);
            }
        }
        
        public static string DLVRTXGroupDescription {
            get {
                return ResourceManager.GetString("DLVRTXGroupDescription", resourceCulture);
            }
        }
        
        public static string Docs {
            get {
                return ResourceManager.GetString("Docs", resourceCulture);
            }
        }
        
        public static string DocsUrl {
            get {
                return ResourceManager.GetString("DocsUrl", resourceCulture);
            }
        }
        
        public static string DocumentCreated {
            get {
                return ResourceManager.GetString("DocumentCreated", resourceCulture);
            }
        }
        
        public static string DoesNotMatchRequestProductTypeMessage {
            get {
                return ResourceManager.GetString("DoesNotMatchRequestProductTypeMessage", resourceCulture);
            }
        }
        
        public static string Dominica {
            get {
                return ResourceManager.GetString("Dominica", resourceCulture);
            }
        }
        
        public static string DominicanRepublic {
            get {
                return ResourceManager.GetString("DominicanRepublic", resourceCulture);
            }
        }
        
        public static string DontShowAnyGuide {
            get {
                return ResourceManager.GetString("DontShowAnyGuide", resourceCulture);
            }
        }
        
        public static string DontShowGuide {
            get {
                return ResourceManager.GetString("DontShowGuide", resourceCulture);
            }
        }
        
        public static string DontShowWindow {
            get {
                return ResourceManager.GetString("DontShowWindow", resourceCulture);
            }
        }
        
        public static string Downgrade {
            get {
                return ResourceManager.GetString("Downgrade", resourceCulture);
            }
        }
        
        public static string DowngradeMachine {
            get {
                return ResourceManager.GetString("DowngradeMachine", resourceCulture);
            }
        }
        
        public static string DowngradeMachineConfirmMessage {
            get {
                return ResourceManager.GetString("DowngradeMachineConfirmMessage", resourceCulture);
            }
        }
        
        public static string DowngradeMachines {
            get {
                return ResourceManager.GetString("DowngradeMachines", resourceCulture);
            }
        }
        
        public static string DowngradeMachinesConfirmMessage {
            get {
                return ResourceManager.GetString("DowngradeMachinesConfirmMessage", resourceCulture);
            }
        }
        
        public static string DowngradeTrialAgent {
            get {
                return ResourceManager.GetString("DowngradeTrialAgent", resourceCulture);
            }
        }
        
        public static string DowngradeTrialAgents {
            get {
                return ResourceManager.GetString("DowngradeTrialAgents", resourceCulture);
            }
        }
        
        public static string Download_X64Size {
            get {
                return ResourceManager.GetString("Download_X64Size", resourceCulture);
            }
        }
        
        public static string Download_X64Uri {
            get {
                return ResourceManager.GetString("Download_X64Uri", resourceCulture);
            }
        }
        
        public static string Download_X86Size {
            get {
                return ResourceManager.GetString("Download_X86Size", resourceCulture);
            }
        }
        
        public static string Download_X86Uri {
            get {
                return ResourceManager.GetString("Download_X86Uri", resourceCulture);
            }
        }
        
        public static string DownloadDetails_Description {
            get {
                return ResourceManager.GetString("DownloadDetails_Description", resourceCulture);
            }
        }
        
        public static string DownloadDetails_DescriptionLengthMessage {
            get {
                return ResourceManager.GetString("DownloadDetails_DescriptionLengthMessage", resourceCulture);
            }
        }
        
        public static string DownloadDetails_Lcid {
            get {
                return ResourceManager.GetString("DownloadDetails_Lcid", resourceCulture);
            }
        }
        
        public static string DownloadDetails_Name {
            get {
                return ResourceManager.GetString("DownloadDetails_Name", resourceCulture);
            }
        }
        
        public static string DownloadFreeTrial {
            get {
                return ResourceManager.GetString("DownloadFreeTrial", resourceCulture);
            }
        }
        
        public static string DownloadKey {
            get {
                return ResourceManager.GetString("DownloadKey", resourceCulture);
            }
        }
        
        public static string DownloadLicenseKey_Description {
            get {
                return ResourceManager.GetString("DownloadLicenseKey_Description", resourceCulture);
            }
        }
        
        public static string DownloadLicenseKey_Error {
            get {
                return ResourceManager.GetString("DownloadLicenseKey_Error", resourceCulture);
            }
        }
        
        public static string DownloadLicenseKey_Name {
            get {
                return ResourceManager.GetString("DownloadLicenseKey_Name", resourceCulture);
            }
        }
        
        public static string Downloads {
            get {
                return ResourceManager.GetString("Downloads", resourceCulture);
            }
        }
        
        public static string DownloadsOf {
            get {
                return ResourceManager.GetString("DownloadsOf", resourceCulture);
            }
        }
        
        public static string DownloadsOfGroup {
            get {
                return ResourceManager.GetString("DownloadsOfGroup", resourceCulture);
            }
        }
        
        public static string DoYouWantToBlockCore {
            get {
                return ResourceManager.GetString("DoYouWantToBlockCore", resourceCulture);
            }
        }
        
        public static string DoYouWantToBlockEmptyCore {
            get {
                return ResourceManager.GetString("DoYouWantToBlockEmptyCore", resourceCulture);
            }
        }
        
        public static string DoYouWantToBlockMultipleCores {
            get {
                return ResourceManager.GetString("DoYouWantToBlockMultipleCores", resourceCulture);
            }
        }
        
        public static string DoYouWantToUnblockCore {
            get {
                return ResourceManager.GetString("DoYouWantToUnblockCore", resourceCulture);
            }
        }
        
        public static string DoYouWantToUnblockSelectedCores {
            get {
                return ResourceManager.GetString("DoYouWantToUnblockSelectedCores", resourceCulture);
            }
        }
        
        public static string DrawLicenseFromParent {
            get {
                return ResourceManager.GetString("DrawLicenseFromParent", resourceCulture);
            }
        }
        
        public static string DuplicatedAgents {
            get {
                return ResourceManager.GetString("DuplicatedAgents", resourceCulture);
            }
        }
        
        public static string DuplicatedAgentsReport {
            get {
                return ResourceManager.GetString("DuplicatedAgentsReport", resourceCulture);
            }
        }
        
        public static string DuplicatedCores {
            get {
                return ResourceManager.GetString("DuplicatedCores", resourceCulture);
            }
        }
        
        public static string DuplicatedCoresReport {
            get {
                return ResourceManager.GetString("DuplicatedCoresReport", resourceCulture);
            }
        }
        
        public static string DuplicatedEmail {
            get {
                return ResourceManager.GetString("DuplicatedEmail", resourceCulture);
            }
        }
        
        public static string DuplicatesReport {
            get {
                return ResourceManager.GetString("DuplicatesReport", resourceCulture);
            }
        }
        
        public static string DuplicatesReportAsOf {
            get {
                return ResourceManager.GetString("DuplicatesReportAsOf", resourceCulture);
            }
        }
        
        public static string DuplicateUserName {
            get {
                return ResourceManager.GetString("DuplicateUserName", resourceCulture);
            }
        }
        
        public static string DuplicateUserNameEnterDifferent {
            get {
                return ResourceManager.GetString("DuplicateUserNameEnterDifferent", resourceCulture);
            }
        }
        
        public static string DVM {
            get {
                return ResourceManager.GetString("DVM", resourceCulture);
            }
        }
        
        public static string EasterIsland {
            get {
                return ResourceManager.GetString("EasterIsland", resourceCulture);
            }
        }
        
        public static string EastTimor {
            get {
                return ResourceManager.GetString("EastTimor", resourceCulture);
            }
        }
        
        public static string Ecuador {
            get {
                return ResourceManager.GetString("Ecuador", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditChannel {
            get {
                return ResourceManager.GetString("EditChannel", resourceCulture);
            }
        }
        
        public static string EditFeatureToggles {
            get {
                return ResourceManager.GetString("EditFeatureToggles", resourceCulture);
            }
        }
        
        public static string EditFeatureToggles_Desc {
            get {
                return ResourceManager.GetString("EditFeatureToggles_Desc", resourceCulture);
            }
        }
        
        public static string EditFeatureToggles_Error {
            get {
                return ResourceManager.GetString("EditFeatureToggles_Error", resourceCulture);
            }
        }
        
        public static string EditFeatureToggles_Name {
            get {
                return ResourceManager.GetString("EditFeatureToggles_Name", resourceCulture);
            }
        }
        
        public static string EditGlobalSettings_Description {
            get {
                return ResourceManager.GetString("EditGlobalSettings_Description", resourceCulture);
            }
        }
        
        public static string EditGlobalSettings_Error {
            get {
                return ResourceManager.GetString("EditGlobalSettings_Error", resourceCulture);
            }
        }
        
        public static string EditGlobalSettings_Name {
            get {
                return ResourceManager.GetString("EditGlobalSettings_Name", resourceCulture);
            }
        }
        
        public static string EditGroupSettings_Description {
            get {
                return ResourceManager.GetString("EditGroupSettings_Description", resourceCulture);
            }
        }
        
        public static string EditGroupSettings_Error {
            get {
                return ResourceManager.GetString("EditGroupSettings_Error", resourceCulture);
            }
        }
        
        public static string EditGroupSettings_Name {
            get {
                return ResourceManager.GetString("EditGroupSettings_Name", resourceCulture);
            }
        }
        
        public static string EditMSPGroupPool_Description {
            get {
                return ResourceManager.GetString("EditMSPGroupPool_Description", resourceCulture);
            }
        }
        
        public static string EditMSPGroupPool_Error {
            get {
                return ResourceManager.GetString("EditMSPGroupPool_Error", resourceCulture);
            }
        }
        
        public static string EditMSPGroupPool_Name {
            get {
                return ResourceManager.GetString("EditMSPGroupPool_Name", resourceCulture);
            }
        }
        
        public static string EditNotification {
            get {
                return ResourceManager.GetString("EditNotification", resourceCulture);
            }
        }
    }
}
