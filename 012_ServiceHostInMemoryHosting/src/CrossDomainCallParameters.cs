/*
 * Moves a service call's argument list between domains. When any argument's type carries a data
 * contract, the whole list is serialized with DataContractSerializer into chunked unmanaged
 * memory, and only the resulting core is kept. Otherwise the list itself is kept. A shared
 * resolver, built once from the contract assemblies already loaded, maps contract types to names
 * while writing and back to types while reading. Get reverses the packing and releases the chunks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using Replay.Logging;

namespace ServiceHost.InMemoryHosting
{
    [Serializable]
    public class CrossDomainCallParameters
    {
        private const string LoggerName = "InMemoryHosting.CrossDomainCallParameters";
	    private static readonly ILogger _performanceLogger;
        /// <summary>
        /// The constructor sets exactly one of these two fields: the plain list when no argument
        /// has a contract, the packed chunks otherwise.
        /// </summary>
        private readonly ParameterCollection _unpackedParameters;
        private CrossDomainMemoryStreamCore _packedParameters;

        [Serializable]
        [CollectionDataContract]
        private class ParameterCollection : Collection<object>
        {
        }

        private static readonly DataContractSerializer _serializer;
        private static readonly DataContractResolver _dataContractResolver;

        /// <summary>
        /// Only assemblies loaded in this domain before the first use of the class are scanned.
        /// CodeBase throws NotSupportedException for dynamic assemblies, and those assemblies are
        /// skipped.
        /// </summary>
        static CrossDomainCallParameters()
        {
            _performanceLogger = LoggerFactory.Instance.GetLogger(LoggerName);
            _serializer = new DataContractSerializer(typeof(ParameterCollection));

            _dataContractResolver = new DynamicDataContractResolver(
                AppDomain.CurrentDomain.GetAssemblies().Where(assembly =>
                {
                    try
                    {
                        return assembly.CodeBase.EndsWith(".Contracts.dll", StringComparison.OrdinalIgnoreCase) ||
                               assembly.CodeBase.EndsWith(".DataContracts.dll", StringComparison.OrdinalIgnoreCase) ||
                               assembly.CodeBase.EndsWith("WCFClientBase.dll", StringComparison.OrdinalIgnoreCase);
                            }
                    catch (NotSupportedException)
                    {
                        return false;
                    }
                }).ToList());
        }

        public CrossDomainCallParameters(IEnumerable<object> parameters, IGlobalMemoryAllocator memoryAllocator)
        {
            var collection = new ParameterCollection();
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            bool contractsRoundtrip = false;
            foreach (var parameter in parameters)
            {
                collection.Add(parameter);
                if (!contractsRoundtrip)
                {
                    // One contract-typed argument is enough to pack the whole list. For example,
                    // (string, int, contract object) is packed, while (string, int) stays
                    // unpacked. Null arguments never trigger packing.
                    if (parameter != null && parameter.GetType().GetCustomAttributes(false).Any(x => x is DataContractAttribute || x is CollectionDataContractAttribute))
                    {
                        contractsRoundtrip = true;
                    }
                }
            }

            if (contractsRoundtrip)
            {
                try
                {
                    using (var stream = new CrossDomainMemoryStream(memoryAllocator))
                    {
                        using (var writer = XmlDictionaryWriter.CreateBinaryWriter(stream, null, null, false))
                        {
                            // The resolver writes contract types under their own name and
                            // namespace, so the reading side can find them in its type cache.
                            _serializer.WriteObject(writer, collection, _dataContractResolver);
                        }

                        // GetCore moves the chunks into the core and empties the stream, so the
                        // using block's Dispose then releases nothing. If serialization throws
                        // before this line, that Dispose releases the chunks instead.
                        _packedParameters = stream.GetCore();
                    }
                }
                catch
                {
                    // Releases any chunks already moved into the core, then passes the exception
                    // on.
                    if (_packedParameters != null)
                    {
                        _packedParameters.Dispose();
                        _packedParameters = null;
                    }

                    throw;       
                } 
            }
            else
            {
                _unpackedParameters = collection;   
            }

            sw.Stop();
            var elapsed = sw.Elapsed;
            // The parameters sequence is enumerated a second time here; a null parameter is logged
            // as an empty type name.
            _performanceLogger.Debug("Packing of parameters of types '{0}' took '{1}'", string.Join(",", parameters.Select(p => p == null ? null : p.GetType())), elapsed);
        }

        /// <summary>
        /// Packed arguments come back only once. After unpacking, the chunks are released and the
        /// field is cleared, so a later call returns null. Unpacked arguments are returned on every
        /// call, as the same collection object.
        /// </summary>
        public IEnumerable<object> Get()
        {
            ParameterCollection collection = null;

            if (_packedParameters != null)
            {
                try
                {
                    var sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    // The stream takes the chunks from the core. Its Dispose therefore releases
                    // them, and the core disposed in the finally block has an empty list.
                    using (var stream = new CrossDomainMemoryStream(_packedParameters))
                    {
                        // Writing left the recorded position at the end of the data, so reading
                        // must restart at 0.
                        stream.Seek(0, SeekOrigin.Begin);
                        using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
                        {
                            collection = (ParameterCollection)_serializer.ReadObject(reader, false, _dataContractResolver);
                        }
                    }
                    sw.Stop();
                    var elapsed = sw.Elapsed;
                    _performanceLogger.Debug("Unpacking of parameters of types '{0}' took '{1}'", string.Join(",", collection.Select(p => p == null ? null : p.GetType())), elapsed);
                }
                finally
                {
                    _packedParameters.Dispose();
                    _packedParameters = null;
                }
            }
            else if (_unpackedParameters != null)
            {
                collection = _unpackedParameters;
            }

            return collection;
        }
    }
}
