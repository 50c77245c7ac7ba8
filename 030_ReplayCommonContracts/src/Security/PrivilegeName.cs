/*
 * Wraps a Windows privilege name string in an object whose value is set only at construction, and
 * exposes ready-made instances for the standard Windows privileges. Callers pass a typed value
 * instead of a raw string. Each static field is created once when the type initializes. The
 * constructor is public, so other strings can also be wrapped, and the string is never checked.
 */
namespace Replay.Common.Contracts.Security
{
	/// <summary>
	/// Wraps Windows OS privilege names with constants.
	/// </summary>
	public class PrivilegeName
	{
		/// <summary>
		/// Written only by the constructor and read through Name. Equals and == are not overridden,
		/// so a new PrivilegeName("SeBackupPrivilege") compares unequal to SE_BACKUP even though
		/// both names match.
		/// </summary>
		string _name;

		/// <summary>
		/// Initializes a new instance of the PrivilegeName class.
		/// </summary>
		/// <param name="name">Privilege name</param>
		public PrivilegeName(string name)
		{
			// Stored as given, with no null, empty or spelling check; a null argument makes Name
			// return null.
			_name = name;
		}

		/// <summary>
		/// Gets privilege name.
		/// </summary>
		public string Name
		{
			// Returns the exact string given to the constructor; for example, SE_BACKUP.Name
			// yields SeBackupPrivilege, the form Windows privilege lookups use.
			get { return _name; }
		}

		/// <summary>
		/// These field names follow the Windows SE_..._NAME constants without the suffix, and each
		/// string is the privilege name Windows expects.
		/// </summary>
		public static readonly PrivilegeName SE_ASSIGNPRIMARYTOKEN = new PrivilegeName("SeAssignPrimaryTokenPrivilege");
		public static readonly PrivilegeName SE_AUDIT = new PrivilegeName("SeAuditPrivilege");
		public static readonly PrivilegeName SE_BACKUP = new PrivilegeName("SeBackupPrivilege");
		public static readonly PrivilegeName SE_CHANGE_NOTIFY = new PrivilegeName("SeChangeNotifyPrivilege");
		public static readonly PrivilegeName SE_CREATE_GLOBAL = new PrivilegeName("SeCreateGlobalPrivilege");
		public static readonly PrivilegeName SE_CREATE_PAGEFILE = new PrivilegeName("SeCreatePagefilePrivilege");
		public static readonly PrivilegeName SE_CREATE_PERMANENT = new PrivilegeName("SeCreatePermanentPrivilege");
		public static readonly PrivilegeName SE_CREATE_SYMBOLIC_LINK = new PrivilegeName("SeCreateSymbolicLinkPrivilege");
		public static readonly PrivilegeName SE_CREATE_TOKEN = new PrivilegeName("SeCreateTokenPrivilege");
		public static readonly PrivilegeName SE_DEBUG = new PrivilegeName("SeDebugPrivilege");
		public static readonly PrivilegeName SE_ENABLE_DELEGATION = new PrivilegeName("SeEnableDelegationPrivilege");
		public static readonly PrivilegeName SE_IMPERSONATE = new PrivilegeName("SeImpersonatePrivilege");
		public static readonly PrivilegeName SE_INC_BASE_PRIORITY = new PrivilegeName("SeIncreaseBasePriorityPrivilege");
		public static readonly PrivilegeName SE_INCREASE_QUOTA = new PrivilegeName("SeIncreaseQuotaPrivilege");
		public static readonly PrivilegeName SE_INC_WORKING_SET = new PrivilegeName("SeIncreaseWorkingSetPrivilege");
		public static readonly PrivilegeName SE_LOAD_DRIVER = new PrivilegeName("SeLoadDriverPrivilege");
		public static readonly PrivilegeName SE_LOCK_MEMORY = new PrivilegeName("SeLockMemoryPrivilege");
		public static readonly PrivilegeName SE_MACHINE_ACCOUNT = new PrivilegeName("SeMachineAccountPrivilege");
		public static readonly PrivilegeName SE_MANAGE_VOLUME = new PrivilegeName("SeManageVolumePrivilege");
		public static readonly PrivilegeName SE_PROF_SINGLE_PROCESS = new PrivilegeName("SeProfileSingleProcessPrivilege");
		public static readonly PrivilegeName SE_RELABEL = new PrivilegeName("SeRelabelPrivilege");
		public static readonly PrivilegeName SE_REMOTE_SHUTDOWN = new PrivilegeName("SeRemoteShutdownPrivilege");
		public static readonly PrivilegeName SE_RESTORE = new PrivilegeName("SeRestorePrivilege");
		public static readonly PrivilegeName SE_SECURITY = new PrivilegeName("SeSecurityPrivilege");
		public static readonly PrivilegeName SE_SHUTDOWN = new PrivilegeName("SeShutdownPrivilege");
		public static readonly PrivilegeName SE_SYNC_AGENT = new PrivilegeName("SeSyncAgentPrivilege");
		public static readonly PrivilegeName SE_SYSTEM_ENVIRONMENT = new PrivilegeName("SeSystemEnvironmentPrivilege");
		public static readonly PrivilegeName SE_SYSTEM_PROFILE = new PrivilegeName("SeSystemProfilePrivilege");
		public static readonly PrivilegeName SE_SYSTEMTIME = new PrivilegeName("SeSystemtimePrivilege");
		public static readonly PrivilegeName SE_TAKE_OWNERSHIP = new PrivilegeName("SeTakeOwnershipPrivilege");
		public static readonly PrivilegeName SE_TCB = new PrivilegeName("SeTcbPrivilege");
		public static readonly PrivilegeName SE_TIME_ZONE = new PrivilegeName("SeTimeZonePrivilege");
		public static readonly PrivilegeName SE_TRUSTED_CREDMAN_ACCESS = new PrivilegeName("SeTrustedCredManAccessPrivilege");
		public static readonly PrivilegeName SE_UNDOCK = new PrivilegeName("SeUndockPrivilege");
		/// <summary>
		/// A new privilege is added as another static readonly field. Its string must have the
		/// exact Windows spelling, because nothing here validates it.
		/// </summary>
		public static readonly PrivilegeName SE_UNSOLICITED_INPUT = new PrivilegeName("SeUnsolicitedInputPrivilege");
	}
}
