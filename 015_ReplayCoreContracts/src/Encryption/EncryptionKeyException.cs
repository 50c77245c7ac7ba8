using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// Class representing encryption key exceptions.
	/// </summary>
	[Serializable]
	public class EncryptionKeyException : ReplayException
	{
		/// <summary>
		/// Passes an empty message to the base instead of leaving the base default.
		/// </summary>
		public EncryptionKeyException():base(string.Empty)
		{
		}

		public EncryptionKeyException(string message) : base(message)
		{
		}

		public EncryptionKeyException(string message, Exception exception)
			: base(message, exception)
		{
		}

		/// <summary>
		/// Constructors that take a key id keep it in KeyId for handlers and for serialization.
		/// </summary>
		public EncryptionKeyException(string message, string encryptionKeyId) : base(message)
		{
			KeyId = encryptionKeyId;
		}

		public EncryptionKeyException(string message, string encryptionKeyId, Exception exception)
			: base(message, exception)
		{
			KeyId = encryptionKeyId;
		}

		protected EncryptionKeyException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the key written by GetObjectData; the two names must stay the same.
			KeyId = info.GetString("encryptionKeyId");
		}

		/// <summary>
		/// Gets encryption key's id.
		/// </summary>
		public string KeyId { get; private set; }

		/// <summary>
		/// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// 	<paramref name="info"/> is null. </exception>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Added after the base data so that KeyId survives serialization; null is stored as
			// null.
			info.AddValue("encryptionKeyId", KeyId);
		}
	}
}
