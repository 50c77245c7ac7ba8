/*
 * XML-serialization shape of one IMAGE element. It holds directory, file, total-byte and
 * hard-link-byte counts plus a name and a description, each bound to an upper-case child element;
 * the serializer skips elements it does not recognize.
 */
using System;
using System.Xml.Serialization;

namespace Replay.Common.Contracts.Win32Api
{
    [XmlRoot(ElementName = "IMAGE")]
    public class WimMetadata
    {
        [XmlElement("DIRCOUNT")]
        public UInt64 DirCount { get; set; }
        [XmlElement("FILECOUNT")]
        public UInt64 FileCount { get; set; }
        [XmlElement("TOTALBYTES")]
        public UInt64 TotalBytes { get; set; }
        [XmlElement("HARDLINKBYTES")]
        public UInt64 HardLinkBytes { get; set; }
        [XmlElement("NAME")]
        public string Name { get; set; }
        [XmlElement("DESCRIPTION")]
        public string Description { get; set; }
    }
}
