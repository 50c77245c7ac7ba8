/*
 * Describes an available product update and converts cloud update manifests into this contract. A
 * fresh manifest defaults its version to the installed one, so an unfilled manifest offers the
 * version already present. FromCloudManifest copies the cloud fields, including an optional
 * international sub-manifest. The extension methods pick the base or international values per
 * culture: when the culture is not the default LCID and HasInternationalSupportForCulture finds a
 * matching entry in Cultures, the international fields are returned.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Cloud.Common.Contracts.AutoUpdate;
using Microsoft.Deployment.WindowsInstaller;
using Replay.Localization.Base.Contracts;
using Version = System.Version;

namespace Replay.Core.Contracts.AutomaticUpdate
{
    [Serializable]
    [DataContract(Namespace = Namespaces.Current, Name = "updateManifest")]
    public class UpdateManifest
    {
        /// <summary>
        /// Windows Installer product code that GetInstalledVersion uses to look up the installed
        /// product.
        /// </summary>
        [NonSerialized]
        private const string CoreProductCode = "{F1AD8970-6853-4DA0-8DA1-DACAC27E51B8}";

        #region Construction
        public UpdateManifest()
        {
            // Goes through the implicit Version to ProductVersion conversion;
            // UpdateManifestInternational inherits this constructor, so building either type
            // queries the installer.
            AvailableVersion = GetInstalledVersion();
            DownloadLink = string.Empty;
            Sha256Hash = string.Empty;
            ReleaseNotesLink = string.Empty;
            SkipFixedDefectsManifest = false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Changing this name changes the serialized element name, so peers that use the current
        /// spelling would no longer fill the property.
        /// </summary>
        [DataMember(Name = "avaliableVersion")]
        public ProductVersion AvailableVersion { get; set; }

        [DataMember(Name = "downloadLink")]
        public string DownloadLink { get; set; }

        [DataMember(Name = "checkSum")]
        public string Sha256Hash { get; set; }

        [DataMember(Name = "releaseNotes")]
        public string ReleaseNotesLink { get; set; }

        [DataMember(Name = "skipFixManifest")]
        public bool SkipFixedDefectsManifest { get; set; }

        [DataMember(Name = "manifestInternational")]
        public UpdateManifestInternational ManifestInternational { get; set; }

        [DataMember(Name = "SupportedApplianceModels")]
        public Collection<string> SupportedApplianceModels { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Returns the Windows Installer version of the installed product; when the product is not
        /// installed it falls back to the version of the assembly that contains this method.
        /// </summary>
        public static Version GetInstalledVersion()
        {
            var installation = new ProductInstallation(CoreProductCode);
            if (!installation.IsInstalled)
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
            return installation.ProductVersion;
        }
        /// <summary>
        /// Returns null for null input. The object initializers run the parameterless constructors
        /// first, so the installed version is queried and then overwritten by the cloud value; a
        /// null cloud version gives a null AvailableVersion, and one that does not parse gives 0.0.
        /// </summary>
        public static UpdateManifest FromCloudManifest(global::Cloud.Common.Contracts.AutoUpdate.UpdateManifest cloudManifest)
        {
            if (cloudManifest == null)
            {
                return null;
            }

            var updateManifest = new UpdateManifest
                               {
                                   AvailableVersion = ProductVersion.FromCloudProductVersion(cloudManifest.AvailableVersion),
                                   DownloadLink = cloudManifest.DownloadLink,
                                   Sha256Hash = cloudManifest.Sha256Hash,
                                   ReleaseNotesLink = cloudManifest.ReleaseNotesLink,
                                   SkipFixedDefectsManifest = cloudManifest.SkipFixedDefectsManifest
                               };
            // The international section is optional; without it ManifestInternational stays null
            // and every culture-aware getter returns the base fields.
            if (cloudManifest.ManifestInternational != null)
            {
                updateManifest.ManifestInternational = new UpdateManifestInternational
                                       {
                                           AvailableVersion = ProductVersion.FromCloudProductVersion(cloudManifest.ManifestInternational.AvailableVersion),
                                           Cultures = cloudManifest.ManifestInternational.Cultures,
                                           DownloadLink = cloudManifest.ManifestInternational.DownloadLink,
                                           Sha256Hash = cloudManifest.ManifestInternational.Sha256Hash,
                                           ReleaseNotesLink = cloudManifest.ManifestInternational.ReleaseNotesLink,
                                           SkipFixedDefectsManifest = cloudManifest.ManifestInternational.SkipFixedDefectsManifest
                                       };
            }
            return updateManifest;
        }
        #endregion
    }
    public static class UpdateManifestExtensions
    {
        /// <summary>
        /// Example: with Cultures holding "de" and culture de-AT, the LCID is not the default and
        /// the neutral "de" equals de-AT's parent, so the international version is returned; for
        /// the default culture the base version is returned even if it is listed.
        /// </summary>
        public static ProductVersion GetVersion(this UpdateManifest manifest, CultureInfo cultureInfo)
        {
            if (cultureInfo.LCID != LocalizationConstants.DefaultLcid && manifest.HasInternationalSupportForCulture(cultureInfo))
            {
                return manifest.ManifestInternational.AvailableVersion;
            }
            return manifest.AvailableVersion;
        }

        public static string GetReleaseNotesLink(this UpdateManifest manifest, CultureInfo cultureInfo)
        {
            if (cultureInfo.LCID != LocalizationConstants.DefaultLcid && manifest.HasInternationalSupportForCulture(cultureInfo))
            {
                return manifest.ManifestInternational.ReleaseNotesLink;
            }
            return manifest.ReleaseNotesLink;
        }

        public static string GetSha256Hash(this UpdateManifest manifest, CultureInfo cultureInfo)
        {
            if (cultureInfo.LCID != LocalizationConstants.DefaultLcid && manifest.HasInternationalSupportForCulture(cultureInfo))
            {
                return manifest.ManifestInternational.Sha256Hash;
            }
            return manifest.Sha256Hash;
        }

        /// <summary>
        /// Uses the same condition as GetVersion, GetReleaseNotesLink and GetSha256Hash, so for a
        /// given culture the link, hash, notes and version all come from the same section.
        /// </summary>
        public static string GetDownloadLink(this UpdateManifest manifest, CultureInfo cultureInfo)
        {
            if (cultureInfo.LCID != LocalizationConstants.DefaultLcid && manifest.HasInternationalSupportForCulture(cultureInfo))
            {
                return manifest.ManifestInternational.DownloadLink;
            }
            return manifest.DownloadLink;
        }

        /// <summary>
        /// True when an entry in Cultures names the given culture exactly, or is a neutral culture
        /// equal to the given culture's parent: "fr" matches fr-CA, but "fr-FR" does not. An entry
        /// that CultureInfo cannot construct throws, and the catch turns that into no match for
        /// that entry only.
        /// </summary>
        public static bool HasInternationalSupportForCulture(this UpdateManifest manifest, CultureInfo cultureInfo)
        {
            if (manifest.ManifestInternational != null && manifest.ManifestInternational.Cultures.Any(c =>
                {
                    try
                    {
                        var internationalCulture = new CultureInfo(c);
                        if (internationalCulture.Equals(cultureInfo) ||
                            (internationalCulture.IsNeutralCulture && internationalCulture.Equals(cultureInfo.Parent)))
                        {
                            return true;
                        }
                    }
                    catch
                    {
                        return false;
                    }
                    return false;
                }))
            {
                return true;
            }
            return false;
        }

        public static bool IsVersionSpecified(this UpdateManifest manifest)
        {
            // checks that available version is not the installed version
            return !manifest.AvailableVersion.Equals(new ProductVersion(UpdateManifest.GetInstalledVersion()));
        }
    }
}
