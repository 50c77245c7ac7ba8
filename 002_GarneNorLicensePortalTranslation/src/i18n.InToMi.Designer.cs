namespace GarneNor.LicensePortal.Translations
{
    using System;
    
    
    public partial class i18n {
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invite {0} machines.
        /// </summary>
        public static string InviteMultiple {
            get {
                return ResourceManager.GetString("InviteMultiple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mixed group relation is not supported by core version earlier than {0}.
        /// </summary>
        public static string InviteToMixedRoot {
            get {
                return ResourceManager.GetString("InviteToMixedRoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Iowa.
        /// </summary>
        public static string Iowa {
            get {
                return ResourceManager.GetString("Iowa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IP Address.
        /// </summary>
        public static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Iraq.
        /// </summary>
        public static string Iraq {
            get {
                return ResourceManager.GetString("Iraq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ireland.
        /// </summary>
        public static string Ireland {
            get {
                return ResourceManager.GetString("Ireland", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Is an APO/FPO.
        /// </summary>
        public static string IsAPOS {
            get {
                return ResourceManager.GetString("IsAPOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Isle of Man.
        /// </summary>
        public static string IsleOfMan {
            get {
                return ResourceManager.GetString("IsleOfMan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This repository is not yet full enough to generate current recommendation.
        /// </summary>
        public static string IsNotFullYet {
            get {
                return ResourceManager.GetString("IsNotFullYet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Israel.
        /// </summary>
        public static string Israel {
            get {
                return ResourceManager.GetString("Israel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Italy.
        /// </summary>
        public static string Italy {
            get {
                return ResourceManager.GetString("Italy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cote D&apos;Ivoire (Ivory Coast).
        /// </summary>
        public static string IvoryCoast {
            get {
                return ResourceManager.GetString("IvoryCoast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Jamaica.
        /// </summary>
        public static string Jamaica {
            get {
                return ResourceManager.GetString("Jamaica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Japan.
        /// </summary>
        public static string Japan {
            get {
                return ResourceManager.GetString("Japan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Javelin tags have been added..
        /// </summary>
        public static string Javelin_TagsHaveBeenAdded {
            get {
                return ResourceManager.GetString("Javelin_TagsHaveBeenAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Jersey Island.
        /// </summary>
        public static string JerseyIsland {
            get {
                return ResourceManager.GetString("JerseyIsland", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Job name.
        /// </summary>
        public static string JobName {
            get {
                return ResourceManager.GetString("JobName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Jobs.
        /// </summary>
        public static string Jobs {
            get {
                return ResourceManager.GetString("Jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Portal - Jobs.
        /// </summary>
        public static string JobsPageBrowserTab_Title {
            get {
                return ResourceManager.GetString("JobsPageBrowserTab_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Jobs.
        /// </summary>
        public static string JobsPageTitle {
            get {
                return ResourceManager.GetString("JobsPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Jordan.
        /// </summary>
        public static string Jordan {
            get {
                return ResourceManager.GetString("Jordan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Kansas.
        /// </summary>
        public static string Kansas {
            get {
                return ResourceManager.GetString("Kansas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Kazakhstan.
        /// </summary>
        public static string Kazakhstan {
            get {
                return ResourceManager.GetString("Kazakhstan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Keep agents in the blocked state until you manually allow them to run (in case they are updated).
        /// </summary>
        public static string KeepAgentsBlocked {
            get {
                return ResourceManager.GetString("KeepAgentsBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Kentucky.
        /// </summary>
        public static string Kentucky {
            get {
                return ResourceManager.GetString("Kentucky", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Kenya.
        /// </summary>
        public static string Kenya {
            get {
                return ResourceManager.GetString("Kenya", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key.
        /// </summary>
        public static string Key {
            get {
                return ResourceManager.GetString("Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key Details.
        /// </summary>
        public static string KeyDetails {
            get {
                return ResourceManager.GetString("KeyDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Please enter key information.
        /// </summary>
        public static string KeyInfoWizardStepDescription {
            get {
                return ResourceManager.GetString("KeyInfoWizardStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key info.
        /// </summary>
        public static string KeyInfoWizardStepTitle {
            get {
                return ResourceManager.GetString("KeyInfoWizardStepTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Kilobyte.
        /// </summary>
        public static string Kilobyte {
            get {
                return ResourceManager.GetString("Kilobyte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Kiribati.
        /// </summary>
        public static string Kiribati {
            get {
                return ResourceManager.GetString("Kiribati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Kuwait.
        /// </summary>
        public static string Kuwait {
            get {
                return ResourceManager.GetString("Kuwait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Language.
        /// </summary>
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Laos.
        /// </summary>
        public static string Laos {
            get {
                return ResourceManager.GetString("Laos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Last contact.
        /// </summary>
        public static string LastContact {
            get {
                return ResourceManager.GetString("LastContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Last executed.
        /// </summary>
        public static string LastExecuted {
            get {
                return ResourceManager.GetString("LastExecuted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Last heartbeat.
        /// </summary>
        public static string LastHeartbeat {
            get {
                return ResourceManager.GetString("LastHeartbeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Last login.
        /// </summary>
        public static string LastLogin {
            get {
                return ResourceManager.GetString("LastLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Last modified.
        /// </summary>
        public static string LastModified {
            get {
                return ResourceManager.GetString("LastModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последний месяц.
        /// </summary>
        public static string LastMonth {
            get {
                return ResourceManager.GetString("LastMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Last name.
        /// </summary>
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последний квартал.
        /// </summary>
        public static string LastQuarter {
            get {
                return ResourceManager.GetString("LastQuarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последняя неделя.
        /// </summary>
        public static string LastWeek {
            get {
                return ResourceManager.GetString("LastWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последний год.
        /// </summary>
        public static string LastYear {
            get {
                return ResourceManager.GetString("LastYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Try to run it later (after 5 minutes).
        /// </summary>
        public static string Later541 {
            get {
                return ResourceManager.GetString("Later541", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Try to run it later (after 15 minutes).
        /// </summary>
        public static string Later542 {
            get {
                return ResourceManager.GetString("Later542", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Try to run it later (after 30 minutes).
        /// </summary>
        public static string Later543 {
            get {
                return ResourceManager.GetString("Later543", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Try to run it later (after 1 hour).
        /// </summary>
        public static string Later60 {
            get {
                return ResourceManager.GetString("Later60", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Latvia.
        /// </summary>
        public static string Latvia {
            get {
                return ResourceManager.GetString("Latvia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Launch Core.
        /// </summary>
        public static string LaunchCore {
            get {
                return ResourceManager.GetString("LaunchCore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Launch Startup Guide.
        /// </summary>
        public static string LaunchStartupGuide {
            get {
                return ResourceManager.GetString("LaunchStartupGuide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Lebanon.
        /// </summary>
        public static string Lebanon {
            get {
                return ResourceManager.GetString("Lebanon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Legacy key.
        /// </summary>
        public static string LegacyKey {
            get {
                return ResourceManager.GetString("LegacyKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку о том, что лицензионные ключи устаревшей версии (ниже 4.x) не поддерживаются.
        /// </summary>
        public static string LegacyKeyIsNotSupported {
            get {
                return ResourceManager.GetString("LegacyKeyIsNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Key.
        /// </summary>
        public static string LegacyLicenseKey {
            get {
                return ResourceManager.GetString("LegacyLicenseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Legal Notices.
        /// </summary>
        public static string LegalNotices {
            get {
                return ResourceManager.GetString("LegalNotices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Lesotho.
        /// </summary>
        public static string Lesotho {
            get {
                return ResourceManager.GetString("Lesotho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Liberia.
        /// </summary>
        public static string Liberia {
            get {
                return ResourceManager.GetString("Liberia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Libya.
        /// </summary>
        public static string Libya {
            get {
                return ResourceManager.GetString("Libya", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License.
        /// </summary>
        public static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License is already detached from activation.
        /// </summary>
        public static string LicenseAlreadyDetached {
            get {
                return ResourceManager.GetString("LicenseAlreadyDetached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Repository capablility (Tb):.
        /// </summary>
        public static string LicenseCapacityTB {
            get {
                return ResourceManager.GetString("LicenseCapacityTB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License constraints.
        /// </summary>
        public static string LicenseConstraintsForCore {
            get {
                return ResourceManager.GetString("LicenseConstraintsForCore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Repository capablility (TB):.
        /// </summary>
        public static string LicensedRepoCapacityTB {
            get {
                return ResourceManager.GetString("LicensedRepoCapacityTB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Repository capability (TB).
        /// </summary>
        public static string LicensedRepoCapacityTBJs {
            get {
                return ResourceManager.GetString("LicensedRepoCapacityTBJs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maintenance expires:.
        /// </summary>
        public static string LicenseExpirationDate {
            get {
                return ResourceManager.GetString("LicenseExpirationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maintenance expired.
        /// </summary>
        public static string LicenseExpirationDateJs {
            get {
                return ResourceManager.GetString("LicenseExpirationDateJs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0} License Type expires:.
        /// </summary>
        public static string LicenseExpires {
            get {
                return ResourceManager.GetString("LicenseExpires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Key.
        /// </summary>
        public static string LicenseKey {
            get {
                return ResourceManager.GetString("LicenseKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License not found.
        /// </summary>
        public static string LicenseNotFound {
            get {
                return ResourceManager.GetString("LicenseNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Number.
        /// </summary>
        public static string LicenseNumber {
            get {
                return ResourceManager.GetString("LicenseNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Number.
        /// </summary>
        public static string LicenseNumberHelpTitle {
            get {
                return ResourceManager.GetString("LicenseNumberHelpTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This License Number is already bound to another core. To use it you should detach License Number from previous binding. This action is available within Core administration panel..
        /// </summary>
        public static string LicenseNumberInUseExtendedMessage {
            get {
                return ResourceManager.GetString("LicenseNumberInUseExtendedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Number not found..
        /// </summary>
        public static string LicenseNumberNotFound {
            get {
                return ResourceManager.GetString("LicenseNumberNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License number or service tag.
        /// </summary>
        public static string LicenseNumberOrServiceTag {
            get {
                return ResourceManager.GetString("LicenseNumberOrServiceTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  This License Number or Service tag is already bound to another core.
        ///To use it you should detach it from that core using Core administration panel..
        /// </summary>
        public static string LicenseNumberOrServiceTagInUseExtendedMessage {
            get {
                return ResourceManager.GetString("LicenseNumberOrServiceTagInUseExtendedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Number.
        /// </summary>
        public static string LicenseNumberOrServiceTagTitle {
            get {
                return ResourceManager.GetString("LicenseNumberOrServiceTagTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Numbers.
        /// </summary>
        public static string LicenseNumbers {
            get {
                return ResourceManager.GetString("LicenseNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DoubleClick to add a selected License Number to a selected License Pool.
        /// </summary>
        public static string LicenseNumbersActionHint {
            get {
                return ResourceManager.GetString("LicenseNumbersActionHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ok! License Numbers have been moved successfully..
        /// </summary>
        public static string LicenseNumbersHaveBeenMovedSuccessfully {
            get {
                return ResourceManager.GetString("LicenseNumbersHaveBeenMovedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Numbers with different product types cannot be used together.
        ///Please use valid License Numbers file or try to clear currently loaded License Numbers to upload new licenses..
        /// </summary>
        public static string LicenseNumbersWithDifferentProductTypesCannotBeUsedTogether {
            get {
                return ResourceManager.GetString("LicenseNumbersWithDifferentProductTypesCannotBeUsedTogether", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License of.
        /// </summary>
        public static string LicenseOf {
            get {
                return ResourceManager.GetString("LicenseOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License of page.
        /// </summary>
        public static string LicenseOfPage {
            get {
                return ResourceManager.GetString("LicenseOfPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Pool.
        /// </summary>
        public static string LicensePool {
            get {
                return ResourceManager.GetString("LicensePool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Available.
        /// </summary>
        public static string LicensePoolAvailable {
            get {
                return ResourceManager.GetString("LicensePoolAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ok! License Pool has been changed..
        /// </summary>
        public static string LicensePoolChanged {
            get {
                return ResourceManager.GetString("LicensePoolChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maximum number of licenses is exceeded. Ensure that each tenant has sufficient number of licenses in Licensing tab of Organization Management screen..
        /// </summary>
        public static string LicensePoolExceeded {
            get {
                return ResourceManager.GetString("LicensePoolExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Reached limit.
        /// </summary>
        public static string LicensePoolReachedLimit {
            get {
                return ResourceManager.GetString("LicensePoolReachedLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Reserved.
        /// </summary>
        public static string LicensePoolReserved {
            get {
                return ResourceManager.GetString("LicensePoolReserved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License pools.
        /// </summary>
        public static string LicensePools {
            get {
                return ResourceManager.GetString("LicensePools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Used.
        /// </summary>
        public static string LicensePoolUsed {
            get {
                return ResourceManager.GetString("LicensePoolUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на About.
        /// </summary>
        public static string LicensePortalAbout {
            get {
                return ResourceManager.GetString("LicensePortalAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Stands for License Portal abstractions, hiding a services topology Core needs to be shipped by..
        /// </summary>
        public static string LicensePortalDescription {
            get {
                return ResourceManager.GetString("LicensePortalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License membership provider.
        /// </summary>
        public static string LicensePortalMembershipProvider {
            get {
                return ResourceManager.GetString("LicensePortalMembershipProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Portal.
        /// </summary>
        public static string LicensePortalTitle {
            get {
                return ResourceManager.GetString("LicensePortalTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Please enter license settings.
        /// </summary>
        public static string LicenseSettingsWizardStepDescription {
            get {
                return ResourceManager.GetString("LicenseSettingsWizardStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Settings.
        /// </summary>
        public static string LicenseSettingsWizardStepTitle {
            get {
                return ResourceManager.GetString("LicenseSettingsWizardStepTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Type.
        /// </summary>
        public static string LicenseType {
            get {
                return ResourceManager.GetString("LicenseType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Enterprise.
        /// </summary>
        public static string LicenseTypeEnum_Enterprise {
            get {
                return ResourceManager.GetString("LicenseTypeEnum_Enterprise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Subscription.
        /// </summary>
        public static string LicenseTypeEnum_Subscription {
            get {
                return ResourceManager.GetString("LicenseTypeEnum_Subscription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Trial.
        /// </summary>
        public static string LicenseTypeEnum_Trial {
            get {
                return ResourceManager.GetString("LicenseTypeEnum_Trial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Undefined.
        /// </summary>
        public static string LicenseTypeEnum_Undefined {
            get {
                return ResourceManager.GetString("LicenseTypeEnum_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Transmitting.
        /// </summary>
        public static string LicenseTypeReplication {
            get {
                return ResourceManager.GetString("LicenseTypeReplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This operation is not supported for license of mixed type..
        /// </summary>
        public static string LicenseUnavailableForMixed {
            get {
                return ResourceManager.GetString("LicenseUnavailableForMixed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License key:.
        /// </summary>
        public static string LicenseUse {
            get {
                return ResourceManager.GetString("LicenseUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Licensing.
        /// </summary>
        public static string Licensing {
            get {
                return ResourceManager.GetString("Licensing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Width: 280px.
        /// </summary>
        public static string LicensingDialogWidth {
            get {
                return ResourceManager.GetString("LicensingDialogWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Liechtenstein.
        /// </summary>
        public static string Liechtenstein {
            get {
                return ResourceManager.GetString("Liechtenstein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Limit to.
        /// </summary>
        public static string LimitTo {
            get {
                return ResourceManager.GetString("LimitTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Linux LiveCD.
        /// </summary>
        public static string LinuxLiveCDDisplayName {
            get {
                return ResourceManager.GetString("LinuxLiveCDDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Lithuania.
        /// </summary>
        public static string Lithuania {
            get {
                return ResourceManager.GetString("Lithuania", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading....
        /// </summary>
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Locale Name.
        /// </summary>
        public static string LocaleName {
            get {
                return ResourceManager.GetString("LocaleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Localized Version.
        /// </summary>
        public static string LocalizedVersion {
            get {
                return ResourceManager.GetString("LocalizedVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Login.
        /// </summary>
        public static string LogIn {
            get {
                return ResourceManager.GetString("LogIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Login failed.
        /// </summary>
        public static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Login Success.
        /// </summary>
        public static string LoginSuccess {
            get {
                return ResourceManager.GetString("LoginSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Logout.
        /// </summary>
        public static string LogOut {
            get {
                return ResourceManager.GetString("LogOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Logs.
        /// </summary>
        public static string Logs {
            get {
                return ResourceManager.GetString("Logs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Louisiana.
        /// </summary>
        public static string Louisiana {
            get {
                return ResourceManager.GetString("Louisiana", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на LuceneBatchSizeInRows.
        /// </summary>
        public static string LuceneBatchSizeInRows {
            get {
                return ResourceManager.GetString("LuceneBatchSizeInRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Luxembourg.
        /// </summary>
        public static string Luxembourg {
            get {
                return ResourceManager.GetString("Luxembourg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Macao, S.A.R. of China.
        /// </summary>
        public static string Macao {
            get {
                return ResourceManager.GetString("Macao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Macedonia.
        /// </summary>
        public static string Macedonia {
            get {
                return ResourceManager.GetString("Macedonia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Machine Name.
        /// </summary>
        public static string MachineName {
            get {
                return ResourceManager.GetString("MachineName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Machines.
        /// </summary>
        public static string Machines {
            get {
                return ResourceManager.GetString("Machines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0} machines.
        /// </summary>
        public static string MachinesOf {
            get {
                return ResourceManager.GetString("MachinesOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Machines of group.
        /// </summary>
        public static string MachinesOfGroup {
            get {
                return ResourceManager.GetString("MachinesOfGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Machine Type.
        /// </summary>
        public static string MachineType {
            get {
                return ResourceManager.GetString("MachineType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Madagascar.
        /// </summary>
        public static string Madagascar {
            get {
                return ResourceManager.GetString("Madagascar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maine.
        /// </summary>
        public static string Maine {
            get {
                return ResourceManager.GetString("Maine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maintenance.
        /// </summary>
        public static string Maintenance {
            get {
                return ResourceManager.GetString("Maintenance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maintenance expires.
        /// </summary>
        public static string MaintenanceExpires {
            get {
                return ResourceManager.GetString("MaintenanceExpires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Malawi.
        /// </summary>
        public static string Malawi {
            get {
                return ResourceManager.GetString("Malawi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Malaysia.
        /// </summary>
        public static string Malaysia {
            get {
                return ResourceManager.GetString("Malaysia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maldives.
        /// </summary>
        public static string Maldives {
            get {
                return ResourceManager.GetString("Maldives", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mali.
        /// </summary>
        public static string Mali {
            get {
                return ResourceManager.GetString("Mali", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Malta.
        /// </summary>
        public static string Malta {
            get {
                return ResourceManager.GetString("Malta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Download the LL agent to machines you want to be backed up.
        /// </summary>
        public static string ManageAgents_Description {
            get {
                return ResourceManager.GetString("ManageAgents_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Agents Loading Error.
        /// </summary>
        public static string ManageAgents_Error {
            get {
                return ResourceManager.GetString("ManageAgents_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Agents.
        /// </summary>
        public static string ManageAgents_Name {
            get {
                return ResourceManager.GetString("ManageAgents_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Configuration.
        /// </summary>
        public static string ManageApplianceLicense {
            get {
                return ResourceManager.GetString("ManageApplianceLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Setup your default metadata settings and activation limit settings..
        /// </summary>
        public static string ManageApplianceLicense_Description {
            get {
                return ResourceManager.GetString("ManageApplianceLicense_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Configure Metadata and Activation Limit.
        /// </summary>
        public static string ManageApplianceLicense_Error {
            get {
                return ResourceManager.GetString("ManageApplianceLicense_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manage billing plans.
        /// </summary>
        public static string ManageBillingPlans_Description {
            get {
                return ResourceManager.GetString("ManageBillingPlans_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Billing Plans Loading Error.
        /// </summary>
        public static string ManageBillingPlans_Error {
            get {
                return ResourceManager.GetString("ManageBillingPlans_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Billing Plans.
        /// </summary>
        public static string ManageBillingPlans_Name {
            get {
                return ResourceManager.GetString("ManageBillingPlans_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Channels.
        /// </summary>
        public static string ManageChannels {
            get {
                return ResourceManager.GetString("ManageChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Choose the update channel you prefer: either stable (change = 0), beta (change = 100), CI (change = 400) or smth else..
        /// </summary>
        public static string ManageChannels_Description {
            get {
                return ResourceManager.GetString("ManageChannels_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Update Channels Loading Error.
        /// </summary>
        public static string ManageChannels_Error {
            get {
                return ResourceManager.GetString("ManageChannels_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Update Channels.
        /// </summary>
        public static string ManageChannels_Name {
            get {
                return ResourceManager.GetString("ManageChannels_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manage your Licences and Core settings..
        /// </summary>
        public static string ManageCores_Description {
            get {
                return ResourceManager.GetString("ManageCores_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Core Loading Error.
        /// </summary>
        public static string ManageCores_Error {
            get {
                return ResourceManager.GetString("ManageCores_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Core Info.
        /// </summary>
        public static string ManageCores_Name {
            get {
                return ResourceManager.GetString("ManageCores_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Core Versions.
        /// </summary>
        public static string ManageCoreVersionsTitle {
            get {
                return ResourceManager.GetString("ManageCoreVersionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Change Foglight Installation Path, Repositories Path and Tags..
        /// </summary>
        public static string ManageFoglight_Description {
            get {
                return ResourceManager.GetString("ManageFoglight_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Foglight Settings Loading Error.
        /// </summary>
        public static string ManageFoglight_Error {
            get {
                return ResourceManager.GetString("ManageFoglight_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Foglight Settings.
        /// </summary>
        public static string ManageFoglight_Name {
            get {
                return ResourceManager.GetString("ManageFoglight_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на All the systems recognize both a group and its subgroups as one single entity. This tab allows to change group name and force split subordinate groups still not processed..
        /// </summary>
        public static string ManageGroupAndSubgroups_Description {
            get {
                return ResourceManager.GetString("ManageGroupAndSubgroups_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Group and Subgroups Loading Error.
        /// </summary>
        public static string ManageGroupAndSubgroups_Error {
            get {
                return ResourceManager.GetString("ManageGroupAndSubgroups_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Group and Subgroups.
        /// </summary>
        public static string ManageGroupAndSubgroups_Name {
            get {
                return ResourceManager.GetString("ManageGroupAndSubgroups_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This page allows to change current group role (from regular group to migration group, for example).
        ///Migration group is a target for migration, data from other groups could be migrated to this group..
        /// </summary>
        public static string ManageGroupRoles_Description {
            get {
                return ResourceManager.GetString("ManageGroupRoles_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Group Role Loading Error.
        /// </summary>
        public static string ManageGroupRoles_Error {
            get {
                return ResourceManager.GetString("ManageGroupRoles_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Group Role.
        /// </summary>
        public static string ManageGroupRoles_Name {
            get {
                return ResourceManager.GetString("ManageGroupRoles_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Download the install for the LL agent.
        /// </summary>
        public static string ManageInstallers_Description {
            get {
                return ResourceManager.GetString("ManageInstallers_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Installers Loading Error.
        /// </summary>
        public static string ManageInstallers_Error {
            get {
                return ResourceManager.GetString("ManageInstallers_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Installers.
        /// </summary>
        public static string ManageInstallers_Name {
            get {
                return ResourceManager.GetString("ManageInstallers_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This tab shows the list of license numbers that have been uploaded via the License Numbers tab. 
        ///Use Select button to import license numbers to the License Portal database to allow your customers to activate them..
        /// </summary>
        public static string ManageLicenseNumbers_Description {
            get {
                return ResourceManager.GetString("ManageLicenseNumbers_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License Numbers Loading Error.
        /// </summary>
        public static string ManageLicenseNumbers_Error {
            get {
                return ResourceManager.GetString("ManageLicenseNumbers_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manage License Numbers.
        /// </summary>
        public static string ManageLicenseNumbers_Name {
            get {
                return ResourceManager.GetString("ManageLicenseNumbers_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manage notification settings.
        /// </summary>
        public static string ManageNotifications_Description {
            get {
                return ResourceManager.GetString("ManageNotifications_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Notifications Loading Error.
        /// </summary>
        public static string ManageNotifications_Error {
            get {
                return ResourceManager.GetString("ManageNotifications_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Notifications.
        /// </summary>
        public static string ManageNotifications_Name {
            get {
                return ResourceManager.GetString("ManageNotifications_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manage Privileges.
        /// </summary>
        public static string ManagePrivileges {
            get {
                return ResourceManager.GetString("ManagePrivileges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manage Roles.
        /// </summary>
        public static string ManageRoles {
            get {
                return ResourceManager.GetString("ManageRoles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Create roles to define permissions for users..
        /// </summary>
        public static string ManageRoles_Description {
            get {
                return ResourceManager.GetString("ManageRoles_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Roles Loading Error.
        /// </summary>
        public static string ManageRoles_Error {
            get {
                return ResourceManager.GetString("ManageRoles_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Roles Info.
        /// </summary>
        public static string ManageRoles_Name {
            get {
                return ResourceManager.GetString("ManageRoles_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Creation of the core will automatically generate license number and service tag for your Core..
        /// </summary>
        public static string ManageSoftwareLicense_Description {
            get {
                return ResourceManager.GetString("ManageSoftwareLicense_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Software License Loading Error.
        /// </summary>
        public static string ManageSoftwareLicense_Error {
            get {
                return ResourceManager.GetString("ManageSoftwareLicense_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Software License.
        /// </summary>
        public static string ManageSoftwareLicense_Name {
            get {
                return ResourceManager.GetString("ManageSoftwareLicense_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Setup users who can manage groups..
        /// </summary>
        public static string ManageUsers_Description {
            get {
                return ResourceManager.GetString("ManageUsers_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Users Loading Error.
        /// </summary>
        public static string ManageUsers_Error {
            get {
                return ResourceManager.GetString("ManageUsers_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Users.
        /// </summary>
        public static string ManageUsers_Name {
            get {
                return ResourceManager.GetString("ManageUsers_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manifest data for core version {0} is incorrect.
        /// </summary>
        public static string ManifestDataForCoreVersionIsIncorrect {
            get {
                return ResourceManager.GetString("ManifestDataForCoreVersionIsIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The specified manifest file does not exist..
        /// </summary>
        public static string ManifestFileDoesNotExist {
            get {
                return ResourceManager.GetString("ManifestFileDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manual.
        /// </summary>
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Manual Only.
        /// </summary>
        public static string ManualOnly {
            get {
                return ResourceManager.GetString("ManualOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Martinique.
        /// </summary>
        public static string Martinique {
            get {
                return ResourceManager.GetString("Martinique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maryland.
        /// </summary>
        public static string Maryland {
            get {
                return ResourceManager.GetString("Maryland", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Massachusetts.
        /// </summary>
        public static string Massachusetts {
            get {
                return ResourceManager.GetString("Massachusetts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mauritania.
        /// </summary>
        public static string Mauritania {
            get {
                return ResourceManager.GetString("Mauritania", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mauritius.
        /// </summary>
        public static string Mauritius {
            get {
                return ResourceManager.GetString("Mauritius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Determines the maximum validity period of a NPH key on the activation server (from a moment of key&apos;s generation)..
        /// </summary>
        public static string MaxNPHKeyExpirationPeriod_Description {
            get {
                return ResourceManager.GetString("MaxNPHKeyExpirationPeriod_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max NPH Key Expiration Period Setting Loading Error.
        /// </summary>
        public static string MaxNPHKeyExpirationPeriod_Error {
            get {
                return ResourceManager.GetString("MaxNPHKeyExpirationPeriod_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max NPH Key Expiration Period.
        /// </summary>
        public static string MaxNPHKeyExpirationPeriod_Name {
            get {
                return ResourceManager.GetString("MaxNPHKeyExpirationPeriod_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Determines the maximum number of NPH keys that can be REQUESTED per customer..
        /// </summary>
        public static string MaxNPHKeyPerCustomer_Description {
            get {
                return ResourceManager.GetString("MaxNPHKeyPerCustomer_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max NPH KeyPer Customer Setting Loading Error.
        /// </summary>
        public static string MaxNPHKeyPerCustomer_Error {
            get {
                return ResourceManager.GetString("MaxNPHKeyPerCustomer_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max NPH Key Per Customer.
        /// </summary>
        public static string MaxNPHKeyPerCustomer_Name {
            get {
                return ResourceManager.GetString("MaxNPHKeyPerCustomer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Determines the maximum number of maintenance extensions..
        /// </summary>
        public static string MaxProlongationNumber_Description {
            get {
                return ResourceManager.GetString("MaxProlongationNumber_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max Prolongation Number Setting Loading Error.
        /// </summary>
        public static string MaxProlongationNumber_Error {
            get {
                return ResourceManager.GetString("MaxProlongationNumber_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max Prolongation Number.
        /// </summary>
        public static string MaxProlongationNumber_Name {
            get {
                return ResourceManager.GetString("MaxProlongationNumber_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Determines the maximum maintenance extension period..
        /// </summary>
        public static string MaxProlongationPeriod_Description {
            get {
                return ResourceManager.GetString("MaxProlongationPeriod_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max Prolongation Period Setting Loading Error.
        /// </summary>
        public static string MaxProlongationPeriod_Error {
            get {
                return ResourceManager.GetString("MaxProlongationPeriod_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max Prolongation Period.
        /// </summary>
        public static string MaxProlongationPeriod_Name {
            get {
                return ResourceManager.GetString("MaxProlongationPeriod_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max repository capacity of license (Tb):.
        /// </summary>
        public static string MaxRepoCapacity {
            get {
                return ResourceManager.GetString("MaxRepoCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maximum repository capacity should not be more than max possible..
        /// </summary>
        public static string MaxRepositoryCapacityCannotBeGreaterThanMaxPossible {
            get {
                return ResourceManager.GetString("MaxRepositoryCapacityCannotBeGreaterThanMaxPossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max snapshots per day.
        /// </summary>
        public static string MaxSnapshotsPerDay {
            get {
                return ResourceManager.GetString("MaxSnapshotsPerDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mayotte.
        /// </summary>
        public static string Mayotte {
            get {
                return ResourceManager.GetString("Mayotte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Megabyte.
        /// </summary>
        public static string MegaByte {
            get {
                return ResourceManager.GetString("MegaByte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Merge.
        /// </summary>
        public static string Merge {
            get {
                return ResourceManager.GetString("Merge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Merge Groups.
        /// </summary>
        public static string MergeGroups {
            get {
                return ResourceManager.GetString("MergeGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Merge two migration groups into one..
        /// </summary>
        public static string MergeGroups_Description {
            get {
                return ResourceManager.GetString("MergeGroups_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Merge Groups Loading Error.
        /// </summary>
        public static string MergeGroups_Error {
            get {
                return ResourceManager.GetString("MergeGroups_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Merge Groups.
        /// </summary>
        public static string MergeGroups_Name {
            get {
                return ResourceManager.GetString("MergeGroups_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Are you sure you want to merge selected groups?.
        /// </summary>
        public static string MergeGroupsConfirm {
            get {
                return ResourceManager.GetString("MergeGroupsConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ok! Groups have been merged..
        /// </summary>
        public static string MergeGroupSuccessMessage {
            get {
                return ResourceManager.GetString("MergeGroupSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Message.
        /// </summary>
        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Message Type.
        /// </summary>
        public static string MessageType {
            get {
                return ResourceManager.GetString("MessageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Metadata Settings.
        /// </summary>
        public static string MetadataSettings {
            get {
                return ResourceManager.GetString("MetadataSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Metadata settings can be changed for root groups only..
        /// </summary>
        public static string MetadataSettingsCanBeChangedForRootGroupsOnly {
            get {
                return ResourceManager.GetString("MetadataSettingsCanBeChangedForRootGroupsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Metadata Settings.
        /// </summary>
        public static string MetadataSettingsCaption {
            get {
                return ResourceManager.GetString("MetadataSettingsCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mexico.
        /// </summary>
        public static string Mexico {
            get {
                return ResourceManager.GetString("Mexico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Michigan.
        /// </summary>
        public static string Michigan {
            get {
                return ResourceManager.GetString("Michigan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Micronesia.
        /// </summary>
        public static string Micronesia {
            get {
                return ResourceManager.GetString("Micronesia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Are you sure you want to migrate machines from group {0} to group {1}?.
        /// </summary>
        public static string MigrateGroupsConfirm {
            get {
                return ResourceManager.GetString("MigrateGroupsConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ok! Machines have been migrated..
        /// </summary>
        public static string MigrateGroupSuccessMessage {
            get {
                return ResourceManager.GetString("MigrateGroupSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minimum.
        /// </summary>
        public static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minimum Snapshot Interval:.
        /// </summary>
        public static string MinimumSnapshotInterval {
            get {
                return ResourceManager.GetString("MinimumSnapshotInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minimum number of symbols.
        /// </summary>
        public static string MinimumSymbols {
            get {
                return ResourceManager.GetString("MinimumSymbols", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minimum length must be is {0}..
        /// </summary>
        public static string MinLengthValidationMessage {
            get {
                return ResourceManager.GetString("MinLengthValidationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minnesota.
        /// </summary>
        public static string Minnesota {
            get {
                return ResourceManager.GetString("Minnesota", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minute.
        /// </summary>
        public static string Minute {
            get {
                return ResourceManager.GetString("Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minutes.
        /// </summary>
        public static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing contact information.
        /// </summary>
        public static string MissingContact {
            get {
                return ResourceManager.GetString("MissingContact", resourceCulture);
            }
        }
    }
}
