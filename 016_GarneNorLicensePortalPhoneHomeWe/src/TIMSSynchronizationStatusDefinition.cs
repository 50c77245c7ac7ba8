using System;
using System.ComponentModel.DataAnnotations;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	/// <summary>
	/// Represents the TIMS synchronization statuses.
	/// </summary>
	public enum TIMSSynchronizationStatusDefinition
	{
		/// <summary>
		/// The status is undefined. This is default value.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// The synchronization finished successfully.
		/// </summary>
		[Display(Name = "Completed")]
		Completed = 1,

		/// <summary>
		/// The device has been skipped because it has no valid licenses found in the group.
		/// </summary>
		[Obsolete("The rule has changed to let syncronization without licenses")]
		[Display(Name = "No valid licenses found for group")]
		SkippedNoValidLicensesForGroupFound = 2,

		/// <summary>
		/// The device does not meet requirments for synchronization.
		/// </summary>
		[Display(Name = "Group does not meet requirments for synchronization")]
		SkippedGroupDoesNotMeetRequirements = 3,

		/// <summary>
		/// The device has been skipped because it has no group.
		/// </summary>
		[Display(Name = "Group was not found")]
		SkippedNoGroupFound = 4,

		/// <summary>
		/// The exception occurred during request processing.
		/// </summary>
		[Display(Name = "Exception occurred during request execution")]
		ExceptionOccurredDuringProcessing = 5,

		/// <summary>
		/// Some pools are exceeded after synchronization. Grace period has started.
		/// </summary>
		[Display(Name = "Some pools are exceeded after synchronization. Grace period has started")]
		PoolsExceededGracePeriodStarted = 6,

		/// <summary>
		/// The device has been skipped because the group's name was not found.
		/// </summary>
		[Display(Name = "Group not found")]
		SkippedGroupNotFound = 7,

		/// <summary>
		/// The device has been skipped because it has invalid license format.
		/// </summary>
		[Display(Name = "Invalid License format")]
		SkippedInvalidLicenseFormat = 8,

		/// <summary>
		/// The device has been skipped because invalid license number was found for the group.
		/// </summary>
		[Display(Name = "License not found")]
		SkippedLicenseNotFound = 9,
	}
}
