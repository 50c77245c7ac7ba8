namespace Replay.Common.Contracts.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class EnumLocalization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EnumLocalization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Replay.Common.Contracts.Resources.EnumLocalization", typeof(EnumLocalization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AmazonStorageClass_REDUCED_REDUNDANCY {
            get {
                return ResourceManager.GetString("AmazonStorageClass_REDUCED_REDUNDANCY", resourceCulture);
            }
        }
        
        public static string AmazonStorageClass_STANDARD {
            get {
                return ResourceManager.GetString("AmazonStorageClass_STANDARD", resourceCulture);
            }
        }
        
        public static string AmazonStorageClass_STANDARD_IA {
            get {
                return ResourceManager.GetString("AmazonStorageClass_STANDARD_IA", resourceCulture);
            }
        }
        
        public static string AMD64 {
            get {
                return ResourceManager.GetString("AMD64", resourceCulture);
            }
        }
        
        public static string AzureChinaCloud {
            get {
                return ResourceManager.GetString("AzureChinaCloud", resourceCulture);
            }
        }
        
        public static string AzureGermanCloud {
            get {
                return ResourceManager.GetString("AzureGermanCloud", resourceCulture);
            }
        }
        
        public static string AzureGlobalCloud {
            get {
                return ResourceManager.GetString("AzureGlobalCloud", resourceCulture);
            }
        }
        
        public static string AzureUsGovernment {
            get {
                return ResourceManager.GetString("AzureUsGovernment", resourceCulture);
            }
        }
        
        public static string CloudType_Amazon {
            get {
                return ResourceManager.GetString("CloudType_Amazon", resourceCulture);
            }
        }
        
        public static string CloudType_Google {
            get {
                return ResourceManager.GetString("CloudType_Google", resourceCulture);
            }
        }
        
        public static string CloudType_None {
            get {
                return ResourceManager.GetString("CloudType_None", resourceCulture);
            }
        }
        
        public static string CloudType_OpenStack {
            get {
                return ResourceManager.GetString("CloudType_OpenStack", resourceCulture);
            }
        }
        
        public static string CloudType_Rackspace {
            get {
                return ResourceManager.GetString("CloudType_Rackspace", resourceCulture);
            }
        }
        
        public static string CloudType_WindowsAzure {
            get {
                return ResourceManager.GetString("CloudType_WindowsAzure", resourceCulture);
            }
        }
        
        public static string CloudType_WindowsAzureRM {
            get {
                return ResourceManager.GetString("CloudType_WindowsAzureRM", resourceCulture);
            }
        }
        
        public static string ClusterNodeState_Down {
            get {
                return ResourceManager.GetString("ClusterNodeState_Down", resourceCulture);
            }
        }
        
        public static string ClusterNodeState_Joining {
            get {
                return ResourceManager.GetString("ClusterNodeState_Joining", resourceCulture);
            }
        }
        
        public static string ClusterNodeState_Paused {
            get {
                return ResourceManager.GetString("ClusterNodeState_Paused", resourceCulture);
            }
        }
        
        public static string ClusterNodeState_Unknown {
            get {
                return ResourceManager.GetString("ClusterNodeState_Unknown", resourceCulture);
            }
        }
        
        public static string ClusterNodeState_Up {
            get {
                return ResourceManager.GetString("ClusterNodeState_Up", resourceCulture);
            }
        }
        
        public static string CreateProcessStatus_AccessDenied {
            get {
                return ResourceManager.GetString("CreateProcessStatus_AccessDenied", resourceCulture);
            }
        }
        
        public static string CreateProcessStatus_InsufficientPrivilege {
            get {
                return ResourceManager.GetString("CreateProcessStatus_InsufficientPrivilege", resourceCulture);
            }
        }
        
        public static string CreateProcessStatus_InvalidParameter {
            get {
                return ResourceManager.GetString("CreateProcessStatus_InvalidParameter", resourceCulture);
            }
        }
        
        public static string CreateProcessStatus_PathNotFound {
            get {
                return ResourceManager.GetString("CreateProcessStatus_PathNotFound", resourceCulture);
            }
        }
        
        public static string CreateProcessStatus_Success {
            get {
                return ResourceManager.GetString("CreateProcessStatus_Success", resourceCulture);
            }
        }
        
        public static string CreateProcessStatus_UnknownFailure {
            get {
                return ResourceManager.GetString("CreateProcessStatus_UnknownFailure", resourceCulture);
            }
        }
        
        public static string DayOfWeekFlags_Friday {
            get {
                return ResourceManager.GetString("DayOfWeekFlags_Friday", resourceCulture);
            }
        }
        
        public static string DayOfWeekFlags_Monday {
            get {
                return ResourceManager.GetString("DayOfWeekFlags_Monday", resourceCulture);
            }
        }
        
        public static string DayOfWeekFlags_Saturday {
            get {
                return ResourceManager.GetString("DayOfWeekFlags_Saturday", resourceCulture);
            }
        }
        
        public static string DayOfWeekFlags_Sunday {
            get {
                return ResourceManager.GetString("DayOfWeekFlags_Sunday", resourceCulture);
            }
        }
        
        public static string DayOfWeekFlags_Thursday {
            get {
                return ResourceManager.GetString("DayOfWeekFlags_Thursday", resourceCulture);
            }
        }
        
        public static string DayOfWeekFlags_Tuesday {
            get {
                return ResourceManager.GetString("DayOfWeekFlags_Tuesday", resourceCulture);
            }
        }
        
        public static string DayOfWeekFlags_Wednesday {
            get {
                return ResourceManager.GetString("DayOfWeekFlags_Wednesday", resourceCulture);
            }
        }
        
        public static string DeduplicationJobPriority_High {
            get {
                return ResourceManager.GetString("DeduplicationJobPriority_High", resourceCulture);
            }
        }
        
        public static string DeduplicationJobPriority_Low {
            get {
                return ResourceManager.GetString("DeduplicationJobPriority_Low", resourceCulture);
            }
        }
        
        public static string DeduplicationJobPriority_Normal {
            get {
                return ResourceManager.GetString("DeduplicationJobPriority_Normal", resourceCulture);
            }
        }
        
        public static string DeduplicationJobPriority_Unknown {
            get {
                return ResourceManager.GetString("DeduplicationJobPriority_Unknown", resourceCulture);
            }
        }
        
        public static string DeduplicationJobScheduleType_Manual {
            get {
                return ResourceManager.GetString("DeduplicationJobScheduleType_Manual", resourceCulture);
            }
        }
        
        public static string DeduplicationJobScheduleType_Scheduled {
            get {
                return ResourceManager.GetString("DeduplicationJobScheduleType_Scheduled", resourceCulture);
            }
        }
        
        public static string DeduplicationJobScheduleType_Unknown {
            get {
                return ResourceManager.GetString("DeduplicationJobScheduleType_Unknown", resourceCulture);
            }
        }
        
        public static string DeduplicationJobState_Canceled {
            get {
                return ResourceManager.GetString("DeduplicationJobState_Canceled", resourceCulture);
            }
        }
        
        public static string DeduplicationJobState_Completed {
            get {
                return ResourceManager.GetString("DeduplicationJobState_Completed", resourceCulture);
            }
        }
        
        public static string DeduplicationJobState_Failed {
            get {
                return ResourceManager.GetString("DeduplicationJobState_Failed", resourceCulture);
            }
        }
        
        public static string DeduplicationJobState_Initializing {
            get {
                return ResourceManager.GetString("DeduplicationJobState_Initializing", resourceCulture);
            }
        }
        
        public static string DeduplicationJobState_PendingCancel {
            get {
                return ResourceManager.GetString("DeduplicationJobState_PendingCancel", resourceCulture);
            }
        }
        
        public static string DeduplicationJobState_Queued {
            get {
                return ResourceManager.GetString("DeduplicationJobState_Queued", resourceCulture);
            }
        }
        
        public static string DeduplicationJobState_Running {
            get {
                return ResourceManager.GetString("DeduplicationJobState_Running", resourceCulture);
            }
        }
        
        public static string DeduplicationJobState_Unknown {
            get {
                return ResourceManager.GetString("DeduplicationJobState_Unknown", resourceCulture);
            }
        }
        
        public static string DeduplicationJobType_GarbageCollection {
            get {
                return ResourceManager.GetString("DeduplicationJobType_GarbageCollection", resourceCulture);
            }
        }
        
        public static string DeduplicationJobType_Optimization {
            get {
                return ResourceManager.GetString("DeduplicationJobType_Optimization", resourceCulture);
            }
        }
        
        public static string DeduplicationJobType_Scrubbing {
            get {
                return ResourceManager.GetString("DeduplicationJobType_Scrubbing", resourceCulture);
            }
        }
        
        public static string DeduplicationJobType_Unknown {
            get {
                return ResourceManager.GetString("DeduplicationJobType_Unknown", resourceCulture);
            }
        }
        
        public static string DeduplicationJobType_Unoptimization {
            get {
                return ResourceManager.GetString("DeduplicationJobType_Unoptimization", resourceCulture);
            }
        }
        
        public static string ExchangeServerVersion_Exchange2003 {
            get {
                return ResourceManager.GetString("ExchangeServerVersion_Exchange2003", resourceCulture);
            }
        }
        
        public static string ExchangeServerVersion_Exchange2007 {
            get {
                return ResourceManager.GetString("ExchangeServerVersion_Exchange2007", resourceCulture);
            }
        }
        
        public static string ExchangeServerVersion_Exchange2010 {
            get {
                return ResourceManager.GetString("ExchangeServerVersion_Exchange2010", resourceCulture);
            }
        }
        
        public static string ExchangeServerVersion_Exchange2013 {
            get {
                return ResourceManager.GetString("ExchangeServerVersion_Exchange2013", resourceCulture);
            }
        }
        
        public static string ExchangeServerVersion_Exchange2016 {
            get {
                return ResourceManager.GetString("ExchangeServerVersion_Exchange2016", resourceCulture);
            }
        }
        
        public static string ExchangeServerVersion_Exchange2019 {
            get {
                return ResourceManager.GetString("ExchangeServerVersion_Exchange2019", resourceCulture);
            }
        }
        
        public static string ExchangeServerVersion_None {
            get {
                return ResourceManager.GetString("ExchangeServerVersion_None", resourceCulture);
            }
        }
        
        public static string ExchangeServerVersion_Unknown {
            get {
                return ResourceManager.GetString("ExchangeServerVersion_Unknown", resourceCulture);
            }
        }
        
        public static string ExportType_AmazonEC2 {
            get {
                return ResourceManager.GetString("ExportType_AmazonEC2", resourceCulture);
            }
        }
        
        public static string ExportType_AzureResourceManager {
            get {
                return ResourceManager.GetString("ExportType_AzureResourceManager", resourceCulture);
            }
        }
        
        public static string ExportType_ESXi {
            get {
                return ResourceManager.GetString("ExportType_ESXi", resourceCulture);
            }
        }
        
        public static string ExportType_HyperV {
            get {
                return ResourceManager.GetString("ExportType_HyperV", resourceCulture);
            }
        }
        
        public static string ExportType_VirtualBox {
            get {
                return ResourceManager.GetString("ExportType_VirtualBox", resourceCulture);
            }
        }
        
        public static string ExportType_VMwareWorkstation {
            get {
                return ResourceManager.GetString("ExportType_VMwareWorkstation", resourceCulture);
            }
        }
        
        public static string HyperVVirtualMachineOperationalStatus_Degraded {
            get {
                return ResourceManager.GetString("HyperVVirtualMachineOperationalStatus_Degraded", resourceCulture);
            }
        }
        
        public static string HyperVVirtualMachineOperationalStatus_Dormant {
            get {
                return ResourceManager.GetString("HyperVVirtualMachineOperationalStatus_Dormant", resourceCulture);
            }
        }
        
        public static string HyperVVirtualMachineOperationalStatus_InService {
            get {
                return ResourceManager.GetString("HyperVVirtualMachineOperationalStatus_InService", resourceCulture);
            }
        }
        
        public static string HyperVVirtualMachineOperationalStatus_OK {
            get {
                return ResourceManager.GetString("HyperVVirtualMachineOperationalStatus_OK", resourceCulture);
            }
        }
        
        public static string HyperVVirtualMachineOperationalStatus_PredictiveFailure {
            get {
                return ResourceManager.GetString("HyperVVirtualMachineOperationalStatus_PredictiveFailure", resourceCulture);
            }
        }
        
        public static string HyperVVirtualMachineOperationalStatus_Stopped {
            get {
                return ResourceManager.GetString("HyperVVirtualMachineOperationalStatus_Stopped", resourceCulture);
            }
        }
        
        public static string HyperVVirtualMachineOperationalStatus_Undefined {
            get {
                return ResourceManager.GetString("HyperVVirtualMachineOperationalStatus_Undefined", resourceCulture);
            }
        }
        
        public static string I386 {
            get {
                return ResourceManager.GetString("I386", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_AlreadyRunningInstaller {
            get {
                return ResourceManager.GetString("InstallErrorCode_AlreadyRunningInstaller", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_AnotherVersionInstalled {
            get {
                return ResourceManager.GetString("InstallErrorCode_AnotherVersionInstalled", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_FatalError {
            get {
                return ResourceManager.GetString("InstallErrorCode_FatalError", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_IncompatibleOperationSystemForMsi {
            get {
                return ResourceManager.GetString("InstallErrorCode_IncompatibleOperationSystemForMsi", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_InvalidArgument {
            get {
                return ResourceManager.GetString("InstallErrorCode_InvalidArgument", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_InvalidPermissions {
            get {
                return ResourceManager.GetString("InstallErrorCode_InvalidPermissions", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_MsiNotFound {
            get {
                return ResourceManager.GetString("InstallErrorCode_MsiNotFound", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_NotFoundInstallerPath {
            get {
                return ResourceManager.GetString("InstallErrorCode_NotFoundInstallerPath", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_Success {
            get {
                return ResourceManager.GetString("InstallErrorCode_Success", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_UnableAccessMsiService {
            get {
                return ResourceManager.GetString("InstallErrorCode_UnableAccessMsiService", resourceCulture);
            }
        }
        
        public static string InstallErrorCode_UnableOpenMsi {
            get {
                return ResourceManager.GetString("InstallErrorCode_UnableOpenMsi", resourceCulture);
            }
        }
        
        public static string InventoryViewKind_Host {
            get {
                return ResourceManager.GetString("InventoryViewKind_Host", resourceCulture);
            }
        }
        
        public static string InventoryViewKind_VirtualMachines {
            get {
                return ResourceManager.GetString("InventoryViewKind_VirtualMachines", resourceCulture);
            }
        }
        
        public static string LogTruncationTarget_All {
            get {
                return ResourceManager.GetString("LogTruncationTarget_All", resourceCulture);
            }
        }
        
        public static string LogTruncationTarget_Exchange {
            get {
                return ResourceManager.GetString("LogTruncationTarget_Exchange", resourceCulture);
            }
        }
        
        public static string LogTruncationTarget_None {
            get {
                return ResourceManager.GetString("LogTruncationTarget_None", resourceCulture);
            }
        }
        
        public static string LogTruncationTarget_Sql {
            get {
                return ResourceManager.GetString("LogTruncationTarget_Sql", resourceCulture);
            }
        }
        
        public static string MailStoreType_Private {
            get {
                return ResourceManager.GetString("MailStoreType_Private", resourceCulture);
            }
        }
        
        public static string MailStoreType_Public {
            get {
                return ResourceManager.GetString("MailStoreType_Public", resourceCulture);
            }
        }
        
        public static string MailStoreType_Unknown {
            get {
                return ResourceManager.GetString("MailStoreType_Unknown", resourceCulture);
            }
        }
        
        public static string MountType_None {
            get {
                return ResourceManager.GetString("MountType_None", resourceCulture);
            }
        }
        
        public static string MountType_ReadOnly {
            get {
                return ResourceManager.GetString("MountType_ReadOnly", resourceCulture);
            }
        }
        
        public static string MountType_ReadOnlyFromCloud {
            get {
                return ResourceManager.GetString("MountType_ReadOnlyFromCloud", resourceCulture);
            }
        }
        
        public static string MountType_ReadOnlyWithPreviousWrites {
            get {
                return ResourceManager.GetString("MountType_ReadOnlyWithPreviousWrites", resourceCulture);
            }
        }
        
        public static string MountType_ReadOnlyWithPreviousWritesCloud {
            get {
                return ResourceManager.GetString("MountType_ReadOnlyWithPreviousWritesCloud", resourceCulture);
            }
        }
        
        public static string MountType_Writable {
            get {
                return ResourceManager.GetString("MountType_Writable", resourceCulture);
            }
        }
        
        public static string MountType_WritableFromCloud {
            get {
                return ResourceManager.GetString("MountType_WritableFromCloud", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_Linux {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_Linux", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxCentos {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxCentos", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxCentos5 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxCentos5", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxCentos6 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxCentos6", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxCentos7 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxCentos7", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxCentos8 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxCentos8", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxDebian {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxDebian", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxDebian10 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxDebian10", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxDebian7 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxDebian7", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxDebian8 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxDebian8", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxDebian9 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxDebian9", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxOpensuse {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxOpensuse", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxOpensuse12 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxOpensuse12", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxOpensuse15 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxOpensuse15", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxOracle {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxOracle", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxOracle5 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxOracle5", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxOracle6 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxOracle6", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxOracle7 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxOracle7", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxOracle8 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxOracle8", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxRedhat {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxRedhat", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxRedhat5 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxRedhat5", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxRedhat6 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxRedhat6", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxRedhat7 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxRedhat7", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxRedhat8 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxRedhat8", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxScientific {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxScientific", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxScientific5 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxScientific5", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxScientific6 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxScientific6", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxScientific7 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxScientific7", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxScientific8 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxScientific8", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxSled {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxSled", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxSled11 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxSled11", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxSled12 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxSled12", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxSled15 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxSled15", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxSles {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxSles", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxSles11 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxSles11", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxSles12 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxSles12", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxSles15 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxSles15", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu12 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu12", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu13 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu13", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu14 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu14", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu15 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu15", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu16 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu16", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu17 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu17", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu18 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu18", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu19 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu19", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_LinuxUbuntu20 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_LinuxUbuntu20", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_Unknown {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_Unknown", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_Windows {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_Windows", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_Windows10 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_Windows10", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_Windows2000 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_Windows2000", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_Windows7 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_Windows7", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_Windows8 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_Windows8", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_Windows81 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_Windows81", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsServer2003 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsServer2003", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsServer2003R2 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsServer2003R2", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsServer2008 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsServer2008", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsServer2008R2 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsServer2008R2", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsServer2012 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsServer2012", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsServer2012R2 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsServer2012R2", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsServer2016 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsServer2016", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsServer2019 {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsServer2019", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsVista {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsVista", resourceCulture);
            }
        }
        
        public static string OperatingSystemFamily_WindowsXP {
            get {
                return ResourceManager.GetString("OperatingSystemFamily_WindowsXP", resourceCulture);
            }
        }
        
        public static string PeFilePlatform_Amd64 {
            get {
                return ResourceManager.GetString("PeFilePlatform_Amd64", resourceCulture);
            }
        }
        
        public static string PeFilePlatform_AnyOther {
            get {
                return ResourceManager.GetString("PeFilePlatform_AnyOther", resourceCulture);
            }
        }
        
        public static string PeFilePlatform_Ia64 {
            get {
                return ResourceManager.GetString("PeFilePlatform_Ia64", resourceCulture);
            }
        }
        
        public static string PeFilePlatform_Unknown {
            get {
                return ResourceManager.GetString("PeFilePlatform_Unknown", resourceCulture);
            }
        }
        
        public static string PeFilePlatform_X86 {
            get {
                return ResourceManager.GetString("PeFilePlatform_X86", resourceCulture);
            }
        }
        
        public static string Priority_Eight {
            get {
                return ResourceManager.GetString("Priority_Eight", resourceCulture);
            }
        }
        
        public static string Priority_Five {
            get {
                return ResourceManager.GetString("Priority_Five", resourceCulture);
            }
        }
        
        public static string Priority_Four {
            get {
                return ResourceManager.GetString("Priority_Four", resourceCulture);
            }
        }
        
        public static string Priority_Nine {
            get {
                return ResourceManager.GetString("Priority_Nine", resourceCulture);
            }
        }
        
        public static string Priority_One {
            get {
                return ResourceManager.GetString("Priority_One", resourceCulture);
            }
        }
        
        public static string Priority_Seven {
            get {
                return ResourceManager.GetString("Priority_Seven", resourceCulture);
            }
        }
        
        public static string Priority_Six {
            get {
                return ResourceManager.GetString("Priority_Six", resourceCulture);
            }
        }
        
        public static string Priority_Ten {
            get {
                return ResourceManager.GetString("Priority_Ten", resourceCulture);
            }
        }
        
        public static string Priority_Three {
            get {
                return ResourceManager.GetString("Priority_Three", resourceCulture);
            }
        }
        
        public static string Priority_Two {
            get {
                return ResourceManager.GetString("Priority_Two", resourceCulture);
            }
        }
        
        public static string RepositoryType_Archive {
            get {
                return ResourceManager.GetString("RepositoryType_Archive", resourceCulture);
            }
        }
        
        public static string RepositoryType_Cloud {
            get {
                return ResourceManager.GetString("RepositoryType_Cloud", resourceCulture);
            }
        }
        
        public static string RepositoryType_Dvm {
            get {
                return ResourceManager.GetString("RepositoryType_Dvm", resourceCulture);
            }
        }
        
        public static string RepositoryType_Nas {
            get {
                return ResourceManager.GetString("RepositoryType_Nas", resourceCulture);
            }
        }
        
        public static string RepositoryType_O3E {
            get {
                return ResourceManager.GetString("RepositoryType_O3E", resourceCulture);
            }
        }
        
        public static string RepositoryType_O3EPhantom {
            get {
                return ResourceManager.GetString("RepositoryType_O3EPhantom", resourceCulture);
            }
        }
        
        public static string RepositoryType_Unknown {
            get {
                return ResourceManager.GetString("RepositoryType_Unknown", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_AccessDenied {
            get {
                return ResourceManager.GetString("ServiceOperationResult_AccessDenied", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_DependentServicesRunning {
            get {
                return ResourceManager.GetString("ServiceOperationResult_DependentServicesRunning", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_InvalidServiceControl {
            get {
                return ResourceManager.GetString("ServiceOperationResult_InvalidServiceControl", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_NotSupported {
            get {
                return ResourceManager.GetString("ServiceOperationResult_NotSupported", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_PathNotFound {
            get {
                return ResourceManager.GetString("ServiceOperationResult_PathNotFound", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceAlreadyPaused {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceAlreadyPaused", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceAlreadyRunning {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceAlreadyRunning", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceCannotAcceptControl {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceCannotAcceptControl", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceDatabaseLocked {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceDatabaseLocked", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceDependencyDeleted {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceDependencyDeleted", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceDependencyFailure {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceDependencyFailure", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceDisabled {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceDisabled", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceLogOnFailure {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceLogOnFailure", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceMarkedForDeletion {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceMarkedForDeletion", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceNotActive {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceNotActive", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceNoThread {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceNoThread", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_ServiceRequestTimeout {
            get {
                return ResourceManager.GetString("ServiceOperationResult_ServiceRequestTimeout", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_StatusCircularDependency {
            get {
                return ResourceManager.GetString("ServiceOperationResult_StatusCircularDependency", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_StatusDuplicateName {
            get {
                return ResourceManager.GetString("ServiceOperationResult_StatusDuplicateName", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_StatusInvalidName {
            get {
                return ResourceManager.GetString("ServiceOperationResult_StatusInvalidName", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_StatusInvalidParameter {
            get {
                return ResourceManager.GetString("ServiceOperationResult_StatusInvalidParameter", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_StatusInvalidServiceAccount {
            get {
                return ResourceManager.GetString("ServiceOperationResult_StatusInvalidServiceAccount", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_StatusServiceExists {
            get {
                return ResourceManager.GetString("ServiceOperationResult_StatusServiceExists", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_Success {
            get {
                return ResourceManager.GetString("ServiceOperationResult_Success", resourceCulture);
            }
        }
        
        public static string ServiceOperationResult_UnknownFailure {
            get {
                return ResourceManager.GetString("ServiceOperationResult_UnknownFailure", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_AccessDenied {
            get {
                return ResourceManager.GetString("ShareErrorCode_AccessDenied", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_DuplicateShare {
            get {
                return ResourceManager.GetString("ShareErrorCode_DuplicateShare", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_InvalidLevel {
            get {
                return ResourceManager.GetString("ShareErrorCode_InvalidLevel", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_InvalidName {
            get {
                return ResourceManager.GetString("ShareErrorCode_InvalidName", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_InvalidParameter {
            get {
                return ResourceManager.GetString("ShareErrorCode_InvalidParameter", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_NetNameNotFound {
            get {
                return ResourceManager.GetString("ShareErrorCode_NetNameNotFound", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_RedirectedPath {
            get {
                return ResourceManager.GetString("ShareErrorCode_RedirectedPath", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_Success {
            get {
                return ResourceManager.GetString("ShareErrorCode_Success", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_UnknownDeviceOrDirectory {
            get {
                return ResourceManager.GetString("ShareErrorCode_UnknownDeviceOrDirectory", resourceCulture);
            }
        }
        
        public static string ShareErrorCode_UnknownFailure {
            get {
                return ResourceManager.GetString("ShareErrorCode_UnknownFailure", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_SqlServer2005 {
            get {
                return ResourceManager.GetString("SqlServerVersion_SqlServer2005", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_SqlServer2008 {
            get {
                return ResourceManager.GetString("SqlServerVersion_SqlServer2008", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_SqlServer2008R2 {
            get {
                return ResourceManager.GetString("SqlServerVersion_SqlServer2008R2", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_SqlServer2012 {
            get {
                return ResourceManager.GetString("SqlServerVersion_SqlServer2012", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_SqlServer2014 {
            get {
                return ResourceManager.GetString("SqlServerVersion_SqlServer2014", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_SqlServer2016 {
            get {
                return ResourceManager.GetString("SqlServerVersion_SqlServer2016", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_SqlServer2017 {
            get {
                return ResourceManager.GetString("SqlServerVersion_SqlServer2017", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_SqlServer2019 {
            get {
                return ResourceManager.GetString("SqlServerVersion_SqlServer2019", resourceCulture);
            }
        }
        
        public static string SqlServerVersion_Unknown {
            get {
                return ResourceManager.GetString("SqlServerVersion_Unknown", resourceCulture);
            }
        }
        
        public static string VirtualMachineType_Azure {
            get {
                return ResourceManager.GetString("VirtualMachineType_Azure", resourceCulture);
            }
        }
        
        public static string VirtualMachineType_EC2 {
            get {
                return ResourceManager.GetString("VirtualMachineType_EC2", resourceCulture);
            }
        }
        
        public static string VirtualMachineType_ESX {
            get {
                return ResourceManager.GetString("VirtualMachineType_ESX", resourceCulture);
            }
        }
        
        public static string VirtualMachineType_HyperV {
            get {
                return ResourceManager.GetString("VirtualMachineType_HyperV", resourceCulture);
            }
        }
        
        public static string VirtualMachineType_None {
            get {
                return ResourceManager.GetString("VirtualMachineType_None", resourceCulture);
            }
        }
        
        public static string VirtualMachineType_VirtualBox {
            get {
                return ResourceManager.GetString("VirtualMachineType_VirtualBox", resourceCulture);
            }
        }
        
        public static string VirtualMachineType_VMWare {
            get {
                return ResourceManager.GetString("VirtualMachineType_VMWare", resourceCulture);
            }
        }
        
        public static string VirtualMachineType_XenServer {
            get {
                return ResourceManager.GetString("VirtualMachineType_XenServer", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_Disabled {
            get {
                return ResourceManager.GetString("WindowsBackupState_Disabled", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_Failed {
            get {
                return ResourceManager.GetString("WindowsBackupState_Failed", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_InProgress {
            get {
                return ResourceManager.GetString("WindowsBackupState_InProgress", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_NoPolicy {
            get {
                return ResourceManager.GetString("WindowsBackupState_NoPolicy", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_OtherError {
            get {
                return ResourceManager.GetString("WindowsBackupState_OtherError", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_Success {
            get {
                return ResourceManager.GetString("WindowsBackupState_Success", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_Unconfigured {
            get {
                return ResourceManager.GetString("WindowsBackupState_Unconfigured", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_Unknown {
            get {
                return ResourceManager.GetString("WindowsBackupState_Unknown", resourceCulture);
            }
        }
        
        public static string WindowsBackupState_WindowsBackupFeatureDisabled {
            get {
                return ResourceManager.GetString("WindowsBackupState_WindowsBackupFeatureDisabled", resourceCulture);
            }
        }
        
        public static string WindowsServerBackupFeatureInstallationStatus_Error {
            get {
                return ResourceManager.GetString("WindowsServerBackupFeatureInstallationStatus_Error", resourceCulture);
            }
        }
        
        public static string WindowsServerBackupFeatureInstallationStatus_Installed {
            get {
                return ResourceManager.GetString("WindowsServerBackupFeatureInstallationStatus_Installed", resourceCulture);
            }
        }
        
        public static string WindowsServerBackupFeatureInstallationStatus_Installing {
            get {
                return ResourceManager.GetString("WindowsServerBackupFeatureInstallationStatus_Installing", resourceCulture);
            }
        }
        
        public static string WindowsServerBackupFeatureInstallationStatus_NotInstalled {
            get {
                return ResourceManager.GetString("WindowsServerBackupFeatureInstallationStatus_NotInstalled", resourceCulture);
            }
        }
        
        public static string WindowsServerBackupFeatureInstallationStatus_RebootRequired {
            get {
                return ResourceManager.GetString("WindowsServerBackupFeatureInstallationStatus_RebootRequired", resourceCulture);
            }
        }
        
        public static string WindowsServerBackupFeatureInstallationStatus_Unknown {
            get {
                return ResourceManager.GetString("WindowsServerBackupFeatureInstallationStatus_Unknown", resourceCulture);
            }
        }
        
        public static string WindowsVersion_None {
            get {
                return ResourceManager.GetString("WindowsVersion_None", resourceCulture);
            }
        }
        
        public static string WindowsVersion_Windows2003 {
            get {
                return ResourceManager.GetString("WindowsVersion_Windows2003", resourceCulture);
            }
        }
        
        public static string WindowsVersion_Windows2008 {
            get {
                return ResourceManager.GetString("WindowsVersion_Windows2008", resourceCulture);
            }
        }
        
        public static string WindowsVersion_Windows2008R2 {
            get {
                return ResourceManager.GetString("WindowsVersion_Windows2008R2", resourceCulture);
            }
        }
        
        public static string WindowsVersion_WindowsServer16 {
            get {
                return ResourceManager.GetString("WindowsVersion_WindowsServer16", resourceCulture);
            }
        }
        
        public static string WindowsVersion_WindowsServer2000 {
            get {
                return ResourceManager.GetString("WindowsVersion_WindowsServer2000", resourceCulture);
            }
        }
        
        public static string WindowsVersion_WindowsServer8 {
            get {
                return ResourceManager.GetString("WindowsVersion_WindowsServer8", resourceCulture);
            }
        }
        
        public static string WindowsVersion_WindowsServer8R2 {
            get {
                return ResourceManager.GetString("WindowsVersion_WindowsServer8R2", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_AccessDenied {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_AccessDenied", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_Completed {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_Completed", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_Failed {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_Failed", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_IncorrectDataType {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_IncorrectDataType", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_InvalidParameter {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_InvalidParameter", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_InvalidState {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_InvalidState", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_NotSupported {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_NotSupported", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_OutOfMemory {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_OutOfMemory", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_Started {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_Started", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_StatusIsUnknown {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_StatusIsUnknown", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_SystemInUse {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_SystemInUse", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_SystemNotAvailable {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_SystemNotAvailable", resourceCulture);
            }
        }
        
        public static string WMI_ReturnCode_Timeout {
            get {
                return ResourceManager.GetString("WMI_ReturnCode_Timeout", resourceCulture);
            }
        }
    }
}
