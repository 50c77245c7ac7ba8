/*
 * Describes an Azure Resource Manager location for a virtual machine, identified only by its disks
 * location. Equals, GetHashCode and EqualLocationExist all compare DisksLocation alone.
 * Description is formatted from localized resources on each read, and its setter does nothing.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Cloud.WindowsAzure;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Virtualization.Azure
{
    [Serializable]
    [DataContract(Name = "windowsAzureResourceManagerVirtualMachineLocation",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class WindowsAzureRmVirtualMachineLocation : VirtualMachineLocation, IWindowsAzureVirtualMachineLocation
    {
        public WindowsAzureRmVirtualMachineLocation()
        {
            // Starts with a disks location whose folder name is empty and an empty Name, so
            // Description and hashing have a non-null location to work with.
            DisksLocation = new WindowsAzureFilesLocation
            {
                FolderName = String.Empty
            };
            Name = String.Empty;
        }

        #region Public Properties

        /// <summary>
        /// Reads the same static resource string that Description uses, so the displayed type name
        /// and the description agree.
        /// </summary>
        public override string DisplayExportTypeName { get { return DisplayExportTypeNameInternal; } }

        #region DataMembers
        [DataMember(Name = "disksLocation")]
        public WindowsAzureFilesLocation DisksLocation { get; set; }
        #endregion

        public override string Description
        {
            get
            {
                // Formats the localized template with DisksLocation, through its string form, and
                // the export type name, using the resources' culture.
                return string.Format(VirtualizationLocalization.Culture, VirtualizationLocalization.VmWindowsAzureLocationDescription, DisksLocation, DisplayExportTypeNameInternal);
            }
            set { } // Fake for serialization purpose
        }
        private static string DisplayExportTypeNameInternal
        {
            get
            {
                return EnumLocalization.ExportType_AzureResourceManager;
            }
        }

        #endregion

        #region Override Methods
        /// <summary>
        /// Only an instance of this type or a subclass can match.
        /// WindowsAzureVirtualMachineLocation returns false even with an equal disks location,
        /// because the as cast yields null.
        /// </summary>
        public override bool EqualLocationExist(VirtualMachineLocation location)
        {
            var other = location as WindowsAzureRmVirtualMachineLocation;
            if (other == null) return false;
            return Equals(other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Because this uses an as cast instead of a GetType check, a subclass instance can
            // compare equal to a base instance.
            var other = obj as WindowsAzureRmVirtualMachineLocation;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            // XORs a constant seed with the disks location hash, and a null location contributes
            // 0. Two null locations therefore hash alike, which matches Equals treating them as
            // equal.
            return unchecked((17 * 16777619) ^
                            (DisksLocation != null ? DisksLocation.GetHashCode() : 0));
        }
        #endregion

        #region Private Methods

        private bool Equals(IWindowsAzureVirtualMachineLocation other)
        {
            // Static object.Equals returns true when both sides are null and false when only one
            // is. Otherwise DisksLocation's own Equals decides.
            return Equals(DisksLocation, other.DisksLocation);
        }

        #endregion
    }
}
