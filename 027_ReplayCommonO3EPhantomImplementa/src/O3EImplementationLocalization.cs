namespace Replay.Common.O3E.Phantom.Implementation
{
	using System.Diagnostics;
	using System.Globalization;
	using System.Resources;
	using System.ComponentModel;
	using System.CodeDom.Compiler;

	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	public class O3EImplementationLocalization
	{
		static ResourceManager resourceMan;

		static CultureInfo resourceCulture;

		internal O3EImplementationLocalization() { }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Replay.Common.O3E.Phantom.Implementation.O3EImplementationLocalization", typeof(O3EImplementationLocalization).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		public static string ChecksumMismatch
		{
			get { return ResourceManager.GetString("ChecksumMismatch", resourceCulture); }
		}

		public static string DataWriteFailed
		{
			get { return ResourceManager.GetString("DataWriteFailed", resourceCulture); }
		}

		public static string DeviceNullError
		{
			get { return ResourceManager.GetString("DeviceNullError", resourceCulture); }
		}

		public static string FailedRecordsCheck
		{
			get { return ResourceManager.GetString("FailedRecordsCheck", resourceCulture); }
		}

		public static string FailedRecordsRead
		{
			get { return ResourceManager.GetString("FailedRecordsRead", resourceCulture); }
		}

		public static string FailedRecordsWrite
		{
			get { return ResourceManager.GetString("FailedRecordsWrite", resourceCulture); }
		}

		public static string FailedToCreateNativePipeline
		{
			get { return ResourceManager.GetString("FailedToCreateNativePipeline", resourceCulture); }
		}

		public static string FailedToWaitRepositoryState
		{
			get { return ResourceManager.GetString("FailedToWaitRepositoryState", resourceCulture); }
		}

		public static string FileExists
		{
			get { return ResourceManager.GetString("FileExists", resourceCulture); }
		}

		public static string GetSizeFailedNoFile
		{
			get { return ResourceManager.GetString("GetSizeFailedNoFile", resourceCulture); }
		}

		public static string IncompatibleChecksumReaderWrited
		{
			get { return ResourceManager.GetString("IncompatibleChecksumReaderWrited", resourceCulture); }
		}

		public static string IncompatibleDataSize
		{
			get { return ResourceManager.GetString("IncompatibleDataSize", resourceCulture); }
		}

		public static string IncompatibleHashSize
		{
			get { return ResourceManager.GetString("IncompatibleHashSize", resourceCulture); }
		}

		public static string IntegrityErrors
		{
			get { return ResourceManager.GetString("IntegrityErrors", resourceCulture); }
		}

		public static string InvalidCredentials
		{
			get { return ResourceManager.GetString("InvalidCredentials", resourceCulture); }
		}

		public static string LenghtNotAligned
		{
			get { return ResourceManager.GetString("LenghtNotAligned", resourceCulture); }
		}

		public static string MalformedCredentials
		{
			get { return ResourceManager.GetString("MalformedCredentials", resourceCulture); }
		}

		public static string NoOpenFiles
		{
			get { return ResourceManager.GetString("NoOpenFiles", resourceCulture); }
		}

		public static string NoSpace
		{
			get { return ResourceManager.GetString("NoSpace", resourceCulture); }
		}

		public static string NotAlignedWrite
		{
			get { return ResourceManager.GetString("NotAlignedWrite", resourceCulture); }
		}

		public static string ObjectDeleted
		{
			get { return ResourceManager.GetString("ObjectDeleted", resourceCulture); }
		}

		public static string ObjectDisposed
		{
			get { return ResourceManager.GetString("ObjectDisposed", resourceCulture); }
		}

		public static string OperatingSystemUnknown
		{
			get { return ResourceManager.GetString("OperatingSystemUnknown", resourceCulture); }
		}

		public static string ServiceRestartFailed
		{
			get { return ResourceManager.GetString("ServiceRestartFailed", resourceCulture); }
		}

		public static string ServiceStartFailed
		{
			get { return ResourceManager.GetString("ServiceStartFailed", resourceCulture); }
		}

		public static string ServiceStatusFailed
		{
			get { return ResourceManager.GetString("ServiceStatusFailed", resourceCulture); }
		}

		public static string ServiceStopFailed
		{
			get { return ResourceManager.GetString("ServiceStopFailed", resourceCulture); }
		}

		public static string SourceNotAligned
		{
			get { return ResourceManager.GetString("SourceNotAligned", resourceCulture); }
		}

		public static string TargetNotAligned
		{
			get { return ResourceManager.GetString("TargetNotAligned", resourceCulture); }
		}
	}
}
