namespace Replay.Common.Contracts.WmiApi.Services
{
    /// <summary>
    /// WMI names and codes used by the service and process operations.
    /// </summary>
    public static class WmiServicesConstants
    {
        /// <summary>
        /// WMI data classes.
        /// </summary>
        public const string Win32Service = "Win32_Service";
        /// <summary>
        /// Win32_Process.Create starts the process without a console the caller can see and returns
        /// the process ID through an output parameter.
        /// </summary>
        public const string Win32Process = "Win32_Process";

        /// <summary>
        /// Service And Process methods.
        /// </summary>
        public const string CreateProcess = "Create";
        /// <summary>
        /// Same string as CreateService, but it is called on Win32_Process rather than
        /// Win32_Service.
        /// </summary>
        public const string TerminateProcess = "Terminate";
        /// <summary>
        /// A static method of the Win32_Service class, not of an instance.
        /// </summary>
        public const string CreateService = "Create";
        /// <summary>
        /// An instance method; the service may only be marked for deletion until its handles close.
        /// </summary>
        public const string DeleteService = "Delete";
        /// <summary>
        /// Method called to stop a service.
        /// </summary>
        public const string StopService = "StopService";
        /// <summary>
        /// Method called to start a service.
        /// </summary>
        public const string StartService = "StartService";

        /// <summary>
        /// Properties of service and processes that returned in WMI calls.
        /// </summary>
        public const string Win32ServiceName = "Name";
        /// <summary>
        /// Null for processes the caller is not allowed to inspect.
        /// </summary>
        public const string Win32ProcessCommandLine = "CommandLine";
        /// <summary>
        /// Working directory of the process.
        /// </summary>
        public const string Win32ProcessCurrentDirectory = "CurrentDirectory";
        /// <summary>
        /// Executable file name, such as "notepad.exe"; name matches compare against this.
        /// </summary>
        public const string Win32ProcessName = "Name";
        /// <summary>
        /// Null for protected or system processes, so path lookups can miss them.
        /// </summary>
        public const string Win32ProcessExecutablePath = "ExecutablePath";
        /// <summary>
        /// Process ID property.
        /// </summary>
        public const string Win32ProcessProcessId = "ProcessId";
        /// <summary>
        /// Despite the Process prefix, this and the following names are Win32_Service properties.
        /// </summary>
        public const string Win32ProcessPathName = "PathName";
        /// <summary>
        /// Description property.
        /// </summary>
        public const string Win32ProcessDescription = "Description";
        /// <summary>
        /// Display name property.
        /// </summary>
        public const string Win32ProcessDisplayName = "DisplayName";
        /// <summary>
        /// Started property.
        /// </summary>
        public const string Win32ProcessStarted = "Started";
        /// <summary>
        /// Account name property.
        /// </summary>
        public const string Win32ProcessStartName = "StartName";
        /// <summary>
        /// State property.
        /// </summary>
        public const string Win32ProcessState = "State";
        /// <summary>
        /// Start mode property.
        /// </summary>
        public const string Win32ProcessStartMode = "StartMode";

        /// <summary>
        /// CreateService method's input parameters.
        /// </summary>
        public const string CreateServiceName = "Name";
        /// <summary>
        /// Display name passed to Create.
        /// </summary>
        public const string CreateServiceDisplayName = "DisplayName";
        /// <summary>
        /// Service binary path passed to Create.
        /// </summary>
        public const string CreateServicePathName = "PathName";
        /// <summary>
        /// Start mode passed to Create, as its string name.
        /// </summary>
        public const string CreateServiceStartMode = "StartMode";
        /// <summary>
        /// StartService:
        /// The following table lists the return status codes for use with the StopService, StartService, PauseService, ResumeService, 
        /// InterrogateService, and UserControlService methods.
        /// </summary>
        public const uint ServiceDatabaseLocked = 11;
    }
}
