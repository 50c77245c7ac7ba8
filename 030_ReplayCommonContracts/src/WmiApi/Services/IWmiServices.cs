using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.WmiApi.Services
{
    /// <summary>
    /// <see cref="http://msdn2.microsoft.com/en-us/library/system.management.managementobject.aspx"/>
    /// </summary>
    public interface IWmiServices
    {
        /// <summary>
        /// Checks whether a Win32_Service instance with this name exists; the name is the service
        /// name, not the display name.
        /// </summary>
        bool IsServiceExist(string serviceName);

        /// <summary>
        /// Retrieves information about service and creates the corresponding <see cref="ServiceInfo"/>.
        /// </summary>
        /// <param name="serviceName">The name of the service to retrieve.</param>
        /// <returns>New instance of <see cref="ServiceInfo"/> is returned.</returns>
        ServiceInfo GetServiceInfo(string serviceName);

        /// <summary>
        /// Retrieves information about from a list of services and creates the corresponding <see cref="IEnumerable{ServiceInfo}"/>.
        /// </summary>
        /// <param name="serviceNames">The IEnumerable of service names to retrieve.</param>
        /// <returns>An IEnumerable of <see cref="ServiceInfo"/> is returned.</returns>
        IEnumerable<ServiceInfo> GetServiceInfos(IEnumerable<string> serviceNames);

        /// <summary>
        /// Creates a new process.
        /// </summary>
        /// <param name="commandLine">The command line you want to launch a process</param>
        /// <param name="currentDirectory">The directory where a command line will be executed</param>
        /// <returns>Identifier of created process. Return value <see cref="WmiServices.CreateProcess"/>
        /// <exception cref="ManagementException">
        /// <see cref="https://msdn1.microsoft.com/en-us/library/1z2f6c2k(v=vs.110).aspx"/>
        /// </exception></returns>
        uint CreateProcess(string commandLine, string currentDirectory = null);

        /// <summary>
        /// Creates a new process.
        /// </summary>
        /// <param name="commandLine">The command line you want to launch a process</param>
        /// <param name="currentDirectory">The directory where a command line will be executed</param>
        /// <param name="dataToNotLog">Command line parts that shouldn't be written to log</param>
        /// <returns>Identifier of created process. Return value <see cref="WmiServices.CreateProcess"/>
        /// <exception cref="ManagementException">
        /// <see cref="https://msdn1.microsoft.com/en-us/library/1z2f6c2k(v=vs.110).aspx"/>
        /// </exception></returns>
        uint CreateProcess(string commandLine, string[] dataToNotLog, string currentDirectory = null);

        /// <summary>
        /// Terminates the process.
        /// </summary>
        /// <param name="processId">The process id.</param>
        void TerminateProcess(uint processId);

        /// <summary>
        /// Info about process.
        /// </summary>
        /// <param name="processId">Process identifier</param>
        /// <returns>Info about process.
        /// <exception cref="ManagementException">Process not found</exception></returns>
        ProcessInfo GetProcessInfo(uint processId);

        /// <summary>
        /// Info about process found by name.
        /// </summary>
        /// <param name="processName">Process name</param>
        /// <returns>Info about process. 
        /// <exception cref="ManagementException">Process not found</exception></returns>
        ProcessInfo GetProcessInfo(string processName);

        /// <summary>
        /// Get list of process info.
        /// </summary>
        /// <param name="processNames">List of process names.</param>
        /// <returns>List of known processes.</returns>
        IEnumerable<ProcessInfo> GetProcessInfos(IEnumerable<string> processNames);

        /// <summary>
        /// Gets process based on main execution file.
        /// </summary>
        /// <param name="processExePath">The main process executable.</param>
        /// <returns>PID or 0 it the process not found.</returns>
        uint GetProcessForPath(string processExePath);

        /// <summary>
        /// Creates the folder.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="folderName">Name of the folder.</param>
        uint CreateFolder(string path, string folderName);

        /// <summary>
        /// Removes the folder.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="folderName">Name of the folder.</param>
        /// <param name="withFiles">recursive</param>
        /// <param name="withShares">Also share, if any</param>
        uint RemoveFolder(string path, string folderName, bool withFiles, bool withShares = false);

        /// <summary>
        /// Waits the process.
        /// </summary>
        /// <param name="processId">The process id.</param>
        /// <param name="cancellationToken">Process waiting cancel token.</param>
        /// <returns>returns true it process is wait-completed, false if it was canceled with exception.</returns>
        bool WaitProcess(uint processId, CancellationToken cancellationToken);

        /// <summary>
        /// Copies file to temporary remote location.
        /// </summary>
        /// <param name="filePath">The source file path</param>
        /// <param name="shareName">Remote temporary share name.</param>
        /// <param name="hostName">Remote host name.</param>
        /// <param name="userName">Remote user name.</param>
        /// <param name="password">Remote user account password.</param>
        /// <returns>Full path to copied file.</returns>
        string CopyFileToTempLocation(string filePath, string shareName, string hostName, string userName, string password);

        /// <summary>
        /// Waits for the process to end and returns its exit code; cancelling the token stops the
        /// wait, and the contract does not say whether the process keeps running.
        /// </summary>
        int CreateProcessAndWaitForExit(string commandLine, CancellationToken cancellationToken, string startFolder = null);

        /// <summary>
        /// Same as the overload above, but parts of the command line in dataToNotLog are kept out
        /// of the log, for example passwords.
        /// </summary>
        int CreateProcessAndWaitForExit(string commandLine, string[] dataToNotLog, CancellationToken cancellationToken, string startFolder = null);

        /// <summary>
        /// Deletes the service.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="withRetries">Retries multiple times.</param>
        /// <exception cref="ManagementException">
        /// <see cref="http://msdn.microsoft.com/en-us/library/aa393986.aspx"/>
        /// </exception>
        void DeleteService(string serviceName, bool withRetries = false);

        /// <summary>
        /// Starts the service.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="withRetries">Retries multiple times.</param>
        /// <exception cref="ManagementException">
        /// <see cref="http://msdn.microsoft.com/en-us/library/aa393660.aspx"/>
        /// </exception> 
        void StartService(string serviceName, bool withRetries = false);

        /// <summary>
        /// Stops the service.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="withRetries">Retries multiple times.</param>
        /// <exception cref="ManagementException">
        /// <see cref="http://msdn.microsoft.com/en-us/library/aa394418.aspx"/>
        /// </exception> 
        void StopService(string serviceName, bool withRetries = false);

        /// <summary>
        /// Restarts the service.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="withRetries">Retries multiple times.</param>
        /// <exception cref="ManagementException">
        /// <see cref="http://msdn.microsoft.com/en-us/library/aa392977.aspx"/>
        /// </exception> 
        void RestartService(string serviceName, bool withRetries = false);

        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="displayName">Display name of the service.</param>
        /// <param name="pathName">Full path to the service binaries.</param>
        /// <param name="withRetries">Retries multiple times.</param>
        void CreateService(string serviceName, string displayName, string pathName, bool withRetries = false);
    }

    /// <summary>
    /// Names match the StartMode strings of Win32_Service, so parsing relies on this spelling; Boot
    /// and System apply only to drivers.
    /// </summary>
    public enum StartMode
    {
        /// <summary>
        /// Drivers loaded by the boot loader.
        /// </summary>
        Boot,
        /// <summary>
        /// Drivers loaded when the kernel initializes.
        /// </summary>
        System,
        /// <summary>
        /// Started automatically at system startup.
        /// </summary>
        Auto,
        /// <summary>
        /// Started only on demand.
        /// </summary>
        Manual,
        /// <summary>
        /// The service cannot be started.
        /// </summary>
        Disabled,
    }

    /// <summary>
    ///        The following table lists the return status codes for use with the StopService, StartService, PauseService, ResumeService,
    ///        InterrogateService, and UserControlService methods. 
    /// </summary>
    public enum ServiceOperationResult
    {
        /// <summary>
        /// Values equal the WMI return codes of the service methods, so a code can be cast
        /// directly; don't renumber them.
        /// </summary>
        [Display(Name = "ServiceOperationResult_Success", ResourceType = typeof(EnumLocalization))]
        Success = 0,

        /// <summary>
        /// The request is not supported.
        /// </summary>
        [Display(Name = "ServiceOperationResult_NotSupported", ResourceType = typeof(EnumLocalization))]
        NotSupported = 1,

        /// <summary>
        /// The caller lacks the rights the operation needs.
        /// </summary>
        [Display(Name = "ServiceOperationResult_AccessDenied", ResourceType = typeof(EnumLocalization))]
        AccessDenied = 2,

        /// <summary>
        /// The service cannot stop while services that depend on it are still running.
        /// </summary>
        [Display(Name = "ServiceOperationResult_DependentServicesRunning", ResourceType = typeof(EnumLocalization))]
        DependentServicesRunning = 3,

        /// <summary>
        /// The requested control code is not valid.
        /// </summary>
        [Display(Name = "ServiceOperationResult_InvalidServiceControl", ResourceType = typeof(EnumLocalization))]
        InvalidServiceControl = 4,

        /// <summary>
        /// The service cannot accept the control at this time.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceCannotAcceptControl", ResourceType = typeof(EnumLocalization))]
        ServiceCannotAcceptControl = 5,

        /// <summary>
        /// The service is not running.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceNotActive", ResourceType = typeof(EnumLocalization))]
        ServiceNotActive = 6,

        /// <summary>
        /// The service did not respond in time.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceRequestTimeout", ResourceType = typeof(EnumLocalization))]
        ServiceRequestTimeout = 7,

        /// <summary>
        /// An unknown failure occurred.
        /// </summary>
        [Display(Name = "ServiceOperationResult_UnknownFailure", ResourceType = typeof(EnumLocalization))]
        UnknownFailure = 8,

        /// <summary>
        /// The service binary was not found.
        /// </summary>
        [Display(Name = "ServiceOperationResult_PathNotFound", ResourceType = typeof(EnumLocalization))]
        PathNotFound = 9,

        /// <summary>
        /// Start was requested for a service that is already running; callers may treat this as
        /// success.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceAlreadyRunning", ResourceType = typeof(EnumLocalization))]
        ServiceAlreadyRunning = 10,

        /// <summary>
        /// A transient condition; this is the code that retrying operations retry on.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceDatabaseLocked", ResourceType = typeof(EnumLocalization))]
        ServiceDatabaseLocked = 11,

        /// <summary>
        /// A service this one depends on was deleted.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceDependencyDeleted", ResourceType = typeof(EnumLocalization))]
        ServiceDependencyDeleted = 12,

        /// <summary>
        /// A service this one depends on failed to start.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceDependencyFailure", ResourceType = typeof(EnumLocalization))]
        ServiceDependencyFailure = 13,

        /// <summary>
        /// The service is disabled.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceDisabled", ResourceType = typeof(EnumLocalization))]
        ServiceDisabled = 14,

        /// <summary>
        /// The service account failed to log on.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceLogOnFailure", ResourceType = typeof(EnumLocalization))]
        ServiceLogOnFailure = 15,

        /// <summary>
        /// Once marked, the service is removed only after every handle to it is closed.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceMarkedForDeletion", ResourceType = typeof(EnumLocalization))]
        ServiceMarkedForDeletion = 16,

        /// <summary>
        /// The service could not create a thread.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceNoThread", ResourceType = typeof(EnumLocalization))]
        ServiceNoThread = 17,

        /// <summary>
        /// The service dependencies form a cycle.
        /// </summary>
        [Display(Name = "ServiceOperationResult_StatusCircularDependency", ResourceType = typeof(EnumLocalization))]
        StatusCircularDependency = 18,

        /// <summary>
        /// Another service already uses the name.
        /// </summary>
        [Display(Name = "ServiceOperationResult_StatusDuplicateName", ResourceType = typeof(EnumLocalization))]
        StatusDuplicateName = 19,

        /// <summary>
        /// The name is invalid.
        /// </summary>
        [Display(Name = "ServiceOperationResult_StatusInvalidName", ResourceType = typeof(EnumLocalization))]
        StatusInvalidName = 20,

        /// <summary>
        /// A parameter is invalid.
        /// </summary>
        [Display(Name = "ServiceOperationResult_StatusInvalidParameter", ResourceType = typeof(EnumLocalization))]
        StatusInvalidParameter = 21,

        /// <summary>
        /// The service account is invalid.
        /// </summary>
        [Display(Name = "ServiceOperationResult_StatusInvalidServiceAccount", ResourceType = typeof(EnumLocalization))]
        StatusInvalidServiceAccount = 22,

        /// <summary>
        /// Returned by Create when the name is already used.
        /// </summary>
        [Display(Name = "ServiceOperationResult_StatusServiceExists", ResourceType = typeof(EnumLocalization))]
        StatusServiceExists = 23,

        /// <summary>
        /// The service is already paused.
        /// </summary>
        [Display(Name = "ServiceOperationResult_ServiceAlreadyPaused", ResourceType = typeof(EnumLocalization))]
        ServiceAlreadyPaused = 24,
    }

    /// <summary>
    /// Return codes of Win32_Process.Create; values 1, 4 to 7 and 10 to 20 are not used by that
    /// method.
    /// </summary>
    public enum CreateProcessStatus
    {
        /// <summary>
        /// The process was created.
        /// </summary>
        [Display(Name = "CreateProcessStatus_Success", ResourceType = typeof(EnumLocalization))]
        Success = 0,

        /// <summary>
        /// The caller has no access.
        /// </summary>
        [Display(Name = "CreateProcessStatus_AccessDenied", ResourceType = typeof(EnumLocalization))]
        AccessDenied = 2,

        /// <summary>
        /// The caller lacks a needed privilege.
        /// </summary>
        [Display(Name = "CreateProcessStatus_InsufficientPrivilege", ResourceType = typeof(EnumLocalization))]
        InsufficientPrivilege = 3,

        /// <summary>
        /// An unknown failure occurred.
        /// </summary>
        [Display(Name = "CreateProcessStatus_UnknownFailure", ResourceType = typeof(EnumLocalization))]
        UnknownFailure = 8,

        /// <summary>
        /// The executable or working directory was not found.
        /// </summary>
        [Display(Name = "CreateProcessStatus_PathNotFound", ResourceType = typeof(EnumLocalization))]
        PathNotFound = 9,

        /// <summary>
        /// A parameter is invalid.
        /// </summary>
        [Display(Name = "CreateProcessStatus_InvalidParameter", ResourceType = typeof(EnumLocalization))]
        InvalidParameter = 21,
    }
}
