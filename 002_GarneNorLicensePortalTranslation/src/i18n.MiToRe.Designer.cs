namespace GarneNor.LicensePortal.Translations {
    using System;
    
    
    public partial class i18n {
        
        public static string Mississippi {
            get {
                return ResourceManager.GetString("Mississippi", resourceCulture);
            }
        }
        
        public static string Missouri {
            get {
                return ResourceManager.GetString("Missouri", resourceCulture);
            }
        }
        
        public static string Mixed {
            get {
                return ResourceManager.GetString("Mixed", resourceCulture);
            }
        }
        
        public static string MixedDontContainDownloads {
            get {
                return ResourceManager.GetString("MixedDontContainDownloads", resourceCulture);
            }
        }
        
        public static string MixedGroupDescription {
            get {
                return ResourceManager.GetString("MixedGroupDescription", resourceCulture);
            }
        }
        
        public static string ModificationDate {
            get {
                return ResourceManager.GetString("ModificationDate", resourceCulture);
            }
        }
        
        public static string ModificationType {
            get {
                return ResourceManager.GetString("ModificationType", resourceCulture);
            }
        }
        
        public static string ModifiedBy {
            get {
                return ResourceManager.GetString("ModifiedBy", resourceCulture);
            }
        }
        
        public static string Moldavia {
            get {
                return ResourceManager.GetString("Moldavia", resourceCulture);
            }
        }
        
        public static string Monaco {
            get {
                return ResourceManager.GetString("Monaco", resourceCulture);
            }
        }
        
        public static string Mongolia {
            get {
                return ResourceManager.GetString("Mongolia", resourceCulture);
            }
        }
        
        public static string Montana {
            get {
                return ResourceManager.GetString("Montana", resourceCulture);
            }
        }
        
        public static string Montenegro {
            get {
                return ResourceManager.GetString("Montenegro", resourceCulture);
            }
        }
        
        public static string Montserrat {
            get {
                return ResourceManager.GetString("Montserrat", resourceCulture);
            }
        }
        
        public static string Morocco {
            get {
                return ResourceManager.GetString("Morocco", resourceCulture);
            }
        }
        
        public static string MountabilityCheck {
            get {
                return ResourceManager.GetString("MountabilityCheck", resourceCulture);
            }
        }
        
        public static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }
        
        public static string MoveLicenseToAnotherGroup {
            get {
                return ResourceManager.GetString("MoveLicenseToAnotherGroup", resourceCulture);
            }
        }
        
        public static string MoveToAnotherGroup {
            get {
                return ResourceManager.GetString("MoveToAnotherGroup", resourceCulture);
            }
        }
        
        public static string Mozambique {
            get {
                return ResourceManager.GetString("Mozambique", resourceCulture);
            }
        }
        
        public static string MSP {
            get {
                return ResourceManager.GetString("MSP", resourceCulture);
            }
        }
        
        public static string MSPGracePeriodCompletesIn {
            get {
                return ResourceManager.GetString("MSPGracePeriodCompletesIn", resourceCulture);
            }
        }
        
        public static string MSPLicenseNumbers {
            get {
                return ResourceManager.GetString("MSPLicenseNumbers", resourceCulture);
            }
        }
        
        public static string MSPSalesContact {
            get {
                return ResourceManager.GetString("MSPSalesContact", resourceCulture);
            }
        }
        
        public static string MSPSynchronization {
            get {
                return ResourceManager.GetString("MSPSynchronization", resourceCulture);
            }
        }
        
        public static string MSPSynchronizationDetails {
            get {
                return ResourceManager.GetString("MSPSynchronizationDetails", resourceCulture);
            }
        }
        
        public static string MSPSynchronizationResults {
            get {
                return ResourceManager.GetString("MSPSynchronizationResults", resourceCulture);
            }
        }
        
        public static string MustBeGreaterThan {
            get {
                return ResourceManager.GetString("MustBeGreaterThan", resourceCulture);
            }
        }
        
        public static string Myanmar {
            get {
                return ResourceManager.GetString("Myanmar", resourceCulture);
            }
        }
        
        public static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string Namibia {
            get {
                return ResourceManager.GetString("Namibia", resourceCulture);
            }
        }
        
        public static string Nauru {
            get {
                return ResourceManager.GetString("Nauru", resourceCulture);
            }
        }
        
        public static string NC {
            get {
                return ResourceManager.GetString("NC", resourceCulture);
            }
        }
        
        public static string ND {
            get {
                return ResourceManager.GetString("ND", resourceCulture);
            }
        }
        
        public static string Nebraska {
            get {
                return ResourceManager.GetString("Nebraska", resourceCulture);
            }
        }
        
        public static string Nepal {
            get {
                return ResourceManager.GetString("Nepal", resourceCulture);
            }
        }
        
        public static string Netherlands {
            get {
                return ResourceManager.GetString("Netherlands", resourceCulture);
            }
        }
        
        public static string NetherlandsAntilles {
            get {
                return ResourceManager.GetString("NetherlandsAntilles", resourceCulture);
            }
        }
        
        public static string Nevada {
            get {
                return ResourceManager.GetString("Nevada", resourceCulture);
            }
        }
        
        public static string Never {
            get {
                return ResourceManager.GetString("Never", resourceCulture);
            }
        }
        
        public static string NeverExpires {
            get {
                return ResourceManager.GetString("NeverExpires", resourceCulture);
            }
        }
        
        public static string NewCaledonia {
            get {
                return ResourceManager.GetString("NewCaledonia", resourceCulture);
            }
        }
        
        public static string NewEmail {
            get {
                return ResourceManager.GetString("NewEmail", resourceCulture);
            }
        }
        
        public static string NewGroup {
            get {
                return ResourceManager.GetString("NewGroup", resourceCulture);
            }
        }
        
        public static string NewLicenseTypeDiffers {
            get {
                return ResourceManager.GetString("NewLicenseTypeDiffers", resourceCulture);
            }
        }
        
        public static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        public static string NewZealand {
            get {
                return ResourceManager.GetString("NewZealand", resourceCulture);
            }
        }
        
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        public static string NH {
            get {
                return ResourceManager.GetString("NH", resourceCulture);
            }
        }
        
        public static string Nicaragua {
            get {
                return ResourceManager.GetString("Nicaragua", resourceCulture);
            }
        }
        
        public static string Niger {
            get {
                return ResourceManager.GetString("Niger", resourceCulture);
            }
        }
        
        public static string Nigeria {
            get {
                return ResourceManager.GetString("Nigeria", resourceCulture);
            }
        }
        
        public static string Niue {
            get {
                return ResourceManager.GetString("Niue", resourceCulture);
            }
        }
        
        public static string NJ {
            get {
                return ResourceManager.GetString("NJ", resourceCulture);
            }
        }
        
        public static string NM {
            get {
                return ResourceManager.GetString("NM", resourceCulture);
            }
        }
        
        public static string NoAvailableGroup {
            get {
                return ResourceManager.GetString("NoAvailableGroup", resourceCulture);
            }
        }
        
        public static string NoDataToDisplay {
            get {
                return ResourceManager.GetString("NoDataToDisplay", resourceCulture);
            }
        }
        
        public static string NoFeatureTogglesHaveBeenAdded {
            get {
                return ResourceManager.GetString("NoFeatureTogglesHaveBeenAdded", resourceCulture);
            }
        }
        
        public static string NoLimit {
            get {
                return ResourceManager.GetString("NoLimit", resourceCulture);
            }
        }
        
        public static string NoLimits {
            get {
                return ResourceManager.GetString("NoLimits", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NoNegativePool {
            get {
                return ResourceManager.GetString("NoNegativePool", resourceCulture);
            }
        }
        
        public static string NonMspLicenseNumber {
            get {
                return ResourceManager.GetString("NonMspLicenseNumber", resourceCulture);
            }
        }
        
        public static string NonMSPLicenseNumbers {
            get {
                return ResourceManager.GetString("NonMSPLicenseNumbers", resourceCulture);
            }
        }
        
        public static string NonTrialCouldNotBeUpgraded {
            get {
                return ResourceManager.GetString("NonTrialCouldNotBeUpgraded", resourceCulture);
            }
        }
        
        public static string NoPrivilegesToManageLicenseNumbers {
            get {
                return ResourceManager.GetString("NoPrivilegesToManageLicenseNumbers", resourceCulture);
            }
        }
        
        public static string NoResultsFound {
            get {
                return ResourceManager.GetString("NoResultsFound", resourceCulture);
            }
        }
        
        public static string NorfolkIsland {
            get {
                return ResourceManager.GetString("NorfolkIsland", resourceCulture);
            }
        }
        
        public static string NoRights {
            get {
                return ResourceManager.GetString("NoRights", resourceCulture);
            }
        }
        
        public static string Norway {
            get {
                return ResourceManager.GetString("Norway", resourceCulture);
            }
        }
        
        public static string NotAllGroupsAreLoaded {
            get {
                return ResourceManager.GetString("NotAllGroupsAreLoaded", resourceCulture);
            }
        }
        
        public static string NotAssigned {
            get {
                return ResourceManager.GetString("NotAssigned", resourceCulture);
            }
        }
        
        public static string NotAuthorizedDowngrade {
            get {
                return ResourceManager.GetString("NotAuthorizedDowngrade", resourceCulture);
            }
        }
        
        public static string NoteImageAndIconMightBeCached {
            get {
                return ResourceManager.GetString("NoteImageAndIconMightBeCached", resourceCulture);
            }
        }
        
        public static string NoteImageCached {
            get {
                return ResourceManager.GetString("NoteImageCached", resourceCulture);
            }
        }
        
        public static string NotificationAdded {
            get {
                return ResourceManager.GetString("NotificationAdded", resourceCulture);
            }
        }
        
        public static string NotificationDeleted {
            get {
                return ResourceManager.GetString("NotificationDeleted", resourceCulture);
            }
        }
        
        public static string NotificationDisplayNameCanNotBeEmpty {
            get {
                return ResourceManager.GetString("NotificationDisplayNameCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string NotificationHasAtLeastOneInvalidFilterValue {
            get {
                return ResourceManager.GetString("NotificationHasAtLeastOneInvalidFilterValue", resourceCulture);
            }
        }
        
        public static string NotificationNotFound {
            get {
                return ResourceManager.GetString("NotificationNotFound", resourceCulture);
            }
        }
        
        public static string Notifications {
            get {
                return ResourceManager.GetString("Notifications", resourceCulture);
            }
        }
        
        public static string NotificationShouldHaveAtLeastOneFilter {
            get {
                return ResourceManager.GetString("NotificationShouldHaveAtLeastOneFilter", resourceCulture);
            }
        }
        
        public static string NotificationsLegendDescription {
            get {
                return ResourceManager.GetString("NotificationsLegendDescription", resourceCulture);
            }
        }
        
        public static string NotificationsLegendGroupLicenseExpiresIn {
            get {
                return ResourceManager.GetString("NotificationsLegendGroupLicenseExpiresIn", resourceCulture);
            }
        }
        
        public static string NotificationsLegendMSPGracePeriodExpiresIn {
            get {
                return ResourceManager.GetString("NotificationsLegendMSPGracePeriodExpiresIn", resourceCulture);
            }
        }
        
        public static string NotificationsLegendTemplateCoreExceedGracePeriodIn {
            get {
                return ResourceManager.GetString("NotificationsLegendTemplateCoreExceedGracePeriodIn", resourceCulture);
            }
        }
        
        public static string NotificationsLegendTemplateFirstName {
            get {
                return ResourceManager.GetString("NotificationsLegendTemplateFirstName", resourceCulture);
            }
        }
        
        public static string NotificationsLegendTemplateGroupName {
            get {
                return ResourceManager.GetString("NotificationsLegendTemplateGroupName", resourceCulture);
            }
        }
        
        public static string NotificationsLegendTemplateLastName {
            get {
                return ResourceManager.GetString("NotificationsLegendTemplateLastName", resourceCulture);
            }
        }
        
        public static string NotificationsLegendTemplateNumbersOfAgents {
            get {
                return ResourceManager.GetString("NotificationsLegendTemplateNumbersOfAgents", resourceCulture);
            }
        }
        
        public static string NotificationsLegendTemplateNumbersOfCores {
            get {
                return ResourceManager.GetString("NotificationsLegendTemplateNumbersOfCores", resourceCulture);
            }
        }
        
        public static string NotificationsLegendTemplateUserName {
            get {
                return ResourceManager.GetString("NotificationsLegendTemplateUserName", resourceCulture);
            }
        }
        
        public static string NotificationTemplateCanNotBeEmpty {
            get {
                return ResourceManager.GetString("NotificationTemplateCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string NotificationTemplateLegendHeader {
            get {
                return ResourceManager.GetString("NotificationTemplateLegendHeader", resourceCulture);
            }
        }
        
        public static string NotificationThereAreNoValidMessageTemplates {
            get {
                return ResourceManager.GetString("NotificationThereAreNoValidMessageTemplates", resourceCulture);
            }
        }
        
        public static string NotificationType {
            get {
                return ResourceManager.GetString("NotificationType", resourceCulture);
            }
        }
        
        public static string NotificationTypeCanNotBeEmpty {
            get {
                return ResourceManager.GetString("NotificationTypeCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string NotificationUpdated {
            get {
                return ResourceManager.GetString("NotificationUpdated", resourceCulture);
            }
        }
        
        public static string NotImplemented {
            get {
                return ResourceManager.GetString("NotImplemented", resourceCulture);
            }
        }
        
        public static string NowIsAGreatTime {
            get {
                return ResourceManager.GetString("NowIsAGreatTime", resourceCulture);
            }
        }
        
        public static string NPHCoreName {
            get {
                return ResourceManager.GetString("NPHCoreName", resourceCulture);
            }
        }
        
        public static string NPHKeyGenerationIsNotSupportForFoglight {
            get {
                return ResourceManager.GetString("NPHKeyGenerationIsNotSupportForFoglight", resourceCulture);
            }
        }
        
        public static string NPHKeyIsNotFound {
            get {
                return ResourceManager.GetString("NPHKeyIsNotFound", resourceCulture);
            }
        }
        
        public static string NPHKeys {
            get {
                return ResourceManager.GetString("NPHKeys", resourceCulture);
            }
        }
        
        public static string NPHKeysActionHint {
            get {
                return ResourceManager.GetString("NPHKeysActionHint", resourceCulture);
            }
        }
        
        public static string NumberOfCores {
            get {
                return ResourceManager.GetString("NumberOfCores", resourceCulture);
            }
        }
        
        public static string NumberOfEncryptionKeys {
            get {
                return ResourceManager.GetString("NumberOfEncryptionKeys", resourceCulture);
            }
        }
        
        public static string NumberOfLegacyCores {
            get {
                return ResourceManager.GetString("NumberOfLegacyCores", resourceCulture);
            }
        }
        
        public static string NumberOfMachinesAllowedForVMStandbyExport {
            get {
                return ResourceManager.GetString("NumberOfMachinesAllowedForVMStandbyExport", resourceCulture);
            }
        }
        
        public static string NumberOfRepositories {
            get {
                return ResourceManager.GetString("NumberOfRepositories", resourceCulture);
            }
        }
        
        public static string NY {
            get {
                return ResourceManager.GetString("NY", resourceCulture);
            }
        }
        
        public static string O3E {
            get {
                return ResourceManager.GetString("O3E", resourceCulture);
            }
        }
        
        public static string OfLabel {
            get {
                return ResourceManager.GetString("OfLabel", resourceCulture);
            }
        }
        
        public static string Ohio {
            get {
                return ResourceManager.GetString("Ohio", resourceCulture);
            }
        }
        
        public static string Oklahoma {
            get {
                return ResourceManager.GetString("Oklahoma", resourceCulture);
            }
        }
        
        public static string OldBrowserPageTitle {
            get {
                return ResourceManager.GetString("OldBrowserPageTitle", resourceCulture);
            }
        }
        
        public static string Oman {
            get {
                return ResourceManager.GetString("Oman", resourceCulture);
            }
        }
        
        public static string OnceYourAccountIsApproved {
            get {
                return ResourceManager.GetString("OnceYourAccountIsApproved", resourceCulture);
            }
        }
        
        public static string OnlyApplianceLicenseIsAllowed {
            get {
                return ResourceManager.GetString("OnlyApplianceLicenseIsAllowed", resourceCulture);
            }
        }
        
        public static string OnlyBlockedGroup {
            get {
                return ResourceManager.GetString("OnlyBlockedGroup", resourceCulture);
            }
        }
        
        public static string OnlyRootGroup {
            get {
                return ResourceManager.GetString("OnlyRootGroup", resourceCulture);
            }
        }
        
        public static string Oops {
            get {
                return ResourceManager.GetString("Oops", resourceCulture);
            }
        }
        
        public static string OperationSystem {
            get {
                return ResourceManager.GetString("OperationSystem", resourceCulture);
            }
        }
        
        public static string Oregon {
            get {
                return ResourceManager.GetString("Oregon", resourceCulture);
            }
        }
        
        public static string OSType {
            get {
                return ResourceManager.GetString("OSType", resourceCulture);
            }
        }
        
        public static string OutOfRange {
            get {
                return ResourceManager.GetString("OutOfRange", resourceCulture);
            }
        }
        
        public static string OutOfRangeExtendedMessage {
            get {
                return ResourceManager.GetString("OutOfRangeExtendedMessage", resourceCulture);
            }
        }
        
        public static string Owner {
            get {
                return ResourceManager.GetString("Owner", resourceCulture);
            }
        }
        
        public static string OwnerHelp {
            get {
                return ResourceManager.GetString("OwnerHelp", resourceCulture);
            }
        }
        
        public static string Owners {
            get {
                return ResourceManager.GetString("Owners", resourceCulture);
            }
        }
        
        public static string OwningGroup {
            get {
                return ResourceManager.GetString("OwningGroup", resourceCulture);
            }
        }
        
        public static string PackagePublicName {
            get {
                return ResourceManager.GetString("PackagePublicName", resourceCulture);
            }
        }
        
        public static string PageLabel {
            get {
                return ResourceManager.GetString("PageLabel", resourceCulture);
            }
        }
        
        public static string PageNotFound {
            get {
                return ResourceManager.GetString("PageNotFound", resourceCulture);
            }
        }
        
        public static string Pakistan {
            get {
                return ResourceManager.GetString("Pakistan", resourceCulture);
            }
        }
        
        public static string Panama {
            get {
                return ResourceManager.GetString("Panama", resourceCulture);
            }
        }
        
        public static string PapuaNewGuinea {
            get {
                return ResourceManager.GetString("PapuaNewGuinea", resourceCulture);
            }
        }
        
        public static string Paraguay {
            get {
                return ResourceManager.GetString("Paraguay", resourceCulture);
            }
        }
        
        public static string ParentGroupIsDeleted {
            get {
                return ResourceManager.GetString("ParentGroupIsDeleted", resourceCulture);
            }
        }
        
        public static string ParentGroupNotFound {
            get {
                return ResourceManager.GetString("ParentGroupNotFound", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string Password_None {
            get {
                return ResourceManager.GetString("Password_None", resourceCulture);
            }
        }
        
        public static string Password_Normal {
            get {
                return ResourceManager.GetString("Password_Normal", resourceCulture);
            }
        }
        
        public static string Password_Strong {
            get {
                return ResourceManager.GetString("Password_Strong", resourceCulture);
            }
        }
        
        public static string Password_VeryStrong {
            get {
                return ResourceManager.GetString("Password_VeryStrong", resourceCulture);
            }
        }
        
        public static string Password_VeryWeak {
            get {
                return ResourceManager.GetString("Password_VeryWeak", resourceCulture);
            }
        }
        
        public static string Password_Weak {
            get {
                return ResourceManager.GetString("Password_Weak", resourceCulture);
            }
        }
        
        public static string PasswordChanged {
            get {
                return ResourceManager.GetString("PasswordChanged", resourceCulture);
            }
        }
        
        public static string PasswordDoesNotMatchTheConfirmPassword {
            get {
                return ResourceManager.GetString("PasswordDoesNotMatchTheConfirmPassword", resourceCulture);
            }
        }
        
        public static string PasswordHelp {
            get {
                return ResourceManager.GetString("PasswordHelp", resourceCulture);
            }
        }
        
        public static string PasswordRecoveryLink {
            get {
                return ResourceManager.GetString("PasswordRecoveryLink", resourceCulture);
            }
        }
        
        public static string PasswordRecoveryTokenIsInvalid {
            get {
                return ResourceManager.GetString("PasswordRecoveryTokenIsInvalid", resourceCulture);
            }
        }
        
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        public static string Paused {
            get {
                return ResourceManager.GetString("Paused", resourceCulture);
            }
        }
        
        public static string PausedMachines {
            get {
                return ResourceManager.GetString("PausedMachines", resourceCulture);
            }
        }
        
        public static string PauseMachineProtection {
            get {
                return ResourceManager.GetString("PauseMachineProtection", resourceCulture);
            }
        }
        
        public static string PauseMachineProtectionConfirm {
            get {
                return ResourceManager.GetString("PauseMachineProtectionConfirm", resourceCulture);
            }
        }
        
        public static string PauseMachinesProtection {
            get {
                return ResourceManager.GetString("PauseMachinesProtection", resourceCulture);
            }
        }
        
        public static string PauseMultipleMachinesProtectionConfirm {
            get {
                return ResourceManager.GetString("PauseMultipleMachinesProtectionConfirm", resourceCulture);
            }
        }
        
        public static string PauseProtection {
            get {
                return ResourceManager.GetString("PauseProtection", resourceCulture);
            }
        }
        
        public static string PendingApproval {
            get {
                return ResourceManager.GetString("PendingApproval", resourceCulture);
            }
        }
        
        public static string Pennsylvania {
            get {
                return ResourceManager.GetString("Pennsylvania", resourceCulture);
            }
        }
        
        public static string PercentReachedOnCores {
            get {
                return ResourceManager.GetString("PercentReachedOnCores", resourceCulture);
            }
        }
        
        public static string Period {
            get {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }
        
        public static string PersonalSettings {
            get {
                return ResourceManager.GetString("PersonalSettings", resourceCulture);
            }
        }
        
        public static string PersonalSettingsChanged {
            get {
                return ResourceManager.GetString("PersonalSettingsChanged", resourceCulture);
            }
        }
        
        public static string PersonalSettingsPasswordChanged {
            get {
                return ResourceManager.GetString("PersonalSettingsPasswordChanged", resourceCulture);
            }
        }
        
        public static string PersonalSettingsSecurityChanged {
            get {
                return ResourceManager.GetString("PersonalSettingsSecurityChanged", resourceCulture);
            }
        }
        
        public static string Peru {
            get {
                return ResourceManager.GetString("Peru", resourceCulture);
            }
        }
        
        public static string Philippines {
            get {
                return ResourceManager.GetString("Philippines", resourceCulture);
            }
        }
        
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        public static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        public static string Physical {
            get {
                return ResourceManager.GetString("Physical", resourceCulture);
            }
        }
        
        public static string PhysicalActiveLicenses {
            get {
                return ResourceManager.GetString("PhysicalActiveLicenses", resourceCulture);
            }
        }
        
        public static string PhysicalLicensePool {
            get {
                return ResourceManager.GetString("PhysicalLicensePool", resourceCulture);
            }
        }
        
        public static string PhysicalPool {
            get {
                return ResourceManager.GetString("PhysicalPool", resourceCulture);
            }
        }
        
        public static string PhysicalPoolDisabling {
            get {
                return ResourceManager.GetString("PhysicalPoolDisabling", resourceCulture);
            }
        }
        
        public static string PitcairnIsland {
            get {
                return ResourceManager.GetString("PitcairnIsland", resourceCulture);
            }
        }
        
        public static string Platform {
            get {
                return ResourceManager.GetString("Platform", resourceCulture);
            }
        }
        
        public static string PleaseConfirmRegistration {
            get {
                return ResourceManager.GetString("PleaseConfirmRegistration", resourceCulture);
            }
        }
        
        public static string PleaseContact {
            get {
                return ResourceManager.GetString("PleaseContact", resourceCulture);
            }
        }
        
        public static string PleaseContactForAssistance {
            get {
                return ResourceManager.GetString("PleaseContactForAssistance", resourceCulture);
            }
        }
        
        public static string PleaseVerifyParametersBelow {
            get {
                return ResourceManager.GetString("PleaseVerifyParametersBelow", resourceCulture);
            }
        }
        
        public static string Poland {
            get {
                return ResourceManager.GetString("Poland", resourceCulture);
            }
        }
        
        public static string PollingInterval {
            get {
                return ResourceManager.GetString("PollingInterval", resourceCulture);
            }
        }
        
        public static string PollingIntervalCaption {
            get {
                return ResourceManager.GetString("PollingIntervalCaption", resourceCulture);
            }
        }
        
        public static string PoolDisabledTip {
            get {
                return ResourceManager.GetString("PoolDisabledTip", resourceCulture);
            }
        }
        
        public static string PoolSizeIsOutOfRangeExtendedMessage {
            get {
                return ResourceManager.GetString("PoolSizeIsOutOfRangeExtendedMessage", resourceCulture);
            }
        }
        
        public static string Portugal {
            get {
                return ResourceManager.GetString("Portugal", resourceCulture);
            }
        }
        
        public static string PrimaryContact {
            get {
                return ResourceManager.GetString("PrimaryContact", resourceCulture);
            }
        }
        
        public static string PrimaryEmail {
            get {
                return ResourceManager.GetString("PrimaryEmail", resourceCulture);
            }
        }
        
        public static string PrimaryPhone {
            get {
                return ResourceManager.GetString("PrimaryPhone", resourceCulture);
            }
        }
        
        public static string PrivateKeyNotFound {
            get {
                return ResourceManager.GetString("PrivateKeyNotFound", resourceCulture);
            }
        }
        
        public static string PrivilegeGranted {
            get {
                return ResourceManager.GetString("PrivilegeGranted", resourceCulture);
            }
        }
        
        public static string PrivilegeRevoked {
            get {
                return ResourceManager.GetString("PrivilegeRevoked", resourceCulture);
            }
        }
        
        public static string Privileges {
            get {
                return ResourceManager.GetString("Privileges", resourceCulture);
            }
        }
        
        public static string PrivilegesJs {
            get {
                return ResourceManager.GetString("PrivilegesJs", resourceCulture);
            }
        }
        
        public static string PrivilegeTypeDefinition_Admin {
            get {
                return ResourceManager.GetString("PrivilegeTypeDefinition_Admin", resourceCulture);
            }
        }
        
        public static string PrivilegeTypeDefinition_CreateLicenses {
            get {
                return ResourceManager.GetString("PrivilegeTypeDefinition_CreateLicenses", resourceCulture);
            }
        }
        
        public static string PrivilegeTypeDefinition_CreatePerpetualLicenses {
            get {
                return ResourceManager.GetString("PrivilegeTypeDefinition_CreatePerpetualLicenses", resourceCulture);
            }
        }
        
        public static string PrivilegeTypeDefinition_CreateTrials {
            get {
                return ResourceManager.GetString("PrivilegeTypeDefinition_CreateTrials", resourceCulture);
            }
        }
        
        public static string PrivilegeTypeDefinition_None {
            get {
                return ResourceManager.GetString("PrivilegeTypeDefinition_None", resourceCulture);
            }
        }
        
        public static string PrivilegeTypeDefinition_Owner {
            get {
                return ResourceManager.GetString("PrivilegeTypeDefinition_Owner", resourceCulture);
            }
        }
        
        public static string PrivilegeTypeDefinition_ReadOnly {
            get {
                return ResourceManager.GetString("PrivilegeTypeDefinition_ReadOnly", resourceCulture);
            }
        }
        
        public static string PrivilegeTypeDefinition_ViewGroupsOnly {
            get {
                return ResourceManager.GetString("PrivilegeTypeDefinition_ViewGroupsOnly", resourceCulture);
            }
        }
        
        public static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        public static string ProductForNonRootGroup {
            get {
                return ResourceManager.GetString("ProductForNonRootGroup", resourceCulture);
            }
        }
        
        public static string ProductKeyIsInvalid {
            get {
                return ResourceManager.GetString("ProductKeyIsInvalid", resourceCulture);
            }
        }
        
        public static string ProductKeyIsInvalidEnvironmentCheckFails {
            get {
                return ResourceManager.GetString("ProductKeyIsInvalidEnvironmentCheckFails", resourceCulture);
            }
        }
        
        public static string ProductType {
            get {
                return ResourceManager.GetString("ProductType", resourceCulture);
            }
        }
        
        public static string ProlongationDateCannotBeLessThanExpirationDate {
            get {
                return ResourceManager.GetString("ProlongationDateCannotBeLessThanExpirationDate", resourceCulture);
            }
        }
        
        public static string ProtectedSpace {
            get {
                return ResourceManager.GetString("ProtectedSpace", resourceCulture);
            }
        }
        
        public static string ProviderError {
            get {
                return ResourceManager.GetString("ProviderError", resourceCulture);
            }
        }
        
        public static string PuertoRico {
            get {
                return ResourceManager.GetString("PuertoRico", resourceCulture);
            }
        }
        
        public static string PutRoleNameHere {
            get {
                return ResourceManager.GetString("PutRoleNameHere", resourceCulture);
            }
        }
        
        public static string Qatar {
            get {
                return ResourceManager.GetString("Qatar", resourceCulture);
            }
        }
        
        public static string QDPPNotificationForCore6 {
            get {
                return ResourceManager.GetString("QDPPNotificationForCore6", resourceCulture);
            }
        }
        
        public static string QDPPNotificationForCore63 {
            get {
                return ResourceManager.GetString("QDPPNotificationForCore63", resourceCulture);
            }
        }
        
        public static string QDPPNotificationForCore7 {
            get {
                return ResourceManager.GetString("QDPPNotificationForCore7", resourceCulture);
            }
        }
        
        public static string QuantityOfLicenses {
            get {
                return ResourceManager.GetString("QuantityOfLicenses", resourceCulture);
            }
        }
        
        public static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        public static string Reason {
            get {
                return ResourceManager.GetString("Reason", resourceCulture);
            }
        }
        
        public static string Rebranding {
            get {
                return ResourceManager.GetString("Rebranding", resourceCulture);
            }
        }
        
        public static string Rebranding_company {
            get {
                return ResourceManager.GetString("Rebranding_company", resourceCulture);
            }
        }
        
        public static string Rebranding_contact {
            get {
                return ResourceManager.GetString("Rebranding_contact", resourceCulture);
            }
        }
        
        public static string Rebranding_email {
            get {
                return ResourceManager.GetString("Rebranding_email", resourceCulture);
            }
        }
        
        public static string Rebranding_phone {
            get {
                return ResourceManager.GetString("Rebranding_phone", resourceCulture);
            }
        }
        
        public static string Rebranding_supportLink {
            get {
                return ResourceManager.GetString("Rebranding_supportLink", resourceCulture);
            }
        }
        
        public static string RebrandingChanged {
            get {
                return ResourceManager.GetString("RebrandingChanged", resourceCulture);
            }
        }
        
        public static string RebrandingContactsError {
            get {
                return ResourceManager.GetString("RebrandingContactsError", resourceCulture);
            }
        }
        
        public static string RecordsPerPageLabel {
            get {
                return ResourceManager.GetString("RecordsPerPageLabel", resourceCulture);
            }
        }
        
        public static string RecoveryPasswordUrlHasBeenSentToUser {
            get {
                return ResourceManager.GetString("RecoveryPasswordUrlHasBeenSentToUser", resourceCulture);
            }
        }
        
        public static string ReferenceID {
            get {
                return ResourceManager.GetString("ReferenceID", resourceCulture);
            }
        }
    }
}
