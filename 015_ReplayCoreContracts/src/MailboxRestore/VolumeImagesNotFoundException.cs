/*
 * Exception raised when connecting to the volume images in a recovery point fails, derived from
 * ReplayException. It offers the usual constructors, including culture-aware formatting and the
 * protected serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.MailboxRestore
{
	/// <summary>
	/// Will be thrown when connecting to the volume images in a recovery point throws an exception
	/// </summary>
	[Serializable]
	public class VolumeImagesNotFoundException : ReplayException
	{
		public VolumeImagesNotFoundException()
		{
		}

		public VolumeImagesNotFoundException(string message)
			: base(message)
		{
		}

		public VolumeImagesNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public VolumeImagesNotFoundException(Exception innerException)
			: base(CoreContractsLocalization.AgentIsOffline, innerException)
		{
		}

		/// <summary>
		/// Formats formatMessage with args under CoreContractsLocalization.Culture. For example,
		/// "Image {0} missing" with "C:" gives "Image C: missing". Missing args for a placeholder
		/// make String.Format throw FormatException.
		/// </summary>
		public VolumeImagesNotFoundException(Exception innerException, string formatMessage, params object[] args)
			: base(String.Format(CoreContractsLocalization.Culture, formatMessage, args), innerException)
		{
		}

		/// <summary>
		/// Required so that the Serializable exception can be deserialized with the ReplayException
		/// state intact.
		/// </summary>
		protected VolumeImagesNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
