/*
 * Defines the detail payloads for core service events: configuration restore progress, per-service
 * restore failure, culture changes, configuration backup results and configuration set. Each class
 * derives from EventDetailsInfo, fills its fields only through constructors and exposes them as
 * settable data members under a fixed contract name. Constructors that take an exception wrap it
 * in a WCFClientBase.ServerError and store it in the inherited ErrorDetails member.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Export;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.CoreService
{
    /// <summary>
    /// The serialized element name comes from this contract Name, not from the class name, so
    /// changing Name changes what readers of the serialized data must expect.
    /// </summary>
    [DataContract( Name = "restoreProgressEventDetailsInfo", Namespace = NamespaceConstant.ManagementApiCurrent )]
    public class CoreConfigurationRestoreProgressEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// PercentsComplete is unsigned, so it cannot be negative, but nothing caps it: passing 150
        /// stores 150.
        /// </summary>
        public CoreConfigurationRestoreProgressEventDetailsInfo( string serviceName, uint percentsComplete )
        {
            ServiceName = serviceName;
            PercentsComplete = percentsComplete;
        }

        /// <summary>
        /// Fills the same two fields and also sets ErrorDetails from the exception; the
        /// two-argument form leaves ErrorDetails untouched.
        /// </summary>
        public CoreConfigurationRestoreProgressEventDetailsInfo( string serviceName, uint percentsComplete, Exception exception )
        {
            ServiceName = serviceName;
            PercentsComplete = percentsComplete;
            ErrorDetails = new WCFClientBase.ServerError( exception );
            
        }

        [DataMember( Name = "serviceName" )]
        public string ServiceName { get; set; }

        [DataMember( Name = "percentsComplete" )]
        public uint PercentsComplete { get; set; }
    }

    [DataContract( Name = "serviceConfigurationRestoreFailed", Namespace = NamespaceConstant.ManagementApiCurrent )]
    public class CoreServiceConfigurationRestoreFailedEventDetailsInfo : EventDetailsInfo
    {
        public CoreServiceConfigurationRestoreFailedEventDetailsInfo( string serviceName )
        {
            ServiceName = serviceName;
        }

        public CoreServiceConfigurationRestoreFailedEventDetailsInfo( string serviceName, Exception exception )
        {
            ServiceName = serviceName;
            ErrorDetails = new WCFClientBase.ServerError( exception );
        }

        [DataMember( Name = "serviceName" )]
        public string ServiceName { get; set; }
    }

    [DataContract( Name = "coreLocalizationEventDetailsInfo", Namespace = NamespaceConstant.ManagementApiCurrent )]
    public class CoreLocalizationEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Records both the culture name and its numeric identifier; nothing checks that the two
        /// refer to the same culture.
        /// </summary>
        public CoreLocalizationEventDetailsInfo(string currentCultureName, int currentCultureId)
        {
            CurrentCultureName = currentCultureName;
            CurrentCultureId = currentCultureId;
        }

        [DataMember( Name = "currentCultureName" )]
        public string CurrentCultureName { get; set; }

        [DataMember( Name = "currentCultureId" )]
        public int CurrentCultureId { get; set; }
    }

    [DataContract( Name = "coreConfigurationBackupEventDetailsInfo", Namespace = NamespaceConstant.ManagementApiCurrent )]
    public class CoreConfigurationBackupEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Stores both strings as given, null included, and nothing here requires ErrorMessage to
        /// be set.
        /// </summary>
        public CoreConfigurationBackupEventDetailsInfo( string backupPath, string errorMessage )
        {
            BackupPath = backupPath;
            ErrorMessage = errorMessage;
        }

        [DataMember( Name = "backupPath" )]
        public string BackupPath { get; set; }

        [DataMember( Name = "errorMessage" )]
        public string ErrorMessage { get; set; }
    }

    [DataContract(Name = "coreConfigurationSetEventDetailsInfo",
        Namespace = NamespaceConstant.ManagementApiCurrent)]
    public class CoreConfigurationSetEventDetailsInfo : EventDetailsInfo
    {
        public CoreConfigurationSetEventDetailsInfo(string serviceName)
        {
            ServiceName = serviceName;
        }

        [DataMember(Name = "serviceName")]
        public string ServiceName { get; set; }
    }
}
