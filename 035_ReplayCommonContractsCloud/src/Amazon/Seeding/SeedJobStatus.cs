namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	/// <remarks>
	/// Contains explicitly specified values, since otherwise possible errors when serializing objects of this type,
	/// when unknown enum value (from Amazon) are encountered.
	/// This behavior is described in
	/// http://stackoverflow.com/questions/5784714/is-there-any-way-to-catch-xml-serialization-errors
	/// </remarks>
	public enum SeedJobStatus
	{
		/// <summary>
		/// Numbers are fixed by hand, so new members need new explicit values. Never renumber,
		/// because stored values would shift.
		/// </summary>
		Unknown = -1,

		Canceled = 0,

		Complete = 1,
		
		DeviceError = 2,

		Expired = 3,

		InProgress = 4,

		InvalidSignature = 5,

		MissingDevice = 6,

		MissingSignature = 7,

		Pending = 8,

		SuccessWithErrors = 9,

		UnsupportedDeviceType = 10,

		UnsupportedFileFormat = 11,

		UnsupportedPowerSupply = 12
	}
}
