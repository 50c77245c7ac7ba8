namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class VirtualizationLocalization
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal VirtualizationLocalization()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Replay.Common.Contracts.Virtualization.VirtualizationLocalization", typeof(VirtualizationLocalization).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        public static string HyperVExtendedParametersInvalid
        {
            get
            {
                return ResourceManager.GetString("HyperVExtendedParametersInvalid", resourceCulture);
            }
        }

        public static string HyperVSnapshotConfiguration_DisableVssSnapshot
        {
            get
            {
                return ResourceManager.GetString("HyperVSnapshotConfiguration_DisableVssSnapshot", resourceCulture);
            }
        }

        public static string HyperVSnapshotConfiguration_RequireVssSnapshot
        {
            get
            {
                return ResourceManager.GetString("HyperVSnapshotConfiguration_RequireVssSnapshot", resourceCulture);
            }
        }

        public static string HyperVSnapshotConfiguration_TryCreateVssSnapshot
        {
            get
            {
                return ResourceManager.GetString("HyperVSnapshotConfiguration_TryCreateVssSnapshot", resourceCulture);
            }
        }

        public static string HyperVVirtualMachineResourceType_Cluster
        {
            get
            {
                return ResourceManager.GetString("HyperVVirtualMachineResourceType_Cluster", resourceCulture);
            }
        }

        public static string HyperVVirtualMachineResourceType_Invalid
        {
            get
            {
                return ResourceManager.GetString("HyperVVirtualMachineResourceType_Invalid", resourceCulture);
            }
        }

        public static string HyperVVirtualMachineResourceType_Local
        {
            get
            {
                return ResourceManager.GetString("HyperVVirtualMachineResourceType_Local", resourceCulture);
            }
        }

        public static string VirtualBoxLocationDescription
        {
            get
            {
                return ResourceManager.GetString("VirtualBoxLocationDescription", resourceCulture);
            }
        }

        public static string VirtualVolumesMountingExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("VirtualVolumesMountingExceptionMessage", resourceCulture);
            }
        }

        public static string VmEc2LocationDescription
        {
            get
            {
                return ResourceManager.GetString("VmEc2LocationDescription", resourceCulture);
            }
        }

        public static string VmEsxLocationDescription
        {
            get
            {
                return ResourceManager.GetString("VmEsxLocationDescription", resourceCulture);
            }
        }

        public static string VmHyperVLocationDescription
        {
            get
            {
                return ResourceManager.GetString("VmHyperVLocationDescription", resourceCulture);
            }
        }

        public static string VmLinuxLocationDescription
        {
            get
            {
                return ResourceManager.GetString("VmLinuxLocationDescription", resourceCulture);
            }
        }

        public static string VmVMwareLocationDescription
        {
            get
            {
                return ResourceManager.GetString("VmVMwareLocationDescription", resourceCulture);
            }
        }

        public static string VmwareEsxDiskAllocation_Automatic
        {
            get
            {
                return ResourceManager.GetString("VmwareEsxDiskAllocation_Automatic", resourceCulture);
            }
        }

        public static string VmwareEsxDiskAllocation_Manual
        {
            get
            {
                return ResourceManager.GetString("VmwareEsxDiskAllocation_Manual", resourceCulture);
            }
        }

        public static string VmwareEsxDiskAllocation_WithVM
        {
            get
            {
                return ResourceManager.GetString("VmwareEsxDiskAllocation_WithVM", resourceCulture);
            }
        }

        public static string VmWindowsAzureLocationDescription
        {
            get
            {
                return ResourceManager.GetString("VmWindowsAzureLocationDescription", resourceCulture);
            }
        }
    }
}
