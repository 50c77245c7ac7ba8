/*
 * Parses one XML string and reads two property values, Data and Name. It finds PROPERTY elements
 * whose NAME attribute matches and takes the text under their VALUE child. All parsing happens in
 * the constructor, so bad input fails there.
 */
using System;
using System.Xml;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection.V2008
{
    /// <summary>
    /// Represents a KVP exchange data item.
    /// </summary>
    public class KvpExchangeDataItem
    {
        private readonly XmlDocument _doc;

        /// <summary>
        /// Constructs a new KvpExchangeDataItem instance.
        /// </summary>
        /// <param name="xml">Volume XML.</param>
        public KvpExchangeDataItem(string xml)
        {
            _doc = new XmlDocument();

            // LoadXml throws on malformed XML, and it must run before the lookups below because
            // they query _doc.
            _doc.LoadXml(xml);

            Data = SelectSingleValue("Data");
            Name = SelectSingleValue("Name");
        }

        /// <summary>
        /// Gets data.
        /// </summary>
        public string Data { get; private set; }

        /// <summary>
        /// Gets name.
        /// </summary>
        public string Name { get; private set; }

        private string SelectSingleValue(string name)
        {
            XmlNodeList nodes = SelectNodes(name);

            // An absent property gives an empty string, not null.
            if (nodes.Count == 0)
            {
                return string.Empty;
            }

            // More than one match is ambiguous, so it is reported as a FormatException that names
            // the property.
            if ((nodes == null) || (nodes.Count != 1))
            {
                throw new FormatException("Unable to parse KVP exchange data item. " +
                                                "Cannot select single node '" + name + "'.");
            }

            return nodes[0].Value;
        }

        private XmlNodeList SelectNodes(string name)
        {
            // For example, name "Data" builds the query //PROPERTY[@NAME =
            // 'Data']/VALUE/child::text(), which matches at any depth.
            return _doc.SelectNodes("//PROPERTY[@NAME = '" + name + "']/VALUE/child::text()");
        }
    }
}
