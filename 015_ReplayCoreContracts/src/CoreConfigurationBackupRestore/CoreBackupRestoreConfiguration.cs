/*
 * Holds how often the core configuration backup is refreshed, shown under a localized label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
	[DataContract(Name = "coreBackupRestoreConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable]
	public class CoreBackupRestoreConfiguration
	{
		public CoreBackupRestoreConfiguration()
		{
			// TimeSpan(1, 0, 0, 0) takes days, hours, minutes and seconds, so the default period
			// is one day.
			CoreBackupUpdatePeriod = new TimeSpan(1, 0, 0, 0);
		}
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "CoreBackupUpdatePeriod")]
		[DataMember(Name = "coreBackupUpdatePeriod")]
		public TimeSpan CoreBackupUpdatePeriod { get; set; }
	}
}
