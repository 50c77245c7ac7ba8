/*
 * Reports a failed RRaaS operation by name and carries OperationName through binary serialization,
 * using GetObjectData and the protected constructor.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Exceptions
{
	[Serializable]
	public class RRaaSCommunicationException : Exception
	{
		private const string ErrorMessage = "RRaaS operation execution '{0}' failed";

		public RRaaSCommunicationException()
		{
		}

		/// <summary>
		/// Sets only OperationName; the base Message stays the runtime default, because only the
		/// two-argument constructor formats ErrorMessage.
		/// </summary>
		public RRaaSCommunicationException(string operationName)
		{
			OperationName = operationName;
		}

		public RRaaSCommunicationException(string operationName, Exception innerException)
			: base(string.Format(CultureInfo.InvariantCulture, ErrorMessage, operationName), innerException)
		{
			OperationName = operationName;
		}

		protected RRaaSCommunicationException(SerializationInfo serializationInfo, StreamingContext streamingContext)
			: base(serializationInfo, streamingContext)
		{
			// Reads the key that GetObjectData writes, so both must use "OperationName".
			OperationName = serializationInfo.GetString("OperationName");
		}

		public string OperationName { get; set; }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			info.AddValue("OperationName", OperationName);
			base.GetObjectData(info, context);
		}
	}
}
