namespace GarneNor.LicensePortal.Translations {
    using System;
    
    
    public partial class i18n {
        
        /// <summary>
        ///   Looks up a localized string similar to Tajikistan.
        /// </summary>
        public static string Tajikistan {
            get {
                return ResourceManager.GetString("Tajikistan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base.
        /// </summary>
        public static string TakeBase {
            get {
                return ResourceManager.GetString("TakeBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incremental.
        /// </summary>
        public static string TakeIncremental {
            get {
                return ResourceManager.GetString("TakeIncremental", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tanzania.
        /// </summary>
        public static string Tanzania {
            get {
                return ResourceManager.GetString("Tanzania", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target groups.
        /// </summary>
        public static string TargetGroups {
            get {
                return ResourceManager.GetString("TargetGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target user.
        /// </summary>
        public static string TargetUser {
            get {
                return ResourceManager.GetString("TargetUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target user has been found..
        /// </summary>
        public static string TargetUserFound {
            get {
                return ResourceManager.GetString("TargetUserFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target users.
        /// </summary>
        public static string TargetUsers {
            get {
                return ResourceManager.GetString("TargetUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Technical Documentation.
        /// </summary>
        public static string TechnicalDocumentation {
            get {
                return ResourceManager.GetString("TechnicalDocumentation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service temporary is unavailable due to high load. Please try again later..
        /// </summary>
        public static string TemporaryCacheErrorMessage {
            get {
                return ResourceManager.GetString("TemporaryCacheErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tennessee.
        /// </summary>
        public static string Tennessee {
            get {
                return ResourceManager.GetString("Tennessee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TB.
        /// </summary>
        public static string TeraByte {
            get {
                return ResourceManager.GetString("TeraByte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Texas.
        /// </summary>
        public static string Texas {
            get {
                return ResourceManager.GetString("Texas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to core(s).
        /// </summary>
        public static string Text_Core {
            get {
                return ResourceManager.GetString("Text_Core", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to core(s).
        /// </summary>
        public static string Text_Cores {
            get {
                return ResourceManager.GetString("Text_Cores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to subgroup(s).
        /// </summary>
        public static string Text_Subgroup {
            get {
                return ResourceManager.GetString("Text_Subgroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to subgroup(s).
        /// </summary>
        public static string Text_Subgroups {
            get {
                return ResourceManager.GetString("Text_Subgroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to user(s).
        /// </summary>
        public static string Text_User {
            get {
                return ResourceManager.GetString("Text_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to user(s).
        /// </summary>
        public static string Text_Users {
            get {
                return ResourceManager.GetString("Text_Users", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thailand.
        /// </summary>
        public static string Thailand {
            get {
                return ResourceManager.GetString("Thailand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The agent is blocked. Groups of blocked agents cannot be downgraded..
        /// </summary>
        public static string TheAgentIsBlocked {
            get {
                return ResourceManager.GetString("TheAgentIsBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Core and license have different types. 
        ///You can not gift a license for downgrading. You need to use another non-trial license..
        /// </summary>
        public static string TheCoreAndLicenseHaveDifferentProductTypes {
            get {
                return ResourceManager.GetString("TheCoreAndLicenseHaveDifferentProductTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The core is blocked. Groups of blocked cores cannot be downgraded..
        /// </summary>
        public static string TheCoreIsBlocked {
            get {
                return ResourceManager.GetString("TheCoreIsBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License problem: The core versions do not support constraints on which machines that can protect..
        /// </summary>
        public static string TheCoreVersionsDoNotSupportConstraints {
            get {
                return ResourceManager.GetString("TheCoreVersionsDoNotSupportConstraints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The group is blocked. Groups of blocked cores cannot be downgraded..
        /// </summary>
        public static string TheGroupIsBlocked {
            get {
                return ResourceManager.GetString("TheGroupIsBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This key doesn&apos;t have any additional constraints, such as expiration date..
        /// </summary>
        public static string TheKeyDoesntHaveAnyAdditionalConstraints {
            get {
                return ResourceManager.GetString("TheKeyDoesntHaveAnyAdditionalConstraints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The key has been resent.
        /// </summary>
        public static string TheKeyHasBeenResent {
            get {
                return ResourceManager.GetString("TheKeyHasBeenResent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The key was delivered by e-mail. You can re-send it if you didn&apos;t receive it..
        /// </summary>
        public static string TheKeyWasDeliveredByEmail {
            get {
                return ResourceManager.GetString("TheKeyWasDeliveredByEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The key doesn&apos;t exist..
        /// </summary>
        public static string TheKeyWasDoesntExists {
            get {
                return ResourceManager.GetString("TheKeyWasDoesntExists", resourceCulture);
            }
        }
        
        public static string TheLicenseTypeOrExpirationDateCanNotBeChanged {
            get {
                return ResourceManager.GetString("TheLicenseTypeOrExpirationDateCanNotBeChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The primary license cannot be validated against TIMS..
        /// </summary>
        public static string ThePrimaryLicenseCannotBeValidatedAgainsTIMS {
            get {
                return ResourceManager.GetString("ThePrimaryLicenseCannotBeValidatedAgainsTIMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no ability to add/remove extensions for Foglight..
        /// </summary>
        public static string ThereIsNoAbilityToAddRemoveExtensionsForFoglight {
            get {
                return ResourceManager.GetString("ThereIsNoAbilityToAddRemoveExtensionsForFoglight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no ability to manage licenses for Foglight. Instead, you have to use EntitlementManager..
        /// </summary>
        public static string ThereIsNoAbilityToManageLicensesForFoglight {
            get {
                return ResourceManager.GetString("ThereIsNoAbilityToManageLicensesForFoglight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The software does not contain any license information..
        /// </summary>
        public static string ThereIsNoLicense {
            get {
                return ResourceManager.GetString("ThereIsNoLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The role with the same name already exists..
        /// </summary>
        public static string TheRoleWithSameNameAlreadyExists {
            get {
                return ResourceManager.GetString("TheRoleWithSameNameAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The total amount of licenses exceeds the existing value..
        /// </summary>
        public static string TheTotalAmountOfLicensesExceedsTheExistingValue {
            get {
                return ResourceManager.GetString("TheTotalAmountOfLicensesExceedsTheExistingValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The version cannot be deleted..
        /// </summary>
        public static string TheVersionCannotBeDeleted {
            get {
                return ResourceManager.GetString("TheVersionCannotBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The version cannot be modified..
        /// </summary>
        public static string TheVersionCannotBeModified {
            get {
                return ResourceManager.GetString("TheVersionCannotBeModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This license is replication only..
        /// </summary>
        public static string ThisLicenseIsReplicationOnly {
            get {
                return ResourceManager.GetString("ThisLicenseIsReplicationOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This operation is available only for trial groups..
        /// </summary>
        public static string ThisOperationOnlyForTrialGroups {
            get {
                return ResourceManager.GetString("ThisOperationOnlyForTrialGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This software family does not support additional licenses..
        /// </summary>
        public static string ThisSoftwareDoesNotSupportAdditionalLicenses {
            get {
                return ResourceManager.GetString("ThisSoftwareDoesNotSupportAdditionalLicenses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This software does not support extension licenses..
        /// </summary>
        public static string ThisSoftwareDoesNotSupportExtensionLicenses {
            get {
                return ResourceManager.GetString("ThisSoftwareDoesNotSupportExtensionLicenses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time zone.
        /// </summary>
        public static string TimeZone {
            get {
                return ResourceManager.GetString("TimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync with TIMS.
        /// </summary>
        public static string TIMS_Sync {
            get {
                return ResourceManager.GetString("TIMS_Sync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronization with TIMS is limited during the Grace Period..
        /// </summary>
        public static string TIMS_SyncGracePeriodWarn {
            get {
                return ResourceManager.GetString("TIMS_SyncGracePeriodWarn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Togo.
        /// </summary>
        public static string Togo {
            get {
                return ResourceManager.GetString("Togo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tokelau.
        /// </summary>
        public static string Tokelau {
            get {
                return ResourceManager.GetString("Tokelau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Token is invalid.
        /// </summary>
        public static string TokenIsInvalid {
            get {
                return ResourceManager.GetString("TokenIsInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tonga.
        /// </summary>
        public static string Tonga {
            get {
                return ResourceManager.GetString("Tonga", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A top is already existed..
        /// </summary>
        public static string TopAlreadyExists {
            get {
                return ResourceManager.GetString("TopAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total machines.
        /// </summary>
        public static string TotalMachines {
            get {
                return ResourceManager.GetString("TotalMachines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total repo size on the Core:.
        /// </summary>
        public static string TotalRepositorySizeOnTheCore {
            get {
                return ResourceManager.GetString("TotalRepositorySizeOnTheCore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total space protected.
        /// </summary>
        public static string TotalSpaceProtected {
            get {
                return ResourceManager.GetString("TotalSpaceProtected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to to use this license key.
        /// </summary>
        public static string ToUseLicenseKey {
            get {
                return ResourceManager.GetString("ToUseLicenseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial.
        /// </summary>
        public static string Trial {
            get {
                return ResourceManager.GetString("Trial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial license was changed..
        /// </summary>
        public static string TrialChanged {
            get {
                return ResourceManager.GetString("TrialChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The trial period has expired. You can approach your partner or e-mail sales for assistance..
        /// </summary>
        public static string TrialExpired {
            get {
                return ResourceManager.GetString("TrialExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The trial will expire in {0} hour(s)..
        /// </summary>
        public static string TrialExpiresInFuture {
            get {
                return ResourceManager.GetString("TrialExpiresInFuture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The trial expires today in {0} hour(s)..
        /// </summary>
        public static string TrialExpiresToday {
            get {
                return ResourceManager.GetString("TrialExpiresToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial license was extended..
        /// </summary>
        public static string TrialExtendedMessage {
            get {
                return ResourceManager.GetString("TrialExtendedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial group.
        /// </summary>
        public static string TrialGroup {
            get {
                return ResourceManager.GetString("TrialGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial period.
        /// </summary>
        public static string TrialPeriod {
            get {
                return ResourceManager.GetString("TrialPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial license was prolonged..
        /// </summary>
        public static string TrialProlonged {
            get {
                return ResourceManager.GetString("TrialProlonged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial license was upgraded..
        /// </summary>
        public static string TrialUpgraded {
            get {
                return ResourceManager.GetString("TrialUpgraded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trinidad and Tobago.
        /// </summary>
        public static string TrinidadAndTobago {
            get {
                return ResourceManager.GetString("TrinidadAndTobago", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to True.
        /// </summary>
        public static string True {
            get {
                return ResourceManager.GetString("True", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tunisia.
        /// </summary>
        public static string Tunisia {
            get {
                return ResourceManager.GetString("Tunisia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turkmenistan.
        /// </summary>
        public static string Turkmenistan {
            get {
                return ResourceManager.GetString("Turkmenistan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turks and Caicos Islands.
        /// </summary>
        public static string TurksAndCaicosIsls {
            get {
                return ResourceManager.GetString("TurksAndCaicosIsls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuvalu.
        /// </summary>
        public static string Tuvalu {
            get {
                return ResourceManager.GetString("Tuvalu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two license were found with given service tags..
        /// </summary>
        public static string TwoLicenseFoundWithThisServiceTag {
            get {
                return ResourceManager.GetString("TwoLicenseFoundWithThisServiceTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uganda.
        /// </summary>
        public static string Uganda {
            get {
                return ResourceManager.GetString("Uganda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ukraine.
        /// </summary>
        public static string Ukraine {
            get {
                return ResourceManager.GetString("Ukraine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to detach software license..
        /// </summary>
        public static string UnableToDetachSoftwareLicense {
            get {
                return ResourceManager.GetString("UnableToDetachSoftwareLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find Checksum for core version.
        /// </summary>
        public static string UnableToFindChecksumForCoreVersion {
            get {
                return ResourceManager.GetString("UnableToFindChecksumForCoreVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unblock.
        /// </summary>
        public static string Unblock {
            get {
                return ResourceManager.GetString("Unblock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unblock and Downgrade.
        /// </summary>
        public static string UnblockAndDowngrade {
            get {
                return ResourceManager.GetString("UnblockAndDowngrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unblock and Pause Protection.
        /// </summary>
        public static string UnblockAndPauseProtection {
            get {
                return ResourceManager.GetString("UnblockAndPauseProtection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unblock and Resume Protection.
        /// </summary>
        public static string UnblockAndResumeProtection {
            get {
                return ResourceManager.GetString("UnblockAndResumeProtection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unblock Core.
        /// </summary>
        public static string UnblockCore {
            get {
                return ResourceManager.GetString("UnblockCore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to unblock {0} group?.
        /// </summary>
        public static string UnblockGroupConfirm {
            get {
                return ResourceManager.GetString("UnblockGroupConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Groups only.
        /// </summary>
        public static string UnblockGroupOnly {
            get {
                return ResourceManager.GetString("UnblockGroupOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Groups with subgroups.
        /// </summary>
        public static string UnblockGroupWithSubgroups {
            get {
                return ResourceManager.GetString("UnblockGroupWithSubgroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unblock Machine.
        /// </summary>
        public static string UnblockMachine {
            get {
                return ResourceManager.GetString("UnblockMachine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to unblock {0} machine?.
        /// </summary>
        public static string UnblockMachineConfirm {
            get {
                return ResourceManager.GetString("UnblockMachineConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unblock Multiple Cores.
        /// </summary>
        public static string UnblockMultipleCores {
            get {
                return ResourceManager.GetString("UnblockMultipleCores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to unblock {0} groups?.
        /// </summary>
        public static string UnblockMultipleGroupsConfirm {
            get {
                return ResourceManager.GetString("UnblockMultipleGroupsConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unblock Multiple Machines.
        /// </summary>
        public static string UnblockMultipleMachines {
            get {
                return ResourceManager.GetString("UnblockMultipleMachines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to unblock {0} machines?.
        /// </summary>
        public static string UnblockMultipleMachinesConfirm {
            get {
                return ResourceManager.GetString("UnblockMultipleMachinesConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error.
        /// </summary>
        public static string UnexpectedError {
            get {
                return ResourceManager.GetString("UnexpectedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected technical problem has occurred. We are most sorry for the inconvenience. Please refer to error event details.
        ///You also can find trace information in portal logs..
        /// </summary>
        public static string UnexpectedErrorOccurred {
            get {
                return ResourceManager.GetString("UnexpectedErrorOccurred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Unexpected Error Occurred.
        /// </summary>
        public static string UnexpectedErrorOccurredCapitalized {
            get {
                return ResourceManager.GetString("UnexpectedErrorOccurredCapitalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Un-Grandfather License.
        /// </summary>
        public static string UnGrandfathered {
            get {
                return ResourceManager.GetString("UnGrandfathered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to un-grandfather {0} license?.
        /// </summary>
        public static string UnGrandfatheredConfirmMessage {
            get {
                return ResourceManager.GetString("UnGrandfatheredConfirmMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Un-Grandfather.
        /// </summary>
        public static string UnGrandfatheredConfirmTitle {
            get {
                return ResourceManager.GetString("UnGrandfatheredConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to un-grandfather {0} licenses?.
        /// </summary>
        public static string UnGrandfatheredMultipleConfirmMessage {
            get {
                return ResourceManager.GetString("UnGrandfatheredMultipleConfirmMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Un-Grandfather.
        /// </summary>
        public static string UnGrandfatheredMultipleConfirmTitle {
            get {
                return ResourceManager.GetString("UnGrandfatheredMultipleConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to United Arab Emirates.
        /// </summary>
        public static string UnitedArabEmirates {
            get {
                return ResourceManager.GetString("UnitedArabEmirates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to United States.
        /// </summary>
        public static string UnitedStates {
            get {
                return ResourceManager.GetString("UnitedStates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown error.
        /// </summary>
        public static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown error code.
        /// </summary>
        public static string UnknownErrorCode {
            get {
                return ResourceManager.GetString("UnknownErrorCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown error code 0.
        /// </summary>
        public static string UnknownLicenseEntitlementSubsytemErrorCode_0 {
            get {
                return ResourceManager.GetString("UnknownLicenseEntitlementSubsytemErrorCode_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unrecognized license objective..
        /// </summary>
        public static string UnknownLicenseObjective {
            get {
                return ResourceManager.GetString("UnknownLicenseObjective", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown &quot;{0}&quot;.
        /// </summary>
        public static string UnknownStatus_Name {
            get {
                return ResourceManager.GetString("UnknownStatus_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlimited.
        /// </summary>
        public static string Unlimited {
            get {
                return ResourceManager.GetString("Unlimited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlimited.
        /// </summary>
        public static string UnlimitedCapacity {
            get {
                return ResourceManager.GetString("UnlimitedCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlimited license count for this group, because it is a trial group..
        /// </summary>
        public static string UnlimitedLicenseCount {
            get {
                return ResourceManager.GetString("UnlimitedLicenseCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agents.
        /// </summary>
        public static string uom_Agents {
            get {
                return ResourceManager.GetString("uom_Agents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hypervisor Sockets or Server.
        /// </summary>
        public static string uom_HypervisorSocketsOrServer {
            get {
                return ResourceManager.GetString("uom_HypervisorSocketsOrServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Number of Agents.
        /// </summary>
        public static string uom_MaxNumberOfAgentsForVMStandbyExport {
            get {
                return ResourceManager.GetString("uom_MaxNumberOfAgentsForVMStandbyExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Physical Agents.
        /// </summary>
        public static string uom_PhysicalAgents {
            get {
                return ResourceManager.GetString("uom_PhysicalAgents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protected Space.
        /// </summary>
        public static string uom_ProtectedSpace {
            get {
                return ResourceManager.GetString("uom_ProtectedSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repository Capacity.
        /// </summary>
        public static string uom_RepositoryCapacity {
            get {
                return ResourceManager.GetString("uom_RepositoryCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Virtual Agents.
        /// </summary>
        public static string uom_VirtualAgents {
            get {
                return ResourceManager.GetString("uom_VirtualAgents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update License Key.
        /// </summary>
        public static string UpdateLicenseKey {
            get {
                return ResourceManager.GetString("UpdateLicenseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Your Appliance with Instructions.
        /// </summary>
        public static string UpdateYourApplianceWithInstructions {
            get {
                return ResourceManager.GetString("UpdateYourApplianceWithInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade.
        /// </summary>
        public static string Upgrade {
            get {
                return ResourceManager.GetString("Upgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Machine.
        /// </summary>
        public static string UpgradeMachine {
            get {
                return ResourceManager.GetString("UpgradeMachine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to upgrade {0} machine?.
        /// </summary>
        public static string UpgradeMachineConfirm {
            get {
                return ResourceManager.GetString("UpgradeMachineConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Multiple Machines.
        /// </summary>
        public static string UpgradeMultipleMachines {
            get {
                return ResourceManager.GetString("UpgradeMultipleMachines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to upgrade {0} machines?.
        /// </summary>
        public static string UpgradeMultipleMachinesConfirm {
            get {
                return ResourceManager.GetString("UpgradeMultipleMachinesConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are using IE 8 or below Server defaults to 4 mb restrictions on reading file streams. Please upgrade IE conversion to strem will be 8mb..
        /// </summary>
        public static string UploadFileFromIE8Unabled {
            get {
                return ResourceManager.GetString("UploadFileFromIE8Unabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Urgent issues.
        /// </summary>
        public static string UrgentIssues {
            get {
                return ResourceManager.GetString("UrgentIssues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Url.
        /// </summary>
        public static string Url {
            get {
                return ResourceManager.GetString("Url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uruguay.
        /// </summary>
        public static string Uruguay {
            get {
                return ResourceManager.GetString("Uruguay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used capacity.
        /// </summary>
        public static string UsedCapacityLicensePool {
            get {
                return ResourceManager.GetString("UsedCapacityLicensePool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used Master License Pool.
        /// </summary>
        public static string UsedEnterpriseLicensePool {
            get {
                return ResourceManager.GetString("UsedEnterpriseLicensePool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used {0}.
        /// </summary>
        public static string UsedLicensePool {
            get {
                return ResourceManager.GetString("UsedLicensePool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used of {0}.
        /// </summary>
        public static string UsedOf {
            get {
                return ResourceManager.GetString("UsedOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used %.
        /// </summary>
        public static string UsedPercent {
            get {
                return ResourceManager.GetString("UsedPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used Physical.
        /// </summary>
        public static string UsedPhysical {
            get {
                return ResourceManager.GetString("UsedPhysical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used Physical License Pool.
        /// </summary>
        public static string UsedPhysicalPool {
            get {
                return ResourceManager.GetString("UsedPhysicalPool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Converted (used) volumes space.
        /// </summary>
        public static string UsedProtectedVolumesSpace {
            get {
                return ResourceManager.GetString("UsedProtectedVolumesSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used of available {0}.
        /// </summary>
        public static string UsedRepoCapacity {
            get {
                return ResourceManager.GetString("UsedRepoCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used of available {0}%.
        /// </summary>
        public static string UsedRepoCapacityJs {
            get {
                return ResourceManager.GetString("UsedRepoCapacityJs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used TB.
        /// </summary>
        public static string UsedTB {
            get {
                return ResourceManager.GetString("UsedTB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used Virtual.
        /// </summary>
        public static string UsedVirtual {
            get {
                return ResourceManager.GetString("UsedVirtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used Virtual License Pool.
        /// </summary>
        public static string UsedVirtualMachineLicensePool {
            get {
                return ResourceManager.GetString("UsedVirtualMachineLicensePool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used Virtual License Pool.
        /// </summary>
        public static string UsedVirtualPool {
            get {
                return ResourceManager.GetString("UsedVirtualPool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use license number.
        /// </summary>
        public static string UseLicenseNumber {
            get {
                return ResourceManager.GetString("UseLicenseNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User has been activated..
        /// </summary>
        public static string UserActivated {
            get {
                return ResourceManager.GetString("UserActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User has been added..
        /// </summary>
        public static string UserAdded {
            get {
                return ResourceManager.GetString("UserAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User has been approved..
        /// </summary>
        public static string UserApproved {
            get {
                return ResourceManager.GetString("UserApproved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User cannot be assigned to this role because he is group owner..
        /// </summary>
        public static string UserCanNotBeAssignedToThisRoleBecauseHeIsGroupOwner {
            get {
                return ResourceManager.GetString("UserCanNotBeAssignedToThisRoleBecauseHeIsGroupOwner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User has been deleted..
        /// </summary>
        public static string UserDeleted {
            get {
                return ResourceManager.GetString("UserDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User has been denied..
        /// </summary>
        public static string UserDenied {
            get {
                return ResourceManager.GetString("UserDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User group role changed..
        /// </summary>
        public static string UserGroupRoleChanged {
            get {
                return ResourceManager.GetString("UserGroupRoleChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please, input secondary email, and settings for email notification..
        /// </summary>
        public static string UserInfoWizardStepDescription {
            get {
                return ResourceManager.GetString("UserInfoWizardStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email notification settings.
        /// </summary>
        public static string UserInfoWizardStepTitle {
            get {
                return ResourceManager.GetString("UserInfoWizardStepTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username.
        /// </summary>
        public static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User not found.
        /// </summary>
        public static string UserNotFound {
            get {
                return ResourceManager.GetString("UserNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User password changed..
        /// </summary>
        public static string UserPasswordChanged {
            get {
                return ResourceManager.GetString("UserPasswordChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Registration.
        /// </summary>
        public static string UserRegistration {
            get {
                return ResourceManager.GetString("UserRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your registration request hasn&apos;t been approved yet..
        /// </summary>
        public static string UserRegistrationHasNotBeenApprovedYet {
            get {
                return ResourceManager.GetString("UserRegistrationHasNotBeenApprovedYet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User has been rejected..
        /// </summary>
        public static string UserRejected {
            get {
                return ResourceManager.GetString("UserRejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User has been restored..
        /// </summary>
        public static string UserRestored {
            get {
                return ResourceManager.GetString("UserRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User role changed..
        /// </summary>
        public static string UserRoleChanged {
            get {
                return ResourceManager.GetString("UserRoleChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users.
        /// </summary>
        public static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User(s) of &apos;{0}&apos;.
        /// </summary>
        public static string UsersGroupFormat {
            get {
                return ResourceManager.GetString("UsersGroupFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User should contain at least one role..
        /// </summary>
        public static string UserShouldContainAtLeastOneRole {
            get {
                return ResourceManager.GetString("UserShouldContainAtLeastOneRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users of.
        /// </summary>
        public static string UsersOf {
            get {
                return ResourceManager.GetString("UsersOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User was added..
        /// </summary>
        public static string UserWasAdded {
            get {
                return ResourceManager.GetString("UserWasAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User was already activated..
        /// </summary>
        public static string UserWasAlreadyActivated {
            get {
                return ResourceManager.GetString("UserWasAlreadyActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User was already approved..
        /// </summary>
        public static string UserWasAlreadyApproved {
            get {
                return ResourceManager.GetString("UserWasAlreadyApproved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User was already disapproved..
        /// </summary>
        public static string UserWasAlreadyDisapproved {
            get {
                return ResourceManager.GetString("UserWasAlreadyDisapproved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User was deleted..
        /// </summary>
        public static string UserWasDeleted {
            get {
                return ResourceManager.GetString("UserWasDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utah.
        /// </summary>
        public static string Utah {
            get {
                return ResourceManager.GetString("Utah", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 12:00 AM (Midnight).
        /// </summary>
        public static string UTC_12AM {
            get {
                return ResourceManager.GetString("UTC_12AM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uzbekistan.
        /// </summary>
        public static string Uzbekistan {
            get {
                return ResourceManager.GetString("Uzbekistan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid.
        /// </summary>
        public static string Valid {
            get {
                return ResourceManager.GetString("Valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value cannot be negative..
        /// </summary>
        public static string ValueCannotBeNegative {
            get {
                return ResourceManager.GetString("ValueCannotBeNegative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value cannot be null or empty..
        /// </summary>
        public static string ValueCannotBeNullOrEmpty {
            get {
                return ResourceManager.GetString("ValueCannotBeNullOrEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to days.
        /// </summary>
        public static string ValueInDays {
            get {
                return ResourceManager.GetString("ValueInDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to hours.
        /// </summary>
        public static string ValueInHours {
            get {
                return ResourceManager.GetString("ValueInHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vanuatu.
        /// </summary>
        public static string Vanuatu {
            get {
                return ResourceManager.GetString("Vanuatu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vatican City State.
        /// </summary>
        public static string VaticanCityState {
            get {
                return ResourceManager.GetString("VaticanCityState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Venezuela.
        /// </summary>
        public static string Venezuela {
            get {
                return ResourceManager.GetString("Venezuela", resourceCulture);
            }
        }
        
        public static string Vermont {
            get {
                return ResourceManager.GetString("Vermont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use this setting when securing version 5.3.2, 5.3.0, 5.2.12 or 5.2.11 Cores..
        /// </summary>
        public static string Version_hint {
            get {
                return ResourceManager.GetString("Version_hint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 5.4.1.
        /// </summary>
        public static string Version541 {
            get {
                return ResourceManager.GetString("Version541", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 5.4.2 and higher.
        /// </summary>
        public static string Version542AndHigher {
            get {
                return ResourceManager.GetString("Version542AndHigher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 6.0.1 and higher.
        /// </summary>
        public static string Version601 {
            get {
                return ResourceManager.GetString("Version601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 6.0.2 and higher.
        /// </summary>
        public static string Version602 {
            get {
                return ResourceManager.GetString("Version602", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 6.2 and higher.
        /// </summary>
        public static string Version620 {
            get {
                return ResourceManager.GetString("Version620", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 6.3 and higher.
        /// </summary>
        public static string Version630 {
            get {
                return ResourceManager.GetString("Version630", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 6.4 and higher.
        /// </summary>
        public static string Version640 {
            get {
                return ResourceManager.GetString("Version640", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 7.1 and higher.
        /// </summary>
        public static string Version710 {
            get {
                return ResourceManager.GetString("Version710", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to and later.
        /// </summary>
        public static string VersionAndLater {
            get {
                return ResourceManager.GetString("VersionAndLater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version lower than 5.4.1.
        /// </summary>
        public static string VersionLowerThan541 {
            get {
                return ResourceManager.GetString("VersionLowerThan541", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vietnam.
        /// </summary>
        public static string Vietnam {
            get {
                return ResourceManager.GetString("Vietnam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View agents which are related to the group..
        /// </summary>
        public static string ViewAgents_Description {
            get {
                return ResourceManager.GetString("ViewAgents_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are running out of an Agent License. Please contact your software vendor to buy more licenses for this product..
        /// </summary>
        public static string ViewAgents_Error {
            get {
                return ResourceManager.GetString("ViewAgents_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agents.
        /// </summary>
        public static string ViewAgents_Name {
            get {
                return ResourceManager.GetString("ViewAgents_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View cores which are related to this group..
        /// </summary>
        public static string ViewCores_Description {
            get {
                return ResourceManager.GetString("ViewCores_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no core&apos;s license to protect your agents. Please download and install the latest version of the core..
        /// </summary>
        public static string ViewCores_Error {
            get {
                return ResourceManager.GetString("ViewCores_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cores.
        /// </summary>
        public static string ViewCores_Name {
            get {
                return ResourceManager.GetString("ViewCores_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard that represents high-level overview of products, days up to expiration and usage levels..
        /// </summary>
        public static string ViewDashboard_Description {
            get {
                return ResourceManager.GetString("ViewDashboard_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are running out of one or more licenses. Please contact your software vendor to buy more licenses for these products..
        /// </summary>
        public static string ViewDashboard_Error {
            get {
                return ResourceManager.GetString("ViewDashboard_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard.
        /// </summary>
        public static string ViewDashboard_Name {
            get {
                return ResourceManager.GetString("ViewDashboard_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Details.
        /// </summary>
        public static string ViewEventMsgBox_ShowDetails {
            get {
                return ResourceManager.GetString("ViewEventMsgBox_ShowDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Stack Trace.
        /// </summary>
        public static string ViewEventMsgBox_ShowStackTrace {
            get {
                return ResourceManager.GetString("ViewEventMsgBox_ShowStackTrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View global reports about groups and software products usages..
        /// </summary>
        public static string ViewGlobalReports_Description {
            get {
                return ResourceManager.GetString("ViewGlobalReports_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while generating. Please, provide information about error to support staff..
        /// </summary>
        public static string ViewGlobalReports_Error {
            get {
                return ResourceManager.GetString("ViewGlobalReports_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Global reports.
        /// </summary>
        public static string ViewGlobalReports_Name {
            get {
                return ResourceManager.GetString("ViewGlobalReports_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View group;s associated agents and cores. Please note, that, group is a virtual folder, that is used for combining LP assets..
        /// </summary>
        public static string ViewGroupAndSubgroups_Description {
            get {
                return ResourceManager.GetString("ViewGroupAndSubgroups_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are running out of license. Please contact your software vendor to buy more licenses for this product..
        /// </summary>
        public static string ViewGroupAndSubgroups_Error {
            get {
                return ResourceManager.GetString("ViewGroupAndSubgroups_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group&apos;s assets.
        /// </summary>
        public static string ViewGroupAndSubgroups_Name {
            get {
                return ResourceManager.GetString("ViewGroupAndSubgroups_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View group settings, that include products&apos; features and behavior..
        /// </summary>
        public static string ViewGroupSettings_Description {
            get {
                return ResourceManager.GetString("ViewGroupSettings_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred during getting software family. Please, refer to event log..
        /// </summary>
        public static string ViewGroupSettings_Error {
            get {
                return ResourceManager.GetString("ViewGroupSettings_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string ViewGroupSettings_Name {
            get {
                return ResourceManager.GetString("ViewGroupSettings_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View only active jobs for selected group..
        /// </summary>
        public static string ViewJobs_Description {
            get {
                return ResourceManager.GetString("ViewJobs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It is not possible to get information about jobs for NP/H. Jobs is not visible..
        /// </summary>
        public static string ViewJobs_Error {
            get {
                return ResourceManager.GetString("ViewJobs_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jobs.
        /// </summary>
        public static string ViewJobs_Name {
            get {
                return ResourceManager.GetString("ViewJobs_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View license information for selected product in group..
        /// </summary>
        public static string ViewLicense_Description {
            get {
                return ResourceManager.GetString("ViewLicense_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are running out of license. Please contact your software vendor to buy more licenses for this product..
        /// </summary>
        public static string ViewLicense_Error {
            get {
                return ResourceManager.GetString("ViewLicense_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License.
        /// </summary>
        public static string ViewLicense_Name {
            get {
                return ResourceManager.GetString("ViewLicense_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View license event logs..
        /// </summary>
        public static string ViewLogs_Description {
            get {
                return ResourceManager.GetString("ViewLogs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred during modifying settings. Please, contact support staff..
        /// </summary>
        public static string ViewLogs_Error {
            get {
                return ResourceManager.GetString("ViewLogs_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logs.
        /// </summary>
        public static string ViewLogs_Name {
            get {
                return ResourceManager.GetString("ViewLogs_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Name.
        /// </summary>
        public static string ViewNPHKeyGenerated_AccountName {
            get {
                return ResourceManager.GetString("ViewNPHKeyGenerated_AccountName", resourceCulture);
            }
        }
    }
}
