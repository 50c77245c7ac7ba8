namespace Replay.Core.Contracts.Resources {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан системой StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CoreContractsLocalization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Используется посредством рефлексии теми средствами, которые вызывают эти свойства.")]
        internal CoreContractsLocalization() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Replay.Core.Contracts.Resources.CoreContractsLocalization", typeof(CoreContractsLocalization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ResourceManager с помощью этого класса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add UltraVNC.
        /// </summary>
        public static string AddUltraVNC {
            get {
                return ResourceManager.GetString("AddUltraVNC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Administrators.
        /// </summary>
        public static string AdminGroup {
            get {
                return ResourceManager.GetString("AdminGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Agent Installer Path.
        /// </summary>
        public static string AgentInstallerPath {
            get {
                return ResourceManager.GetString("AgentInstallerPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The Agent is currently offline..
        /// </summary>
        public static string AgentIsOffline {
            get {
                return ResourceManager.GetString("AgentIsOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Agent Metadata Update Period.
        /// </summary>
        public static string AgentMetadataUpdatePeriod {
            get {
                return ResourceManager.GetString("AgentMetadataUpdatePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allow Automacially Assign Port.
        /// </summary>
        public static string AllowAutomaciallyAssignPort {
            get {
                return ResourceManager.GetString("AllowAutomaciallyAssignPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Alternate Core Address.
        /// </summary>
        public static string AlternateCoreAddress {
            get {
                return ResourceManager.GetString("AlternateCoreAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Password has been successfully authenticated..
        /// </summary>
        public static string AuthenticatedUser {
            get {
                return ResourceManager.GetString("AuthenticatedUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Authentication failure..
        /// </summary>
        public static string AuthenticationFailure {
            get {
                return ResourceManager.GetString("AuthenticationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Some Bad Records have been deleted..
        /// </summary>
        public static string BadRecordsDeleted {
            get {
                return ResourceManager.GetString("BadRecordsDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на BootCD Builder Parameters.
        /// </summary>
        public static string BootCdBuilderParams {
            get {
                return ResourceManager.GetString("BootCdBuilderParams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Bytes Read.
        /// </summary>
        public static string BytesRead {
            get {
                return ResourceManager.GetString("BytesRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Bytes Written.
        /// </summary>
        public static string BytesWritten {
            get {
                return ResourceManager.GetString("BytesWritten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cache Lifetime.
        /// </summary>
        public static string CacheLifetime {
            get {
                return ResourceManager.GetString("CacheLifetime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Checking.
        /// </summary>
        public static string Checking {
            get {
                return ResourceManager.GetString("Checking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Checking repository.
        /// </summary>
        public static string CheckingRepository {
            get {
                return ResourceManager.GetString("CheckingRepository", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cleaning up the snapshot.
        /// </summary>
        public static string CleaningUpSnapshot {
            get {
                return ResourceManager.GetString("CleaningUpSnapshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Committing data to the storage.
        /// </summary>
        public static string CommittingDataToStorage {
            get {
                return ResourceManager.GetString("CommittingDataToStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ConnectionError Update Period.
        /// </summary>
        public static string ConnectionErrorUpdatePeriod {
            get {
                return ResourceManager.GetString("ConnectionErrorUpdatePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Core Backup Path.
        /// </summary>
        public static string CoreBackupPath {
            get {
                return ResourceManager.GetString("CoreBackupPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Core Backup Update Period.
        /// </summary>
        public static string CoreBackupUpdatePeriod {
            get {
                return ResourceManager.GetString("CoreBackupUpdatePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Core is not connected to portal..
        /// </summary>
        public static string CoreIsNotConnectedToThePortal {
            get {
                return ResourceManager.GetString("CoreIsNotConnectedToThePortal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Core Metadata Update Period.
        /// </summary>
        public static string CoreMetadataUpdatePeriod {
            get {
                return ResourceManager.GetString("CoreMetadataUpdatePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Core Retention Policy.
        /// </summary>
        public static string CoreRetentionPolicy {
            get {
                return ResourceManager.GetString("CoreRetentionPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Creating volume snapshot file.
        /// </summary>
        public static string CreatingVolumeSnapshotFile {
            get {
                return ResourceManager.GetString("CreatingVolumeSnapshotFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Data Path.
        /// </summary>
        public static string DataPath {
            get {
                return ResourceManager.GetString("DataPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Dedupe volume manager has thrown some exception during babel caches update.
        /// </summary>
        public static string DedupeVolumeManagerError {
            get {
                return ResourceManager.GetString("DedupeVolumeManagerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Administrators.
        /// </summary>
        public static string DefaultAlertNotificationGroupName {
            get {
                return ResourceManager.GetString("DefaultAlertNotificationGroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Default Gateway.
        /// </summary>
        public static string DefaultGateway {
            get {
                return ResourceManager.GetString("DefaultGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Default Hostname.
        /// </summary>
        public static string DefaultHostname {
            get {
                return ResourceManager.GetString("DefaultHostname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Determining data to check.
        /// </summary>
        public static string DeterminingDataToCheck {
            get {
                return ResourceManager.GetString("DeterminingDataToCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Determining data to send.
        /// </summary>
        public static string DeterminingDataToSend {
            get {
                return ResourceManager.GetString("DeterminingDataToSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на One of the disk&apos;s data transfers was canceled due to after earlier failure.
        /// </summary>
        public static string DiskExportFailedByCascade {
            get {
                return ResourceManager.GetString("DiskExportFailedByCascade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DNS Server.
        /// </summary>
        public static string DNSServer {
            get {
                return ResourceManager.GetString("DNSServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Driver Descriptions.
        /// </summary>
        public static string DriverDescriptions {
            get {
                return ResourceManager.GetString("DriverDescriptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Default body for alert notification e-mail message..
        /// </summary>
        public static string EmailBodyDefaultTemplate {
            get {
                return ResourceManager.GetString("EmailBodyDefaultTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на адрес отправителя по умолчанию.
        /// </summary>
        public static string EmailDefaultFromAddress {
            get {
                return ResourceManager.GetString("EmailDefaultFromAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Default subject for alert notification e-mail message..
        /// </summary>
        public static string EmailSubjectDefaultTemplate {
            get {
                return ResourceManager.GetString("EmailSubjectDefaultTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Enable Replication.
        /// </summary>
        public static string EnableReplication {
            get {
                return ResourceManager.GetString("EnableReplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на End Time.
        /// </summary>
        public static string EndTime {
            get {
                return ResourceManager.GetString("EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ephemeral Account Password Length.
        /// </summary>
        public static string EphemeralAccountPasswordLength {
            get {
                return ResourceManager.GetString("EphemeralAccountPasswordLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на An error occurred during pairing to agent at url {0} {1}.
        /// </summary>
        public static string ErrorOccurredPairingToAgentAtUrl {
            get {
                return ResourceManager.GetString("ErrorOccurredPairingToAgentAtUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Expanded Error Message-.
        /// </summary>
        public static string ExpandedErrorMessage {
            get {
                return ResourceManager.GetString("ExpandedErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на FailedReceive Timeout.
        /// </summary>
        public static string FailedReceiveTimeout {
            get {
                return ResourceManager.GetString("FailedReceiveTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на File ID.
        /// </summary>
        public static string FileId {
            get {
                return ResourceManager.GetString("FileId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Getting machine metadata.
        /// </summary>
        public static string GettingMachineMetadata {
            get {
                return ResourceManager.GetString("GettingMachineMetadata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ID.
        /// </summary>
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Info.
        /// </summary>
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Initializing.
        /// </summary>
        public static string Initializing {
            get {
                return ResourceManager.GetString("Initializing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Inner Exception.
        /// </summary>
        public static string InnerException {
            get {
                return ResourceManager.GetString("InnerException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error processing @Number recovery points for the volume. Insufficient space in the repository..
        /// </summary>
        public static string InsufficientRepositorySpace {
            get {
                return ResourceManager.GetString("InsufficientRepositorySpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid format: &quot;{0}&quot;. Format is {1}.{2}.{3}.{4}, where parts are numbers in the range [1; 255], and the first value is never equal to 127 or 255..
        /// </summary>
        public static string InvalidFormatMessage {
            get {
                return ResourceManager.GetString("InvalidFormatMessage", resourceCulture);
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
        ///   Ищет локализованную строку, похожую на The agent machine already paired to core..
        /// </summary>
        public static string IsAlreadyPairedToCore {
            get {
                return ResourceManager.GetString("IsAlreadyPairedToCore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Transfer is not in the list of known..
        /// </summary>
        public static string IsNotValidTransferId {
            get {
                return ResourceManager.GetString("IsNotValidTransferId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Is Writable Mount.
        /// </summary>
        public static string IsWritableMount {
            get {
                return ResourceManager.GetString("IsWritableMount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Local Endpoint.
        /// </summary>
        public static string LocalEndPoint {
            get {
                return ResourceManager.GetString("LocalEndPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mounted Volume Display Name.
        /// </summary>
        public static string LocalMountInfo_MountedVolumeDisplayName {
            get {
                return ResourceManager.GetString("LocalMountInfo_MountedVolumeDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mount Type.
        /// </summary>
        public static string LocalMountInfo_MountType {
            get {
                return ResourceManager.GetString("LocalMountInfo_MountType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Network Share Name.
        /// </summary>
        public static string LocalMountInfo_NetworkShareName {
            get {
                return ResourceManager.GetString("LocalMountInfo_NetworkShareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Location Key Name.
        /// </summary>
        public static string LocationKeyName {
            get {
                return ResourceManager.GetString("LocationKeyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Max Parallel Installs.
        /// </summary>
        public static string MaxParallelInstalls {
            get {
                return ResourceManager.GetString("MaxParallelInstalls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Metadata Path.
        /// </summary>
        public static string MetadataPath {
            get {
                return ResourceManager.GetString("MetadataPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Minimum Async IO Length.
        /// </summary>
        public static string MinimumAsyncIOLength {
            get {
                return ResourceManager.GetString("MinimumAsyncIOLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Min Interval Between Agent Metadata Updates.
        /// </summary>
        public static string MinIntervalBetweenAgentMetadataUpdates {
            get {
                return ResourceManager.GetString("MinIntervalBetweenAgentMetadataUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на An exception occurred during mountability check..
        /// </summary>
        public static string MountabilityCheckFailedByException {
            get {
                return ResourceManager.GetString("MountabilityCheckFailedByException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mounted Image Agent ID.
        /// </summary>
        public static string MountedImageAgentID {
            get {
                return ResourceManager.GetString("MountedImageAgentID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mounted Image Display Name.
        /// </summary>
        public static string MountedImageDisplayName {
            get {
                return ResourceManager.GetString("MountedImageDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mounted Image ID.
        /// </summary>
        public static string MountedImageID {
            get {
                return ResourceManager.GetString("MountedImageID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mounting.
        /// </summary>
        public static string Mounting {
            get {
                return ResourceManager.GetString("Mounting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Need Add External Tools.
        /// </summary>
        public static string NeedAddExternalTools {
            get {
                return ResourceManager.GetString("NeedAddExternalTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Need Add UltraVNC.
        /// </summary>
        public static string NeedAddUltraVnc {
            get {
                return ResourceManager.GetString("NeedAddUltraVnc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Negotiating transferred blocks consistency.
        /// </summary>
        public static string NegotiatingTransferredBlocksConsistency {
            get {
                return ResourceManager.GetString("NegotiatingTransferredBlocksConsistency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Network error occurred during transfer of data from a volume..
        /// </summary>
        public static string NetworkErrorDuringTransferOfDataFromVolume {
            get {
                return ResourceManager.GetString("NetworkErrorDuringTransferOfDataFromVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No free file device IDs are loaded into driver..
        /// </summary>
        public static string NoAvailableFileDeviceIds {
            get {
                return ResourceManager.GetString("NoAvailableFileDeviceIds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No Delay.
        /// </summary>
        public static string NoDelay {
            get {
                return ResourceManager.GetString("NoDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на It is not recommended to enable this option when the Core is installed on Windows 2003 SP1 or Windows XP SP2. Please refer to the user guide for additional information..
        /// </summary>
        public static string NoSpaceInRepository {
            get {
                return ResourceManager.GetString("NoSpaceInRepository", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Number Of Simultaneous Consolidations.
        /// </summary>
        public static string NumberOfSimultaneousConsolidations {
            get {
                return ResourceManager.GetString("NumberOfSimultaneousConsolidations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Number Of Simultaneous Rollups.
        /// </summary>
        public static string NumberOfSimultaneousRollups {
            get {
                return ResourceManager.GetString("NumberOfSimultaneousRollups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The operation didn&apos;t complete in the allotted buffer..
        /// </summary>
        public static string OperationDoesNotCompleteInBuffer {
            get {
                return ResourceManager.GetString("OperationDoesNotCompleteInBuffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Output Iso File.
        /// </summary>
        public static string OutputIsoFile {
            get {
                return ResourceManager.GetString("OutputIsoFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Output Log File.
        /// </summary>
        public static string OutputLogFile {
            get {
                return ResourceManager.GetString("OutputLogFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overlapped Records.
        /// </summary>
        public static string OverlappedRecords {
            get {
                return ResourceManager.GetString("OverlappedRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Path.
        /// </summary>
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Port.
        /// </summary>
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Preferable Port.
        /// </summary>
        public static string PreferablePort {
            get {
                return ResourceManager.GetString("PreferablePort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Preparing the snapshot.
        /// </summary>
        public static string PreparingSnapshot {
            get {
                return ResourceManager.GetString("PreparingSnapshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Querying VSS Writers.
        /// </summary>
        public static string QueryingVssWriters {
            get {
                return ResourceManager.GetString("QueryingVssWriters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Read Timeout.
        /// </summary>
        public static string ReadTimeout {
            get {
                return ResourceManager.GetString("ReadTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Reboot After Install.
        /// </summary>
        public static string RebootAfterInstall {
            get {
                return ResourceManager.GetString("RebootAfterInstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Receive Buffer Size.
        /// </summary>
        public static string ReceiveBufferSize {
            get {
                return ResourceManager.GetString("ReceiveBufferSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The point id buffer is too small..
        /// </summary>
        public static string RecordIdsBufferIsTooSmall {
            get {
                return ResourceManager.GetString("RecordIdsBufferIsTooSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remote Endpoint.
        /// </summary>
        public static string RemoteEndPoint {
            get {
                return ResourceManager.GetString("RemoteEndPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Backup Repository.
        /// </summary>
        public static string Repository {
            get {
                return ResourceManager.GetString("Repository", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Repository File ID.
        /// </summary>
        public static string RepositoryFileId {
            get {
                return ResourceManager.GetString("RepositoryFileId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Repository Name.
        /// </summary>
        public static string RepositoryName {
            get {
                return ResourceManager.GetString("RepositoryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Requested repository has status &apos;{0}&apos; and is not available..
        /// </summary>
        public static string RequestedRepositoryHasStatusAndIsNotAvailable {
            get {
                return ResourceManager.GetString("RequestedRepositoryHasStatusAndIsNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Requested ID corresponds to a volume which is configured in user space..
        /// </summary>
        public static string RequestedVolumeIdIsOffline {
            get {
                return ResourceManager.GetString("RequestedVolumeIdIsOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The result code buffer is too small..
        /// </summary>
        public static string ResultCodesBufferIsTooSmall {
            get {
                return ResourceManager.GetString("ResultCodesBufferIsTooSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Schedule.
        /// </summary>
        public static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Seed Drives Synchronize Failed..
        /// </summary>
        public static string SeedDrivesSynchronizeFailed {
            get {
                return ResourceManager.GetString("SeedDrivesSynchronizeFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Send Buffer Size.
        /// </summary>
        public static string SendBufferSize {
            get {
                return ResourceManager.GetString("SendBufferSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Start Time.
        /// </summary>
        public static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Status.
        /// </summary>
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Subnet Mask.
        /// </summary>
        public static string SubnetMask {
            get {
                return ResourceManager.GetString("SubnetMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The checksum check failed..
        /// </summary>
        public static string TheChecksumCheckFailed {
            get {
                return ResourceManager.GetString("TheChecksumCheckFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на This general alert notification group. This group is choosen by default, and can&apos;t be edited or deleted..
        /// </summary>
        public static string ThisIsDefaultNotificationGroup {
            get {
                return ResourceManager.GetString("ThisIsDefaultNotificationGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Volume transfer failed due to {0}.
        /// </summary>
        public static string TransferFailedForVolume0 {
            get {
                return ResourceManager.GetString("TransferFailedForVolume0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Volume transfer failed: {0}.
        /// </summary>
        public static string TransferFailedForVolume01 {
            get {
                return ResourceManager.GetString("TransferFailedForVolume01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Transferring.
        /// </summary>
        public static string Transferring {
            get {
                return ResourceManager.GetString("Transferring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на UltraVnc Auto Select Port.
        /// </summary>
        public static string UltraVncAutoSelectPort {
            get {
                return ResourceManager.GetString("UltraVncAutoSelectPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на UltraVNC Password.
        /// </summary>
        public static string UltraVNCPassword {
            get {
                return ResourceManager.GetString("UltraVNCPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на UltraVncPassword2.
        /// </summary>
        public static string UltraVncPassword2 {
            get {
                return ResourceManager.GetString("UltraVncPassword2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на UltraVnc Port.
        /// </summary>
        public static string UltraVncPort {
            get {
                return ResourceManager.GetString("UltraVncPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unable to convert cell @Cell duration from string &apos;@StringValue&apos;..
        /// </summary>
        public static string UnableToConvertCellDuration {
            get {
                return ResourceManager.GetString("UnableToConvertCellDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unable to fail over Agent by replication..
        /// </summary>
        public static string UnableToFailOverAgentByReplication {
            get {
                return ResourceManager.GetString("UnableToFailOverAgentByReplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на An unknown error occurred during mountability check..
        /// </summary>
        public static string UnknownMountabilityCheckError {
            get {
                return ResourceManager.GetString("UnknownMountabilityCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на An unrecognized error code {0} was received from driver..
        /// </summary>
        public static string UnrecognizedErrorCode {
            get {
                return ResourceManager.GetString("UnrecognizedErrorCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на The whole disk&apos;s data transfer was canceled due to after earlier failure.
        /// </summary>
        public static string VolumeExportFailedByCascade {
            get {
                return ResourceManager.GetString("VolumeExportFailedByCascade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Data transfer has failed for some of requested disks..
        /// </summary>
        public static string VolumesTransferFailed {
            get {
                return ResourceManager.GetString("VolumesTransferFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Volume Shadow Copy Service failure is caused by:.
        /// </summary>
        public static string VssFailureIsCausedBy {
            get {
                return ResourceManager.GetString("VssFailureIsCausedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Snapshot could not be created..
        /// </summary>
        public static string VssProblem {
            get {
                return ResourceManager.GetString("VssProblem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Timeout waiting for Vss Snapshot to be ready..
        /// </summary>
        public static string VssSnapshotTimeout {
            get {
                return ResourceManager.GetString("VssSnapshotTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на A problem occurred in one or more VSS writers..
        /// </summary>
        public static string VssWritersTimeout {
            get {
                return ResourceManager.GetString("VssWritersTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Weekdays.
        /// </summary>
        public static string Weekdays {
            get {
                return ResourceManager.GetString("Weekdays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Weekdays Duration.
        /// </summary>
        public static string WeekdaysDuration {
            get {
                return ResourceManager.GetString("WeekdaysDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Weekends.
        /// </summary>
        public static string Weekends {
            get {
                return ResourceManager.GetString("Weekends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Windows PE Type.
        /// </summary>
        public static string WindowsPeType {
            get {
                return ResourceManager.GetString("WindowsPeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Write Caching Policy.
        /// </summary>
        public static string WriteCachingPolicy {
            get {
                return ResourceManager.GetString("WriteCachingPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Write Timeout.
        /// </summary>
        public static string WriteTimeout {
            get {
                return ResourceManager.GetString("WriteTimeout", resourceCulture);
            }
        }
    }
}
