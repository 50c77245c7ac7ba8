/*
 * Named profile, with a default flag and its PST file list. Order fixes the sequence as name,
 * isDefault, pstFiles, and the list starts null.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[DataContract(Name = "mapiProfile", Namespace = Constant.ApiNamespace)]
	public class MapiProfile
	{
		[DataMember(Name = "name", Order = 1)]
		public string Name { get; set; }

		[DataMember(Name = "isDefault", Order = 2)]
		public bool IsDefault { get; set; }

		[DataMember(Name = "pstFiles", Order = 3)]
		public PstFileCollection PstFiles { get; set; }
	}
}
