/*
 * Describes the shipped device for an Amazon seeding job. Each property carries two names: one for
 * data-contract serialization and one carried by ManifestProperty for the manifest form. The two
 * names often differ, so renaming one of them does not rename the other.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    [Serializable]
    [ManifestClass]
    [DataContract(Name = "customData", Namespace = "http://backupservice.example/management/api/2010/05")]
    public class CustomData
    {
        [DataMember(Name = "dataDescription", IsRequired = true)]
        [ManifestProperty(Name = "dataDescription", IsRequired = true)]
        public string DataDescription { get; set; }

        /// <summary>
        /// Serialized as deviceManufacturedCountry but named deviceCountryOfOrigin in the manifest.
        /// </summary>
        [DataMember(Name = "deviceManufacturedCountry", IsRequired = true)]
        [ManifestProperty(Name = "deviceCountryOfOrigin", IsRequired = true)]
        public string DeviceManufacturedCountry { get; set; }

        [DataMember(Name = "deviceHTS", IsRequired = true)]
        [ManifestProperty(Name = "deviceHTS", IsRequired = true)]
        public string DeviceHTS { get; set; }

        /// <summary>
        /// Nullable, so an unset price can be told apart from zero. IsRequired on the data member
        /// only demands that the element be present when deserializing; an element holding a nil
        /// value still passes.
        /// </summary>
        [DataMember(Name = "devicePrice", IsRequired = true)]
        [ManifestProperty(Name = "deviceValue", IsRequired = true)]
        public float? DevicePrice { get; set; }

        [DataMember(Name = "deviceType")]
        [ManifestProperty(Name = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [DataMember(Name = "isDataEncrypted")]
        [ManifestProperty(Name = "encryptedData")]
        public bool IsDataEncrypted { get; set; }

        /// <summary>
        /// DependsOn names the C# property IsDataEncrypted, not its manifest name encryptedData, so
        /// the dependency is stated by property name.
        /// </summary>
        [DataMember(Name = "encryptionClassification")]
        [ManifestProperty(Name = "encryptionClassification", DependsOn = "IsDataEncrypted")]
        public string EncryptionClassification { get; set; }

        [DataMember(Name = "exportCertifierName", IsRequired = true)]
        [ManifestProperty(Name = "exportCertifierName", IsRequired = true)]
        public string ExportCertifierName { get; set; }

        [DataMember(Name = "isRequiresExportLicense")]
        [ManifestProperty(Name = "requiresExportLicense")]
        public bool IsRequiresExportLicense { get; set; }

        [DataMember(Name = "exportType")]
        [ManifestProperty(Name = "typeOfExport")]
        public ExportType ExportType { get; set; }
    }
}
