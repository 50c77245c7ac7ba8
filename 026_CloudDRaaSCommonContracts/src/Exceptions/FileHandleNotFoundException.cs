/*
 * Reports a missing file handle with its id, its file name and an optional extra message, and
 * keeps those values across binary serialization. Each constructor formats ErrorMessage with the
 * id and the name. Where an extra message is given, it is appended after the template's trailing
 * space. GetObjectData writes the three values and the serialization constructor reads them back.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Exceptions
{
	[Serializable]
	public class FileHandleNotFoundException : Exception
	{
		#region Private consts

		private const string ErrorMessage = "File handle was not found. File handle id: '{0}', file name: '{1}'. ";

		#endregion
		/// <summary>
		/// Leaves FileHandleId as Guid.Empty and both strings null.
		/// </summary>
		public FileHandleNotFoundException()
		{
		}


		public FileHandleNotFoundException(Guid fileHandleId, string fileName) :
			base(string.Format(CultureInfo.InvariantCulture, ErrorMessage, fileHandleId, fileName))
		{
			FileHandleName = fileName;
			FileHandleId = fileHandleId;
		}

		/// <summary>
		/// No id is available here, so Guid.Empty is formatted into the message and stored as
		/// FileHandleId.
		/// </summary>
		public FileHandleNotFoundException(string fileName, string exceptionMessage) :
			base(string.Format(CultureInfo.InvariantCulture, ErrorMessage, Guid.Empty, fileName) + exceptionMessage)
		{
			FileHandleName = fileName;
			FileHandleId = Guid.Empty;
			ExceptionMessage = exceptionMessage;
		}

		/// <summary>
		/// Wraps the cause but sets no extra text, so ExceptionMessage stays null.
		/// </summary>
		public FileHandleNotFoundException(Guid fileHandleId, string fileName, Exception innerException) :
			base(string.Format(CultureInfo.InvariantCulture, ErrorMessage, fileHandleId, fileName), innerException)
		{
			FileHandleName = fileName;
			FileHandleId = fileHandleId;
		}
		public FileHandleNotFoundException(Guid fileHandleId, string fileName, string exceptionMessage) :
			base(string.Format(CultureInfo.InvariantCulture, ErrorMessage, fileHandleId, fileName) + exceptionMessage)
		{
			FileHandleName = fileName;
			FileHandleId = fileHandleId;
			ExceptionMessage = exceptionMessage;
		}
		
		protected FileHandleNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
			: base(serializationInfo, streamingContext)
		{
			FileHandleName = serializationInfo.GetString("FileHandleName");
			// GetObjectData stores the id as its string form, so it is parsed back here; the key
			// names must match the ones used there.
			FileHandleId = Guid.Parse(serializationInfo.GetString("FileHandleId"));
			ExceptionMessage = serializationInfo.GetString("ExceptionMessage");
		}

		public string FileHandleName { get; set; }
		public Guid FileHandleId { get; set; }
		public string ExceptionMessage { get; set; }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			info.AddValue("FileHandleName", FileHandleName);
			info.AddValue("ExceptionMessage", ExceptionMessage);
			info.AddValue("FileHandleId", FileHandleId.ToString());
			base.GetObjectData(info, context);
		}
	}
}
