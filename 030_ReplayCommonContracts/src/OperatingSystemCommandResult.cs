namespace Replay.Common.Contracts
{
	#region Namespace declarations


	#endregion

	#region Class declaration

	/// <summary>
	/// Contains result details for a finished operating system command (e.g. process).
	/// </summary>
	public class OperatingSystemCommandResult
	{
		#region API implementation details

		/// <summary>
		/// Gets or sets OS level process exit code.
		/// </summary>
		public int ExitCode
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets OS level process exit signal.
		/// </summary>
		public string ExitSignal
		{
			get;
			set;
		}

		/// <summary>
		/// Free-form text describing the failure; it is not tied to ExitCode, so either may be set
		/// without the other.
		/// </summary>
		public string ErrorMessage
		{
			get;
			set;
		}

		#endregion
	}

	#endregion
}
