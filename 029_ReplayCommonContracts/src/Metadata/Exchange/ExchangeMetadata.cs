/*
 * Carries the Exchange metadata collected from one machine: the server description, whether
 * Exchange is installed and any error hit while collecting it, plus derived checks for cluster,
 * version and platform support. Equality is by value and works in layers. GetHashCode XORs the
 * installed flag, the cluster flag, the server and the error. Operator == rejects pairs whose
 * hashes differ before it compares the flags and the servers. Equals and != both go through ==, so
 * all three agree. CreateSampleMetadata builds a fully populated instance from the current machine
 * name and new guids.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    /// <summary>
    /// Metadata.
    /// </summary>
    [DataContract(Name = "exchangeMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ExchangeMetadata
    {
        /// <summary>
        /// An filled out GetExchangeServerMetadataResponse from running on a cluster node.
        /// </summary>
        [DataMember(Name = "exchangeServer", EmitDefaultValue = false, Order = 1)]
        public ExchangeServer ExchangeServer { get; set; }

        /// <summary>
        /// Is exchange installed (true, false).
        /// </summary>
        [DataMember(Name = "isRunningExchange", Order = 2)]
        public bool IsExchangeInstalled { get; set; }

        /// <summary>
        /// Any exceptions encountered while trying to retrieve Exchange metadata.
        /// </summary>
        [DataMember(Name = "errorDetails", EmitDefaultValue = false, Order = 3)]
        public WCFClientBase.ServerError ErrorDetails { get; set; }

        /// <summary>
        /// Does the this instance's <see cref="ExchangeServer"/> think it represents a cluster.
        /// </summary>
        public bool HasCluster => ExchangeServer != null && ExchangeServer.ClusterType != ExchangeClusterType.None;

        /// <summary>
        /// Checks if the <see cref="ExchangeServer"/> has a supported <see cref="ExchangeServerVersion"/>.
        /// </summary>
        public bool IsSupportedVersion => ExchangeServer != null && (ExchangeServer.Version == ExchangeServerVersion.Exchange2010 ||
                                                                     ExchangeServer.Version == ExchangeServerVersion.Exchange2013 ||
                                                                     ExchangeServer.Version == ExchangeServerVersion.Exchange2016 ||
                                                                     ExchangeServer.Version == ExchangeServerVersion.Exchange2019);

        /// <summary>
        /// Checks if the <see cref="ExchangeServer"/> has a supported <see cref="PeFilePlatform"/>.
        /// </summary>
        public bool IsSupportedPlatform => ExchangeServer != null && ExchangeServer.Platform != PeFilePlatform.X86;

        /// <summary>
        /// Creates some sample metadata.
        /// </summary>
        /// <returns>A <see cref="ExchangeMetadata"/> instance that is filled with bogus data.</returns>
        public static ExchangeMetadata CreateSampleMetadata()
        {
            // The server uses ClusterType SCC, so HasCluster is true for the sample, and Version
            // Exchange2010, one of the values IsSupportedVersion accepts; Platform is left unset.
            return new ExchangeMetadata
            {
                ExchangeServer = new ExchangeServer
                {
                    ObjectGuid = Guid.NewGuid(),
                    CommonName = Environment.MachineName,
                    DataPath = @"C:\exchangeData\bigexchangedatafile.wtf",
                    DisplayName = Environment.MachineName,
                    DistinguishedName = string.Format(CultureInfo.InvariantCulture, "The Most Honorable {0}", Environment.MachineName),
                    ClusterType = ExchangeClusterType.SCC,
                    InstallPath = @"C:\exchangeData\installed.wtf",
                    Version = ExchangeServerVersion.Exchange2010,
                    MailStores = new MailStoreCollection()
                    {
                        new MailStore()
                        {
                            // Every store receives its own Guid.NewGuid, so store identities
                            // differ between the two stores and on every call.
                            MailStoreType = MailStoreType.Public,
                            Name = "Mail Store 1",
                            ObjectGuid = Guid.NewGuid(),
                            ExchangeDatabasePath = @"C:\edb\store1.edb",
                        },
                        new MailStore()
                        {
                            MailStoreType = MailStoreType.Public,
                            Name = "Mail Store 2",
                            ObjectGuid = Guid.NewGuid(),
                            ExchangeDatabasePath = @"C:\edb\store2.edb"
                        }
                    },
                    LegacyStorageGroups = new LegacyStorageGroupCollection()
                    {
                        new LegacyStorageGroup()
                        {
                            // Legacy storage groups sit beside MailStores rather than inside them,
                            // and each group carries its own two legacy stores and its own log
                            // file path.
                            ObjectGuid = Guid.NewGuid(),
                            Name = "LegacyStorageGroup1",
                            CommonName = "LegacyStorageGroup1",
                            DistinguishedName = "LegacyStorageGroup1DN",
                            LogFilePath = @"E:\exchangelogs\log.ldf",
                            MailStores = new LegacyMailStoreCollection()
                            {
                                new LegacyMailStore()
                                {
                                    // Legacy store names embed their group name and the database
                                    // paths differ by group, so all four legacy stores differ by
                                    // both name and path.
                                    ObjectGuid = Guid.NewGuid(),
                                    Name = "LegacyStorageGroup1_MailStore1",
                                    MailStoreType = MailStoreType.Public,
                                    ExchangeDatabasePath = @"E:\exchdb\mailstore1a.mst"
                                },
                                new LegacyMailStore()
                                {
                                    ObjectGuid = Guid.NewGuid(),
                                    Name = "LegacyStorageGroup1_MailStore2",
                                    MailStoreType = MailStoreType.Public,
                                    ExchangeDatabasePath = @"E:\exchdb\mailstore2a.mst"
                                }
                            }
                        },
                        new LegacyStorageGroup()
                        {
                            ObjectGuid = Guid.NewGuid(),
                            Name = "LegacyStorageGroup2",
                            CommonName = "LegacyStorageGroup2",
                            DistinguishedName = "LegacyStorageGroup2DN",
                            LogFilePath = @"E:\exchangelogs\log2.ldf",
                            MailStores = new LegacyMailStoreCollection()
                            {
                                new LegacyMailStore()
                                {
                                    ObjectGuid = Guid.NewGuid(),
                                    Name = "LegacyStorageGroup2_MailStore1",
                                    MailStoreType = MailStoreType.Public,
                                    ExchangeDatabasePath = @"E:\exchdb\mailstore1b.mst"
                                },
                                new LegacyMailStore()
                                {
                                    ObjectGuid = Guid.NewGuid(),
                                    Name = "LegacyStorageGroup2_MailStore2",
                                    MailStoreType = MailStoreType.Public,
                                    ExchangeDatabasePath = @"E:\exchdb\mailstore2b.mst"
                                }
                            }
                        }
                    }
                },
                IsExchangeInstalled = true
            };
        }

        /// <summary>
        /// Null equals only null. Two instances match when their hashes agree and their installed
        /// flags, cluster flags and servers are equal.
        /// </summary>
        public static bool operator ==(ExchangeMetadata exchangeMetadataLeft,
           ExchangeMetadata exchangeMetadataRight)
        {
            // Treating two nulls as equal lets x == null work for a null x without dereferencing
            // it.
            if (ReferenceEquals(exchangeMetadataLeft, null) && ReferenceEquals(exchangeMetadataRight, null))
            {
                return true;
            }

            // Exactly one null side can never match.
            if (ReferenceEquals(exchangeMetadataLeft, null) || ReferenceEquals(exchangeMetadataRight, null))
            {
                return false;
            }

            // A hash mismatch is a cheap early reject. ErrorDetails affects the result only
            // through this step, because the final comparison does not read it. The server
            // comparison after it uses ExchangeServer's ==, which also compares hashes only.
            if (exchangeMetadataLeft.GetHashCode() != exchangeMetadataRight.GetHashCode())
            {
                return false;
            }

            // if any pieces of metadata are different, then there are still updated (not a match)
            return exchangeMetadataLeft.IsExchangeInstalled == exchangeMetadataRight.IsExchangeInstalled &&
                exchangeMetadataLeft.HasCluster == exchangeMetadataRight.HasCluster &&
                   exchangeMetadataLeft.ExchangeServer == exchangeMetadataRight.ExchangeServer;
        }

        public static bool operator !=(ExchangeMetadata exchangeMetadataLeft,
           ExchangeMetadata exchangeMetadataRight)
        {
            return !(exchangeMetadataLeft == exchangeMetadataRight);
        }

        public override bool Equals(object obj)
        {
            // For any other type, obj as ExchangeMetadata gives null, and for a null argument it
            // stays null. Because this is non-null, == then returns false in both cases.
            return this == obj as ExchangeMetadata;
        }

        public override int GetHashCode()
        {
            // bool.GetHashCode gives 1 for true and 0 for false, so the two flags give 0 when they
            // match and 1 when they differ. For example, "installed, no cluster" and "not
            // installed, cluster" both give 1, which is why == still compares the flags one by
            // one.
            int hash = IsExchangeInstalled.GetHashCode() ^
                 HasCluster.GetHashCode();

            // A null server adds nothing, so a null server and a server whose hash is 0 leave the
            // same value here.
            if (ExchangeServer != null)
            {
                hash = hash ^ ExchangeServer.GetHashCode();
            }

            // ErrorDetails is folded in only when present. Two otherwise identical instances where
            // only one carries an error will usually hash differently and so fail the early check
            // in ==.
            if (ErrorDetails != null)
            {
                hash = hash ^ ErrorDetails.GetHashCode();
            }

            return hash;
        }
    }
}
