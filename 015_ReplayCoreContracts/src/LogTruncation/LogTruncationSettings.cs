/*
 * Nightly log truncation settings whose job is switched on by default. Two separate SQL and
 * Exchange switches are still serialized but marked obsolete in favour of IsNightlyJobEnabled. The
 * data contract declares no Namespace, so it uses the default namespace derived from the CLR
 * namespace.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.LogTruncation
{
	[Serializable]
	[DataContract(Name = "logTruncationSettings")]
	public class LogTruncationSettings : NightlySettings
	{
		private bool _isEnabledForSql;

		private bool _isEnabledForExchange;

		public LogTruncationSettings()
		{
			// New instances start enabled. The obsolete SQL and Exchange switches start false.
			IsNightlyJobEnabled = true;
		}

		[DataMember(Name = "isEnabledForSql")]
		[Obsolete("Use IsNightlyJobEnabled")]
		public bool IsEnabledForSql
		{
			get { return this._isEnabledForSql; }

			set { this._isEnabledForSql = value; }
		}

		[DataMember(Name = "isEnabledForExchange")]
		[Obsolete("Use IsNightlyJobEnabled")]
		public bool IsEnabledForExchange
		{
			get { return this._isEnabledForExchange; }

			set { this._isEnabledForExchange = value; }
		}
	}
}
