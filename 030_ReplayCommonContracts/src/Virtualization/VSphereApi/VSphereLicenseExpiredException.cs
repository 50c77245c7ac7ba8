using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.VSphereApi
{
	/// <summary>
	///  Exception thrown when license expired
	/// </summary>
	[Serializable]
	public class VSphereLicenseExpiredException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VSphereLicenseExpiredException"/> class.
		/// </summary>
		public VSphereLicenseExpiredException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VSphereLicenseExpiredException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public VSphereLicenseExpiredException(string message) : base(message) 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VSphereLicenseExpiredException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The inner exception.</param>
		public VSphereLicenseExpiredException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VSphereLicenseExpiredException"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"></see> that contains contextual information about the source or destination.</param>
		protected VSphereLicenseExpiredException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
