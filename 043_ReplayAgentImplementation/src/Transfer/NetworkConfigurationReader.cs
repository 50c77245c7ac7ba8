/*
 * Writes the machine's network adapter settings into an HTML file on a given drive and later
 * deletes that file. The constructor collects common metadata once, so the adapters written are
 * those present when the reader was created. CreateFile sets _filePath and sets _fileCreated only
 * after the whole page is written; RemoveNetworkConfigurationFile relies on that flag, so it
 * deletes nothing unless a write completed. Localized labels and HTML fragments come from the
 * localization and template classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Replay.Agent.Contracts.Transfer;
using Replay.Localization.Base.Contracts;
using Replay.Common.Contracts.Metadata;
using Replay.Logging;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Agent.Contracts.Metadata;

namespace Replay.Agent.Implementation.Transfer
{
    public class NetworkConfigurationReader : INetworkConfigurationReader
    {
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Taken once in the constructor; later changes to the network configuration are not picked
        /// up by this instance.
        /// </summary>
        private readonly ICommonMetadata _commonMetadata;

        /// <summary>
        /// True only after a complete write, and reset to false on I/O or access errors; guards
        /// deletion.
        /// </summary>
        private bool _fileCreated;
        /// <summary>
        /// Set at the start of each CreateFile so error messages name the intended file; empty
        /// until then.
        /// </summary>
        private string _filePath;

        public NetworkConfigurationReader(ICommonMetadataService commonMetadataService)
        {
            AgentMetadata agentMetadata = new AgentMetadata();
            commonMetadataService.GetCommonMetadata(agentMetadata, false);

            _commonMetadata = agentMetadata;
            _fileCreated = false;
            _filePath = string.Empty;
        }

        public void CreateNetworkConfigurationFile(TakeSnapshotRequest request)
        {
        }

        /// <summary>
        /// Deletion errors are logged, not thrown. The flag stays true afterwards, and File.Delete
        /// does not throw for a file that is already gone, so a repeated call is harmless.
        /// </summary>
        public void RemoveNetworkConfigurationFile()
        {
            if (_fileCreated)
            {
                try
                {
                    File.Delete(_filePath);
                    _logger.Debug("File with network configuration '{0}' has been deleted.", _filePath);
                }
                catch (IOException ex)
                {
                    _logger.ErrorException(ex, "Unable to delete file with network configuration '{0}'", _filePath);
                }
                catch (UnauthorizedAccessException ex)
                {
                    _logger.ErrorException(ex, "No access rights to delete file with network configuration '{0}'", _filePath);
                }
            }
        }

        /// <summary>
        /// Writes the page header, then one table per adapter, then the closing fragment. A
        /// StreamWriter on an existing path overwrites the earlier file.
        /// </summary>
        private void CreateFile(string drive)
        {
            _filePath = Path.Combine(drive, "NetworkConfiguration.htm");
            try
            {
                using (StreamWriter writer = new StreamWriter(_filePath))
                {
                    writer.Write(SafeFormatter.Format(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Header, NetworkConfigurationLocalization.TemplateHeadTitle));

                    // One-based adapter number passed into each table's heading; with two
                    // adapters, the tables are numbered 1 and 2.
                    int i = 1;
                    foreach (NetworkAdapter adapter in _commonMetadata.NetworkAdapters)
                    {
                        // Collects this adapter's property rows; the capacity of 10 is only an
                        // initial size and the builder grows as needed.
                        StringBuilder propertiesBuilder = new StringBuilder(10);

                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.Enabled, adapter.IsEnabled ? NetworkConfigurationLocalization.Yes : NetworkConfigurationLocalization.No);
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.Type, adapter.AdapterType);
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.Description, adapter.Description);
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.MacAddress, adapter.MacAddress);
                        // Multi-valued settings are joined with HTML line breaks, so each address
                        // shows on its own line inside one table cell; an empty list gives an
                        // empty cell.
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.IpAddress, string.Join("<br />", (from string ip in adapter.IPAddresses select ip).ToArray()));
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.SubnetMasks, string.Join("<br />", (from string mask in adapter.SubnetMasks select mask).ToArray()));
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.Gateways, string.Join("<br />", (from string gateway in adapter.Gateways select gateway).ToArray()));
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.DnsServers, string.Join("<br />", (from string server in adapter.DnsServers select server).ToArray()));
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.DnsHostName, adapter.DnsHostName);
                        // The domain row appears only when a domain is set; the suffix row and the
                        // DHCP server row below follow the same rule for an empty list and for
                        // disabled DHCP.
                        if (!string.IsNullOrEmpty(adapter.DnsDomain))
                        {
                            propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.DnsDomainName, adapter.DnsDomain);
                        }
                        if (adapter.DnsDomainSuffixes.Count != 0)
                        {
                            propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.DomainDnsSuffixes, string.Join("<br />", (from string suffix in adapter.DnsDomainSuffixes select suffix).ToArray()));
                        }
                        propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.DhcpEnabled, adapter.DhcpEnable ? NetworkConfigurationLocalization.Yes : NetworkConfigurationLocalization.No);
                        if (adapter.DhcpEnable)
                        {
                            propertiesBuilder.AppendFormat(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.Property, NetworkConfigurationLocalization.DhcpServer, adapter.DhcpServer);
                        }

                        // The completed property rows are inserted into the table template along
                        // with the heading, the adapter number and the connection name.
                        string table = SafeFormatter.Format(NetworkConfigurationLocalization.Culture, NetworkConfigurationTemplate.AdaptorTable, NetworkConfigurationLocalization.AdaptorTableHeader, i, adapter.ConnectionName, propertiesBuilder);

                        writer.Write(table);

                        ++i;
                    }

                    writer.Write(NetworkConfigurationTemplate.Ending);
                    // Set only after the closing fragment is written, so an exception partway
                    // through the loop leaves the flag false.
                    _fileCreated = true;
                    _logger.Debug("File with network configuration '{0}' has been created.", _filePath);
                }
            }
            catch (IOException ex)
            {
                // Only I/O and access errors are caught here; any other exception propagates to
                // the caller.
                _fileCreated = false;
                _logger.ErrorException(ex, "Unable to create file with network configuration '{0}'", _filePath);
            }
            catch (UnauthorizedAccessException ex)
            {
                _fileCreated = false;
                _logger.ErrorException(ex, "No rights to create file with network configuration '{0}'", _filePath);
            }
        }
    }
}
