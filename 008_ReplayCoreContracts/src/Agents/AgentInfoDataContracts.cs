/*
 * Defines the data contracts that describe protected machines and their protection settings as
 * they cross a WCF service boundary through DataContractSerializer. AgentInfo is a flat status
 * snapshot of one machine, and AgentPairingCheckResult reports whether a machine is paired to this
 * core. AgentProtectionConfiguration owns a list of protection groups, each holding its volumes
 * and a transfer schedule, plus a storage configuration and a pause configuration whose presence
 * alone makes the agent count as paused. The constructors pre-create the collections for objects
 * built in code, but DataContractSerializer does not run constructors, so a member missing from
 * incoming data leaves that property null or at its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Linq;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle.Enums;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Contracts.WmiApi.Environment;
using Replay.Core.Contracts.Licensing;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.Replication.Status;
using Replay.Core.Contracts.Transfer;
using Replay.Common.Contracts.Metadata.Cluster;
using WCFClientBase;
using Replay.Core.Contracts.Transfer.TransferSchedule;
using IntervalTransferScheduleItem = Replay.Core.Contracts.Transfer.TransferSchedule.IntervalTransferScheduleItem;
using TransferScheduleConfiguration = Replay.Core.Contracts.Transfer.TransferSchedule.TransferScheduleConfiguration;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Clusters;
using Replay.Common.Contracts.WmiApi.Services;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Состояния Агента
    /// </summary>
    /// <remarks>Enum</remarks>
    public enum AgentStatus
    {
        /// <summary>
        /// Работает в нормальном режиме
        /// </summary>
        [Display(Name = "AgentStatus_Online", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Online = 0,

        /// <summary>
        /// Возможно выполняет переключение вместо исходной компьютера
        /// </summary>
        [Display(Name = "AgentStatus_PendingFailover", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        PendingFailover = 1,

        /// <summary>
        /// Не отвечает
        /// </summary>
        [Display(Name = "AgentStatus_Unreachable", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Unreachable = 2,

        /// <summary>
        /// Не авторизован
        /// </summary>
        [Display(Name = "AgentStatus_AuthenticationError", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        AuthenticationError = 3,

        /// <summary>
        /// Серверная ошибка
        /// </summary>
        [Display(Name = "AgentStatus_Failed", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Failed = 4,

        /// <summary>
        /// Идет загрузка данных
        /// </summary>
        [Display(Name = "AgentStatus_Loading", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Loading = 5
    }

    /// <summary>
    /// Тип сохраняемого в Центральной консоли Агента
    /// </summary>
    public enum AgentType
    {
        /// <summary>
        /// Защищаемый файловый сервер
        /// </summary>
        [Display(Name = "AgentType_Protected", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Protected = 0,

        /// <summary>
        /// Реплицируемый
        /// </summary>
        [Display(Name = "AgentType_Replicated", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Replicated = 1,

        /// <summary>
        /// Ожидает переключения
        /// </summary>
        [Display(Name = "AgentType_PendingFailover", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        PendingFailover = 2,

        /// <summary>
        /// Переключен
        /// </summary>
        [Display(Name = "AgentType_Failover", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Failover = 3,

        /// <summary>
        /// Узел кластера
        /// </summary>
        [Display(Name = "AgentType_ClusterNode", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        ClusterNode = 4,

        /// <summary>
        /// Кластер
        /// </summary>
        [Display(Name = "AgentType_Cluster", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Cluster = 5,

        /// <summary>
        /// Только точки восстановления
        /// </summary>
        [Display(Name = "AgentType_RecoveryPointsOnly", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        RecoveryPointsOnly = 6,

        /// <summary>
        /// ESX сервер
        /// </summary>
        [Display(Name = "AgentType_EsxServer", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        EsxServer = 7,

        /// <summary>
        /// Виртуальная машина ESX
        /// </summary>
        [Display(Name = "AgentType_EsxVirtualMachine", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        EsxVirtualMachine = 8,

        /// <summary>
        /// Резервная копия
        /// </summary>
        [Display(Name = "AgentType_Backup", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Backup = 9,

        /// <summary>
        /// Неизвестный тип
        /// </summary>
        [Display(Name = "AgentType_Unknown", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        Unknown = 10,

        /// <summary>
        /// Hyper-V сервер
        /// </summary>
        [Display(Name = "AgentType_HyperVServer", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        HyperVServer = 11,

        /// <summary>
        /// Виртуальная машина Hyper-V
        /// </summary>
        [Display(Name = "AgentType_HyperVVirtualMachine", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        HyperVVirtualMachine = 12,

        /// <summary>
        /// Кластер Hyper-V
        /// </summary>
        [Display(Name = "AgentType_HyperVCluster", ResourceType = typeof(Replay.Core.Contracts.Resources.CoreContractsEnumLocalization))]
        HyperVCluster = 13
    }

    /// <summary>
    /// Информация об Агенте
    /// </summary>
    [DataContract(Name = "agentInfo", Namespace = AgentHostService.ContractXmlNamespace)]
    public class AgentInfo
    {    
        /// <summary>
        /// Creates an AgentInfo whose slave core list starts empty rather than null.
        /// </summary>
        public AgentInfo()
        {
            // The setter is private, so outside code can only fill this collection through its own
            // methods; without this line, an AgentInfo built in code would throw when items are
            // added.
            SlaveCoreInfoItems = new RemoteSlaveCoreInfoCollection();
        }

        /// <summary>
        /// Уникальный идентификатор Агента
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Идентификатор виртуального Агента, которому принадлежит данный Агент. Используется только для виртуальных Агентов
        /// </summary>
        [DataMember(Name = "parentClusterId")]
        public Guid ParentClusterId { get; set; }

        /// <summary>
        /// Идентификатор родительского Агента
        /// </summary>
        [DataMember(Name = "parentAgentId")]
        public Guid ParentAgentId { get; set; }

        /// <summary>
        /// Является ли Агент кластером
        /// </summary>
        [DataMember(Name = "isCluster")]
        public bool IsCluster { get; set; }

        /// <summary>
        /// Тип кластера
        /// </summary>
        [DataMember(Name = "clusterType")]
        public ClusterTypes ClusterType { get; set; }

        /// <summary>
        /// Описание Агента
        /// </summary>
        [DataMember(Name = "descriptor")]
        public AgentDescriptor Descriptor { get; set; }

        /// <summary>
        /// Отображаемое имя
        /// </summary>
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Версия Агента
        /// </summary>
        [DataMember(Name = "version")]
        public Version Version { get; set; }

        /// <summary>
        /// Метки
        /// </summary>
        [DataMember(Name = "tags")]
        public string Tags { get; set; }

        /// <summary>
        /// Состояние Агента
        /// </summary>
        [DataMember(Name = "status")]
        public AgentStatus Status { get; set; }

        /// <summary>
        /// A plain flag that this class sets nowhere; the code that fills the object decides its
        /// value.
        /// </summary>
        [DataMember(Name = "isPossibleConvertToClusterOrAgent")]
        public bool IsPossibleConvertToClusterOrAgent { get; set; }

        /// <summary>
        /// Последняя ошибка подключения
        /// </summary>
        [DataMember(Name = "lastConnectionError", EmitDefaultValue = false)]
        public ServerError LastConnectionError { get; set; }

        /// <summary>
        /// Тип Агента
        /// </summary>
        [DataMember(Name = "agentType")]
        public AgentType AgentType { get; set; }

        /// <summary>
        /// This boolean is separate from AgentType, which also has a RecoveryPointsOnly value;
        /// nothing here keeps the two in step, so whoever fills the object sets both.
        /// </summary>
        [DataMember(Name = "recoveryPointsOnly")]
        public bool RecoveryPointsOnly { get; set; }

        /// <summary>
        /// The host is kept as a string rather than a Uri, so no format check happens when it is
        /// assigned or deserialized.
        /// </summary>
        [DataMember(Name = "hostUri")]
        public string HostUri { get; set; }

        /// <summary>
        /// Информация о точках восстановления
        /// </summary>
        [DataMember(Name = "agentRecoveryPointsInfo")]
        public AgentRecoveryPointsInfo RecoveryPointsInfo { get; set; }

        /// <summary>
        /// DataContractSerializer can still assign this property through its private setter, so a
        /// deserialized instance gets whatever list the data carried, or null if the member was
        /// absent.
        /// </summary>
        [DataMember(Name = "slaveCoreInfoItems")]
        public RemoteSlaveCoreInfoCollection SlaveCoreInfoItems { get; private set; }

        /// <summary>
        /// EmitDefaultValue = false leaves the element out of the output when the value is null,
        /// and a reader then sees null again.
        /// </summary>
        [DataMember(Name = "masterCoreInfo", EmitDefaultValue = false)]
        public RemoteMasterCoreInfo MasterCoreInfo { get; set; }

        /// <summary>
        /// Дата следующего снимка
        /// </summary>
        [DataMember(Name = "nextSnapshot")]
        public DateTime NextSnapshot { get; set; }

        /// <summary>
        /// The value is unsigned, so negative progress cannot be expressed; this class sets no
        /// upper bound on it.
        /// </summary>
        [DataMember(Name = "snapshotProgress")]
        public uint SnapshotProgress { get; set; }

        /// <summary>
        /// Export progress is tracked separately from snapshot progress and has the same unsigned,
        /// unbounded range.
        /// </summary>
        [DataMember(Name = "exportProgress")]
        public uint ExportProgress { get; set; }

        /// <summary>
        /// Stored separately from ExportProgress; the class does not derive one from the other.
        /// </summary>
        [DataMember(Name = "isAdHocExport")]
        public bool IsAdHocExport { get; set; }

        /// <summary>
        /// Seed drive progress uses the same unsigned representation as the other progress fields.
        /// </summary>
        [DataMember(Name = "seedDriveProgress")]
        public uint SeedDriveProgress { get; set; }

        [DataMember(Name = "seedDriveLocation")]
        public string SeedDriveLocation { get; set; }

        /// <summary>
        /// When no value is set, the Guid stays at Guid.Empty.
        /// </summary>
        [DataMember(Name = "seedDriveJobId")]
        public Guid SeedDriveJobId { get; set; }

        /// <summary>
        /// This is a stored flag, unlike AgentProtectionConfiguration.IsPaused, which is computed
        /// from a pause configuration; the two are not linked in this code.
        /// </summary>
        [DataMember(Name = "isPaused")]
        public bool IsPaused { get; set; }

        /// <summary>
        /// An independent flag beside IsPaused; nothing here requires IsPaused to be true when this
        /// one is.
        /// </summary>
        [DataMember(Name = "pausedUntilUpgrade")]
        public bool PausedUntilUpgrade { get; set; }

        /// <summary>
        /// Состояния лицензии Агента
        /// </summary>
        [DataMember(Name = "licenseStates")]
        public AgentLicenseStates LicenseStates { get; set; }

        /// <summary>
        /// Like every boolean here, it defaults to false when the serialized data omits it.
        /// </summary>
        [DataMember(Name = "isEC2Instance")]
        public bool IsEC2Instance { get; set; }

        /// <summary>
        /// Independent of VirtualStandbyDescription; the description may be set or null whatever
        /// this flag holds.
        /// </summary>
        [DataMember(Name = "hasVirtualStandby")]
        public bool HasVirtualStandby { get; set; }

        [DataMember(Name = "virtualStandbyDescription")]
        public string VirtualStandbyDescription { get; set; }

        /// <summary>
        /// Reports only whether a key exists; the key itself is not part of this contract.
        /// </summary>
        [DataMember(Name = "hasEncryptionKey")]
        public bool HasEncryptionKey { get; set; }

        /// <summary>
        /// This flag and the two that follow are separate booleans, so any combination of the three
        /// instance kinds can be reported.
        /// </summary>
        [DataMember(Name = "hasSqlInstance")]
        public bool HasSqlInstance { get; set; }

        [DataMember(Name = "hasExchangeInstance")]
        public bool HasExchangeInstance { get; set; }

        [DataMember(Name = "hasOracleInstance")]
        public bool HasOracleInstance { get; set; }

        /// <summary>
        /// Carried as its own value, separate from HasOracleInstance; the class does not clear it
        /// when that flag is false.
        /// </summary>
        [DataMember(Name = "oracleHealthStatus")]
        public OracleHealthStatus OracleHealthStatus { get; set; }

        [DataMember(Name = "isExportPaused")]
        public bool IsExportPaused { get; set; }

        /// <summary>
        /// The virtual machine kind is sent alongside AgentType, which has its own values for
        /// virtual machines.
        /// </summary>
        [DataMember(Name = "virtualMachineType")]
        public VirtualMachineType VirtualMachineType { get; set; }

        /// <summary>
        /// A computed-elsewhere capability flag; the class only carries it.
        /// </summary>
        [DataMember(Name = "isSuitableForVirtualStandbyExport")]
        public bool IsSuitableForVirtualStandbyExport { get; set; }

        /// <summary>
        /// Имя хранилища
        /// </summary>
        [DataMember(Name = "repositoryName")]
        public string RepositoryName { get; set; }

        /// <summary>
        /// Идентификатор хранилища
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Written with its full namespace so that the type from
        /// Replay.Common.Contracts.Repositories is the one used.
        /// </summary>
        [DataMember(Name = "repositoryType")]
        public Replay.Common.Contracts.Repositories.RepositoryType RepositoryType { get; set; }

        /// <summary>
        /// The repository status is carried separately from the repository id and name above.
        /// </summary>
        [DataMember(Name = "repositoryStatus")]
        public RepositoryStatus RepositoryStatus { get; set; }

        /// <summary>
        /// An unsigned count, so it cannot be negative and holds up to about 4.29 billion points.
        /// </summary>
        [DataMember(Name = "recoveryPointCount")]
        public uint RecoveryPointCount { get; set; }

        /// <summary>
        /// The byte total is a 64-bit unsigned value, so sizes far beyond 4 GB fit, up to 2^64 - 1
        /// bytes.
        /// </summary>
        [DataMember(Name = "protectedDataBytes")]
        public ulong ProtectedDataBytes { get; set; }

        /// <summary>
        /// Дата последнего снимка
        /// </summary>
        [DataMember(Name = "lastSnapshot")]
        public DateTime LastSnapshot { get; set; }

        /// <summary>
        /// The secondary repository is described by id and name, as the primary one is, and the id
        /// stays Guid.Empty when the data leaves it unset.
        /// </summary>
        [DataMember(Name = "secondaryRepositoryId")]
        public Guid SecondaryRepositoryId { get; set; }

        [DataMember(Name = "secondaryRepositoryName")]
        public string SecondaryRepositoryName { get; set; }

        /// <summary>
        /// Application support is reported as one status value rather than per instance kind.
        /// </summary>
        [DataMember(Name = "applicationSupportStatus")]
        public ApplicationSupportStatus ApplicationSupportStatus { get; set; }

        /// <summary>
        /// This and the next capability flag are independent booleans and default to false.
        /// </summary>
        [DataMember(Name = "isSuitableForDirectToTargetTransfer")]
        public bool IsSuitableForDirectToTargetTransfer { get; set; }

        [DataMember(Name = "isSuitableForClientSideDeduplication")]
        public bool IsSuitableForClientSideDeduplication { get; set; }

        /// <summary>
        /// Separate from HasEncryptionKey, so encryption through the repository and an agent-level
        /// key are reported as two facts.
        /// </summary>
        [DataMember(Name = "isEncryptedByRepository")]
        public bool IsEncryptedByRepository { get; set; }

        /// <summary>
        /// Because MachineFlags is a flags enum, one value can name several roles at once, for
        /// example Agent | ClusterNode = 0x5.
        /// </summary>
        [DataMember(Name = "machineFlags")]
        public MachineFlags MachineFlags { get; set; }

        [DataMember(Name = "foglightLink")]
        public string FoglightLink { get; set; }
    }

    /// <summary>
    /// Reports the outcome of a pairing check for one machine: its summary metadata, type, pairing
    /// status against this core, cluster membership, service state and id. ServiceState is
    /// nullable, so a result can carry no service state at all.
    /// </summary>
    [DataContract(Name = "agentPairingCheckResult", Namespace = AgentHostService.ContractXmlNamespace)]
    public class AgentPairingCheckResult
    {
        /// <summary>
        /// Общая информация и статус
        /// </summary>
        [DataMember(Name = "agentSummaryMetadata")]
        public AgentSummaryMetadata AgentSummaryMetadata { get; set; }

        /// <summary>
        /// Тип Агента
        /// </summary>
        [DataMember(Name = "agentType")]
        public AgentType AgentType { get; set; }

        /// <summary>
        /// Состояние привязки Агента к Core
        /// </summary>
        [DataMember(Name = "agentPairingStatus")]
        public AgentPairingStatus AgentPairingStatus { get; set; }

        /// <summary>
        /// Cluster membership is reported separately from AgentType, which also has cluster-related
        /// values.
        /// </summary>
        [DataMember(Name = "clusterMembershipType")]
        public ClusterMembershipType ClusterMembershipType { get; set;}

        /// <summary>
        /// Состояние службы Агента
        /// </summary>
        [DataMember(Name = "serviceState")]
        public State? ServiceState { get; set; }

        /// <summary>
        /// Идентификатор Агента
        /// </summary>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }
    }

    /// <summary>
    /// Статус привязки Агента к Core
    /// </summary>
    public enum AgentPairingStatus
    {
        /// <summary>
        /// Не привязан
        /// </summary>
        NotPaired,

        /// <summary>
        /// Привязан к другой консоли
        /// </summary>
        PairedToAnotherCore,

        /// <summary>
        /// Привязан к текущей консоли
        /// </summary>
        PairedToThisCore,
        
        /// <summary>
        /// Отвязан от текущей консоли
        /// </summary>
        OrphanedByThisCore,
        
        /// <summary>
        /// Защищен агентом отличного типа
        /// </summary>
        ProtectedByAnotherAgentType
    }

    /// <summary>
    /// Конфигурация защищаемых данных на Агенте
    /// </summary>
    [Serializable]
    [DataContract(Name = "protectionConfig", Namespace = AgentHostService.ContractXmlNamespace)]
    public class AgentProtectionConfiguration
    {
        /// <summary>
        /// A new configuration has no groups, no recently excluded volumes, no pause and no storage
        /// configuration; StorageConfiguration is left null until set.
        /// </summary>
        public AgentProtectionConfiguration()
        {
            // Group and volume collections are created so callers can add to them right away
            // without null checks.
            ProtectionGroups = new AgentProtectionGroupConfigurationCollection();
            // Starts empty, meaning no volumes have been recorded as dropped from protection.
            RecentlyExcludedVolumes = new AgentVolumeCollection();
            // Null pause configuration is the unpaused state, so a freshly built configuration
            // reports IsPaused as false.
            PauseConfiguration = null;
        }
        
        /// <summary>
        /// Конфигурация паузы Агента
        /// </summary>
        /// <remarks>
        /// Если <see cref="PauseConfiguration"/> не равняется <c>null</c>, значит Агент находится в состоянии паузы
        /// </remarks>
        [DataMember(Name = "pauseConfiguration")]
        public ProtectionPauseConfiguration PauseConfiguration { get; set; }

        /// <summary>
        /// Хранилище данных защиты
        /// </summary>
        [DataMember(Name = "storage")]
        public AgentProtectionStorageConfiguration StorageConfiguration { get; set; }

        /// <summary>
        /// Группы защищаемых томов
        /// </summary>
        [DataMember(Name = "pgs")]
        public AgentProtectionGroupConfigurationCollection ProtectionGroups { get; set; }

        /// <summary>
        /// Список не защищаемых томов после последней синхронизации с Агентом, которые до этого были защищаемыми томами
        /// </summary>
        [DataMember(Name = "recentlyExcludedVolumes")]
        public AgentVolumeCollection RecentlyExcludedVolumes { get; set; }


        /// <summary>
        /// Has no DataMember attribute, so it is never serialized; a receiver works it out again
        /// from PauseConfiguration. For example, assigning a pause configuration makes this true,
        /// and assigning null makes it false again.
        /// </summary>
        public bool IsPaused
        {
            // The only rule is whether a pause configuration is present; its contents are not
            // inspected.
            get { return PauseConfiguration != null; }
        }
    }

    /// <summary>
    /// Общая информация по всем группам
    /// </summary>
    [Serializable]
    [DataContract(Name = "pgConfig", Namespace = AgentHostService.ContractXmlNamespace)]
    public class AgentProtectionGroupConfiguration
    {
        /// <summary>
        /// Each new group gets an empty volume set, a default schedule and a fresh id. A
        /// deserialized group keeps the id from its data, because the serializer skips this
        /// constructor.
        /// </summary>
        public AgentProtectionGroupConfiguration()
        {
            // A default schedule is created so the group never starts with a null schedule when
            // built in code.
            TransferScheduleConfiguration = new TransferScheduleConfiguration();
            // The volume set starts empty and is filled by the caller.
            VolumeNames = new AgentVolumeCollection();

            // A new Guid is drawn on every construction, so two groups created in code never share
            // an id unless one is overwritten.
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Идентификатор группы
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { set; get; }

        /// <summary>
        /// Набор томов относящихся к данной группе
        /// </summary>
        [DataMember(Name = "volumeNames")]
        public AgentVolumeCollection VolumeNames { set; get; }

        /// <summary>
        /// Свойства расписания выполнения задач
        /// </summary>
        [DataMember(Name = "transferScheduleConfiguration")]
        public TransferScheduleConfiguration TransferScheduleConfiguration { set; get; }

        /// <summary>
        /// Дата начала следующей операции
        /// </summary>
        [DataMember(Name = "nextSnap")]
        [RegistrySerializerIgnore]
        public DateTime? NextSnap { get; set; }

        /// <summary>
        /// Элемент расписания, высчитанный для текущего момента времени
        /// </summary>
        /// <remarks>
        /// Не может быть равным null
        /// </remarks>
        [DataMember(Name = "currentProtectionInterval")]
        [RegistrySerializerIgnore]
        public IntervalTransferScheduleItem CurrentProtectionInterval { set; get; }
    }

    /// <summary>
    /// Коллекция настроек конфигурации групп защиты
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "agentProtectionGroupConfigs", Namespace = AgentHostService.ContractXmlNamespace)]
    public class AgentProtectionGroupConfigurationCollection : List<AgentProtectionGroupConfiguration>
    {
        /// <summary>
        /// Creates an empty group list.
        /// </summary>
        public AgentProtectionGroupConfigurationCollection()
        {
        }

        /// <summary>
        /// Enumerates the source sequence once into a list and copies that list; the group objects
        /// themselves are shared by reference, not cloned, and a null argument makes ToList throw
        /// ArgumentNullException.
        /// </summary>
        public AgentProtectionGroupConfigurationCollection(IEnumerable<AgentProtectionGroupConfiguration> protectionGroups)
            : base(protectionGroups.ToList())
        {
        }
    }

    /// <summary>
    /// Набор настроек хранилища данных защиты
    /// </summary>
    [Serializable]
    [DataContract(Name = "protectionStorageConfig", Namespace = AgentHostService.ContractXmlNamespace)]
    public class AgentProtectionStorageConfiguration
    {
        /// <summary>
        /// Storage starts unassigned: Guid.Empty for the repository and null for the key id.
        /// </summary>
        public AgentProtectionStorageConfiguration()
        {
            // Restates the Guid default, so a new configuration points at no repository.
            RepositoryId = Guid.Empty;
            // A null key id leaves no encryption key assigned.
            EncryptionKeyId = null;
        }

        /// <summary>
        /// Назначенное хранилище
        /// </summary>
        [DataMember(Name = "repositoryName")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Идентификатор назначенного ключа шифрования хранилища
        /// </summary>
        [DataMember(Name = "encryptionKeyId")]
        public string EncryptionKeyId { get; set; }


        /// <summary>
        /// Defaults to false, both for new objects and when the serialized data omits it.
        /// </summary>
        [DataMember(Name = "enableSafeDataStoring")]
        public bool EnableSafeDataStoring { get; set; }
    }

    /// <summary>
    /// A VolumeName extended with the last driver id, the volume's files, the owners of a shared
    /// VHDX and the last snapshot time. Order 3 to 5 fixes the order of the new members; members
    /// without an Order, such as lastSnapshotTime, are written before ordered ones by
    /// DataContractSerializer.
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentVolume", Namespace = AgentHostService.ContractXmlNamespace)]
    public class AgentVolume : VolumeName
    {
        /// <summary>
        /// Creates a volume with no name; every extra member keeps its default.
        /// </summary>
        public AgentVolume() : base()
        {
            
        }

        /// <summary>
        /// Passes the name to VolumeName; LastDriverId stays Guid.Empty.
        /// </summary>
        public AgentVolume(string name) : base(name)
        {
            
        }

        /// <summary>
        /// Sets both name and display name through the base constructor.
        /// </summary>
        public AgentVolume(string name, string displayName) : base(name, displayName)
        {
            
        }

        /// <summary>
        /// The same as the name-only constructor, but it also records the driver id.
        /// </summary>
        public AgentVolume(string name, Guid driverId) : base(name)
        {
            LastDriverId = driverId;
        }

        /// <summary>
        /// The same as the name and display name constructor, but it also records the driver id.
        /// </summary>
        public AgentVolume(string name, string displayName, Guid driverId) : base(name, displayName)
        {
            LastDriverId = driverId;
        }

        /// <summary>
        /// Copies only GuidName and DisplayName from the source, so if it is itself an AgentVolume,
        /// its driver id, files, VHDX owners and snapshot time are not carried over; a null source
        /// throws NullReferenceException.
        /// </summary>
        public AgentVolume(VolumeName volume) : base(volume.GuidName, volume.DisplayName)
        {
        }

        /// <summary>
        /// Copies the two names like the constructor above, then sets the driver id from the
        /// argument instead of from the source.
        /// </summary>
        public AgentVolume(VolumeName volume, Guid driverId) : base(volume.GuidName, volume.DisplayName)
        {
            LastDriverId = driverId;
        }

        /// <summary>
        /// Set only by the driverId constructors or directly; otherwise it is Guid.Empty.
        /// </summary>
        [DataMember(Name = "driverId", Order = 3)]
        public Guid LastDriverId { set; get; }

        /// <summary>
        /// No constructor creates this collection, so it is null until assigned or deserialized.
        /// </summary>
        [DataMember(Name = "volumeFiles", Order = 4)]
        public VolumeFilesCollection VolumeFiles { get; set; }

        /// <summary>
        /// Also never created by a constructor and null until assigned.
        /// </summary>
        [DataMember(Name = "sharedVhdxOwners", Order = 5)]
        public GuidCollection SharedVhdxOwners { get; set; }

        /// <summary>
        /// Дата последнего снимка данного тома
        /// </summary>
        [DataMember(Name = "lastSnapshotTime")]
        [RegistrySerializerIgnore]
        public DateTime? LastSnap { get; set; }

        /// <summary>
        /// Returns a new empty array on each call, so it declares no extra known types for
        /// serialization.
        /// </summary>
        public static Type[] KnownTypes()
        {
            // A zero-length array rather than null, so callers can enumerate it directly.
            return new Type[0];
        }
    }

    /// <summary>
    /// Коллекция информации о томе
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "agentVolumes", Namespace = AgentHostService.ContractXmlNamespace)]
    public class AgentVolumeCollection : System.Collections.ObjectModel.Collection<AgentVolume>
    {
        /// <summary>
        /// Creates an empty volume collection.
        /// </summary>
        public AgentVolumeCollection()
        {
        }

        /// <summary>
        /// Adds the volumes one by one in source order, keeping duplicates and null entries, since
        /// Collection&lt;T&gt; allows both; a null sequence throws when the foreach starts.
        /// </summary>
        public AgentVolumeCollection(IEnumerable<AgentVolume> agentVolumes)
        {
            foreach (AgentVolume volume in agentVolumes)
            {
                Add(volume);
            }
        }

        /// <summary>
        /// Produces plain VolumeName objects that carry only the GUID name and display name of each
        /// volume. The result is built from new objects, so changing it does not touch this
        /// collection; for example, two AgentVolumes give two VolumeNames in the same order,
        /// without driver ids or files.
        /// </summary>
        public VolumeNameCollection AsVolumeNames()
        {
            VolumeNameCollection result = new VolumeNameCollection();

            foreach (AgentVolume volume in this)
            {
                // A new VolumeName is created rather than the AgentVolume being added, so the
                // result holds the base type only.
                result.Add(new VolumeName(volume.GuidName, volume.DisplayName));
            }

            return result;
        }
    }

    /// <summary>
    /// Коллекция идентификационных данных о томе
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "volumeGuidNames", Namespace = AgentHostService.ContractXmlNamespace)]
    public class GuidNameCollection : System.Collections.ObjectModel.Collection<VolumeGuidName>
    {
        /// <summary>
        /// Creates an empty list of volume identifiers.
        /// </summary>
        public GuidNameCollection()
        {
        }

        /// <summary>
        /// Copies the identifiers in source order, in the same way as the AgentVolumeCollection
        /// copy constructor.
        /// </summary>
        public GuidNameCollection(IEnumerable<VolumeGuidName> guidNames)
        {
            foreach (var volProtectionGuidName in guidNames)
            {
                Add(volProtectionGuidName);
            }
        }
    }

    /// <summary>
    /// Wraps a single volume identifier string so that it serializes as its own element inside
    /// GuidNameCollection.
    /// </summary>
    [Serializable]
    [DataContract(Name = "volumeGuidName", Namespace = AgentHostService.ContractXmlNamespace)]
    public class VolumeGuidName
    {
        /// <summary>
        /// Тип идентификатора тома и значение
        /// </summary>
        [DataMember(Name = "guidName")]
        public string GuidName { get; set; }
    }

    /// <summary>
    /// Asks for one schedule to be applied to a set of volumes. The constructor creates the volume
    /// list but leaves ScheduleConfiguration null, so the sender must set it.
    /// </summary>
    [DataContract(Name = "volumeScheduleUpdateRequest", Namespace = AgentHostService.ContractXmlNamespace)]
    public class VolumeScheduleUpdateRequest
    {
        /// <summary>
        /// Only the volume list is pre-created, so items can be added right away.
        /// </summary>
        public VolumeScheduleUpdateRequest()
        {
            // Starts empty; an empty list names no volumes.
            VolumeNames = new GuidNameCollection();
        }

        /// <summary>
        /// Список томов
        /// </summary>
        [DataMember(Name = "volumes")]
        public GuidNameCollection VolumeNames { get; set; }

        /// <summary>
        /// Расписание
        /// </summary>
        [DataMember(Name="scheduleConfiguration")]
        public TransferScheduleConfiguration ScheduleConfiguration { get; set; }
    }

    /// <summary>
    /// Флаги, описывающие тип машины из групп Агентов, Кластеров, ESX серверов и виртуальных машин ESX
    /// </summary>
    [Flags]
    public enum MachineFlags : long
    {
        /// <summary>
        /// Zero means no role; as with any flags enum, HasFlag(None) is true for every value, so
        /// test for None with equality instead.
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// Each member uses its own bit, so roles combine with | and are tested with &amp;.
        /// </summary>
        Agent = 0x00000001,

        Cluster = 0x00000002,

        /// <summary>
        /// A node can carry Cluster's neighbour bit as well, for example ClusterNode | Agent = 0x5.
        /// </summary>
        ClusterNode = 0x00000004,

        EsxServer = 0x00000008,

        EsxVirtualMachine = 0x00000010,

        HyperVServer = 0x00000020,

        HyperVVirtualMachine = 0x00000040,

        SmbServer = 0x00000080,

        /// <summary>
        /// The highest bit in use is 0x100, so the 64-bit backing type leaves plenty of unused
        /// bits.
        /// </summary>
        RelatedServer = 0x00000100,
    }
}
