using System;
using System.Runtime.Serialization;
namespace Replay.Common.Contracts.DriverChangeLogs
{
	/// <summary>
	/// defines an exception that is thrown when an operation cann't be completed until drivers are not loaded.
	/// </summary>
	[Serializable]
	public class DriversNotLoadedException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DriversNotLoadedException"/> class.
		/// </summary>
		public DriversNotLoadedException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DriversNotLoadedException"/> with a specified error message.
		/// </summary>
		/// <param name="message"></param>
		public DriversNotLoadedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the<see cref="DriversNotLoadedException"/> with a specified error message and a
		/// reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public DriversNotLoadedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the<see cref="DriversNotLoadedException"/> class with serialized data.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DriversNotLoadedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
