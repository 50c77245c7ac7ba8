/*
 * String-to-string dictionary whose CollectionDataContract writes each entry as a file element,
 * with a fileName key and a targetFilePath value. The protected constructor supports binary
 * deserialization through the Dictionary base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Exchange
{
	[Serializable]
	[CollectionDataContract(Namespace = Constant.ApiNamespace, Name = "fileNames", KeyName =  "fileName", ValueName = "targetFilePath", ItemName = "file")]
	public class FileNameDictionary : Dictionary<string, string>
	{
		public FileNameDictionary()
		{
		}

		protected FileNameDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
