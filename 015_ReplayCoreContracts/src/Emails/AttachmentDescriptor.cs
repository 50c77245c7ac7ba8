/*
 * Describes one email attachment: a content stream, its type and a file name.
 */
using System.IO;

namespace Replay.Core.Contracts.Emails
{
	public class AttachmentDescriptor
	{
		public Stream Contents { get; set; }

		public string AttachmentType { get; set; }

		public string FileName { get; set; }
	}
}
