/*
 * PST file reference with an id, a display name, a path and an exists flag. ToString gives for
 * example "Archive (C:\a.pst)"; a null name or path shows as empty text.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[DataContract(Name = "pstFile", Namespace = Constant.ApiNamespace)]
	public class PstFile
	{
		[DataMember(Name = "id", Order = 1)]
		public Guid Id { get; set; }

		[DataMember(Name = "displayName", Order = 2)]
		public string DisplayName { get; set; }

		[DataMember(Name = "filePath", Order = 3)]
		public string FilePath { get; set; }

		[DataMember(Name = "exists", Order = 4)]
		public bool Exists { get; set; }

		public override string ToString()
		{
			return DisplayName + " (" + FilePath + ")";
		}
	}
}
