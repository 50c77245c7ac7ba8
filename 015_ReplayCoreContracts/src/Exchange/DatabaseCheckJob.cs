/*
 * Shared pieces for database check jobs: an abstract exception base for failed checks, an abstract
 * job request base that adds the recovery point to check, and a set of phase labels for reporting
 * progress.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Exchange
{
	[Serializable]
	public abstract class DatabaseCheckFailedBaseException : ReplayException
	{
		protected DatabaseCheckFailedBaseException(string message)
			: base(message)
		{
		}

		protected DatabaseCheckFailedBaseException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected DatabaseCheckFailedBaseException()
		{
		}

		/// <summary>
		/// Serialization constructor, needed so that derived [Serializable] exceptions can be
		/// rebuilt through this base.
		/// </summary>
		protected DatabaseCheckFailedBaseException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	[DataContract(Namespace = Constant.ApiNamespace, Name = "databaseCheckJobRequestBase")]
	public abstract class DatabaseCheckJobRequestBase : BackgroundJobRequest
	{
		[DataMember(Name = "recoveryPointId")]
		public string RecoveryPointId { get; set; }
	}

	public static class ExchangeCheckPhase
	{
		/// <summary>
		/// Each phase label is read from localized resources on every access, so it follows the
		/// current culture and cannot be a compile-time constant.
		/// </summary>
		public static string Initializing { get { return CoreContractsLocalization.Initializing; } }

		public static string DeterminingDataToCheck { get { return CoreContractsLocalization.DeterminingDataToCheck; } }

		public static string Checking { get { return CoreContractsLocalization.Checking; } }

		public static string Mounting { get { return CoreContractsLocalization.Mounting; } }

		/// <summary>
		/// None is null, so only a phase with no label at all compares equal to it.
		/// </summary>
		public const string None = null;
	}
}
