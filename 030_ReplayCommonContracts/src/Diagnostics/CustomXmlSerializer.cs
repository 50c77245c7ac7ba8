/*
 * Converts object graphs to and from XML by reflection, using the DataContractAttribute and
 * KnownTypeAttribute on each type and its public data members. Serializing walks the graph
 * depth-first. Each member becomes an element whose name comes from the member or from the value's
 * contract name, and the isNull, isEmpty and isSkipped marker attributes stand in for values that
 * have no content. Deserializing reads elements in document order and picks a context for each
 * target type (primitive, dictionary, collection or class). The context creates the instance,
 * tells ProcessSubitems the type of each child element and attaches the child's result. The type,
 * member and lazy-load caches persist for the life of the instance and are filled only by
 * UpdateCache. A subtype can be recognised by its element name only once it is in the cache, which
 * is what RegisterKnownType is for.
 */
using System;

namespace Replay.Common.Contracts.Diagnostics
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Xml;

    using Replay.ServiceHost.Contracts.Configuration.Serializing;

    /// <summary>
    /// The caches are plain dictionaries and lists with no locking. They only grow, so a reused
    /// instance remembers every type it has seen and every type registered through
    /// RegisterKnownType.
    /// </summary>
    public class CustomXmlSerializer
    {
        /// <summary>
        /// The depth rises by two per nesting level: once in SerializeDataContract and once in
        /// ProcessDataMember. A root at depth 0 passes 2 to its child objects and 4 to their
        /// children, so the limit is reached after about 500 nested objects.
        /// </summary>
        private const int MaximumDepth = 1000;

        private const string TypeAttributeName = "type";

        private const string IsNullAttributeName = "isNull";

        private const string IsEmptyAttributeName = "isEmpty";

        private const string IsSkippedAttributeName = "isSkipped";

        /// <summary>
        /// Holds the writable public properties and public fields per type that the wrappers accept
        /// as data members. The list is added before it is filled, so a type that refers to itself
        /// through a member is scanned only once.
        /// </summary>
        private readonly Dictionary<Type, List<SerializedMemberWrapper>> _membersCache = new Dictionary<Type, List<SerializedMemberWrapper>>();

        /// <summary>
        /// A null value means the type has no DataContractAttribute. SerializeDataContract then
        /// writes the value as text or marks it skipped, and FindSuitableSubType ignores such
        /// entries.
        /// </summary>
        private readonly Dictionary<Type, DataContractAttribute> _typesCache = new Dictionary<Type, DataContractAttribute>();

        /// <summary>
        /// Types carrying XmlLazyLoadAttribute. When a callback is supplied, their elements are
        /// handed over as raw XML instead of being deserialized.
        /// </summary>
        private readonly List<Type> _lazyLoadedTypes = new List<Type>();

        /// <summary>
        /// The flag is read only by ClassDeserializationContext.Attach, when setting an encrypted
        /// string property fails.
        /// </summary>
        public CustomXmlSerializer(bool ignoreEncryptionErrors = false)
        {
            IgnoreEncryptionErrors = ignoreEncryptionErrors;
        }

        public bool IgnoreEncryptionErrors { get; private set; }

        /// <summary>
        /// Caches the type together with its base types, generic arguments, known types and member
        /// types. A later element named after this type can then be matched to it as a subtype of a
        /// member's declared type.
        /// </summary>
        public void RegisterKnownType(Type type)
        {
            this.UpdateCache(type, true);
        }

        /// <summary>
        /// The checks run in a fixed order: null, then the depth limit, then renaming to the
        /// runtime contract name, then types without a contract, then contract types whose members
        /// are written as child elements. The caller's name is kept only when the runtime type
        /// equals expectedType.
        /// </summary>
        public void SerializeDataContract(XmlWriter xmlWriter, object graph, Type expectedType, string name = null, int currentDepth = 0)
        {
            if (graph == null)
            {
                xmlWriter.WriteStartElement(name ?? expectedType.Name);
                xmlWriter.WriteAttributeString(IsNullAttributeName, bool.TrueString);
                xmlWriter.WriteEndElement();
                return;
            }

            // The element written here has no marker attribute. On reading, it matches no member
            // and fails in the class context.
            if (currentDepth >= CustomXmlSerializer.MaximumDepth)
            {
                xmlWriter.WriteStartElement("endOfRecursion");
                xmlWriter.WriteAttributeString("CurrentDepth", currentDepth.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteEndElement();
                return;
            }

            var graphType = graph.GetType();
            // The call is not recursive here, so base types are not walked while serializing; the
            // members of the runtime type are still scanned.
            this.UpdateCache(graphType);

            // Example: a property declared as Animal that holds a Dog with contract name "Dog" is
            // written as a Dog element instead of under the property name. When reading,
            // GetMemberWrapper and FindSuitableSubType map that name back to the member and to
            // Dog.
            if (graphType != expectedType)
            {
                name = this.ComposeMemberName(graphType);
            }

            // Types without a contract are never expanded into members. Value-like types become
            // text, and everything else is only named by its full type name.
            if (this._typesCache[graphType] == null)
            {
                name = name ?? graphType.Name;
                xmlWriter.WriteStartElement(name);

                if (!IsValueType(graphType))
                {
                    // The deserializer returns null for an element marked isSkipped, so the value
                    // of such an object is lost on a round trip.
                    xmlWriter.WriteAttributeString(TypeAttributeName, graphType.FullName);
                    xmlWriter.WriteAttributeString(IsSkippedAttributeName, bool.TrueString);
                }
                else
                {
                    var formattableGraph = graph as IFormattable;
                    // DateTime uses the round-trip "o" pattern, which the reader parses back with
                    // RoundtripKind. Other formattable values use the invariant culture, so the
                    // text does not depend on the current culture.
                    var primitive = formattableGraph != null ? formattableGraph.ToString(graph is DateTime ? "o" : null, CultureInfo.InvariantCulture) : graph.ToString();

                    // Empty text is marked with isEmpty; reading an element with this marker
                    // returns string.Empty whatever the expected type is.
                    if (string.IsNullOrEmpty(primitive))
                    {
                        xmlWriter.WriteAttributeString(IsEmptyAttributeName, bool.TrueString);
                    }
                    else
                    {
                        xmlWriter.WriteString(primitive);
                    }
                }

                xmlWriter.WriteEndElement();

                return;
            }

            // The name falls back from the explicit or runtime-derived name to the contract Name,
            // and then to the CLR type name.
            name = name ?? this._typesCache[graphType].Name ?? graphType.Name;

            xmlWriter.WriteStartElement(name);
            currentDepth++;

            // Members are written in cache order, properties first and then fields; the reader
            // matches them by name, not by position.
            foreach (var serializedMember in this._membersCache[graphType])
            {
                var value = serializedMember.GetValue(graph);
                this.ProcessDataMember(xmlWriter, serializedMember.DataMemberName, value, serializedMember.PropertyType, currentDepth);
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The first element is found by skipping the XML declaration, comments and whitespace. The
        /// caller's T decides how the root element is read, whatever the root element's name is.
        /// </summary>
        public T DeserializeDataContract<T>(XmlReader reader, LazyTypeLoadCallback lazyTypeLoadCallback = null)
        {
            GotoNextDeserializationElement(reader, true);

            return (T)this.DeserializeDataContractInternal(reader, typeof(T), lazyTypeLoadCallback);
        }

        /// <summary>
        /// For a lazy-loaded type, the element's content is read as a string and passed to the
        /// callback with the parent context's instance. ReadInnerXml leaves the reader past the
        /// element, so the caller must not read again before the next check.
        /// </summary>
        private bool IsDeserializationSkipped(XmlReader reader, Type dataContractType, AbstractDeserializationContext deserializationContext, LazyTypeLoadCallback lazyTypeLoadCallback)
        {
            this.UpdateCache(dataContractType, true);

            if (this._lazyLoadedTypes.Contains(dataContractType) && lazyTypeLoadCallback != null)
            {
                var contractName = reader.Name;
                var rawDataContract = ReadRawDataContract(reader, contractName);
                lazyTypeLoadCallback(deserializationContext.Instance, contractName, dataContractType, rawDataContract);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The order of the checks matters. string counts as value-like and is tested before
        /// IEnumerable, so it is parsed as text. Dictionaries are enumerable and are tested before
        /// the collection case. For a non-empty value element the reader moves onto the text, where
        /// PrimitiveDeserializationContext reads reader.Value.
        /// </summary>
        private AbstractDeserializationContext CreateContext(XmlReader reader, Type instanceType)
        {
            if (IsValueType(instanceType))
            {
                if (reader.IsEmptyElement == false)
                {
                    // Whitespace is not ignored, so a string consisting only of spaces is read as
                    // its value.
                    GotoNextDeserializationElement(reader, false);
                }

                return new PrimitiveDeserializationContext(reader, instanceType);
            }

            if (typeof(IDictionary).IsAssignableFrom(instanceType))
            {
                return new DictionaryDeserializationContext(reader, instanceType, this);
            }

            if (typeof(IEnumerable).IsAssignableFrom(instanceType))
            {
                return new CollectionDeserializationContext(reader, instanceType, this);
            }
            
            return new ClassDeserializationContext(reader, instanceType, this);
        }

        /// <summary>
        /// Caches the type first, because ClassDeserializationContext and FindSuitableSubType rely
        /// on cache entries for it and its members.
        /// </summary>
        private object DeserializeDataContractInternal(XmlReader reader, Type dataContractType, LazyTypeLoadCallback lazyTypeLoadCallback)
        {
            this.UpdateCache(dataContractType, true);

            AbstractDeserializationContext targetContext = null;

            // ToList runs the lazy attribute iterator to the end, so every attribute is read once
            // before the three marker checks.
            var attributes = ReadAttributes(reader).ToList();

            // Skipped and null elements both come back as null; the class context still attaches
            // that null to the member.
            if (attributes.Any(a => a.Item1 == IsSkippedAttributeName))
            {
                return null;
            }

            if (attributes.Any(a => a.Item1 == IsNullAttributeName))
            {
                return null;
            }

            if (attributes.Any(a => a.Item1 == IsEmptyAttributeName))
            {
                return string.Empty;
            }

            targetContext = this.CreateContext(reader, dataContractType);

            // An empty element has no children or end tag, so ProcessSubitems would otherwise read
            // into the next sibling.
            if (reader.IsEmptyElement == false)
            {
                this.ProcessSubitems(reader, targetContext, lazyTypeLoadCallback);
            }

            // An array's items were gathered in a List<T> (see CollectionDeserializationContext),
            // so they are copied into an array of the expected type here.
            if (dataContractType.IsArray && targetContext is CollectionDeserializationContext)
            {
                var items = (ICollection)targetContext.Instance;
                var array = Array.CreateInstance(dataContractType.GetElementType(), items.Count);
                items.CopyTo(array, 0);
                return array;
            }

            return targetContext != null ? targetContext.Instance : null;
        }

        /// <summary>
        /// The element's attributes are dropped and its inner XML is wrapped in a new element of
        /// the same name. For example, contract "Settings" with inner "&lt;A&gt;1&lt;/A&gt;"
        /// becomes "&lt;Settings&gt;&lt;A&gt;1&lt;/A&gt;&lt;/Settings&gt;".
        /// </summary>
        private static string ReadRawDataContract(XmlReader reader, string contractName)
        {
            return string.Format(CultureInfo.InvariantCulture, "<{0}>{1}</{0}>", contractName, reader.ReadInnerXml());
        }

        /// <summary>
        /// Loops over the child elements until the parent's end tag. For each child it asks the
        /// context for the member type by element name, swaps in a cached subtype when the name is
        /// a subtype's contract name, then either hands the child to the lazy callback or
        /// deserializes it and attaches the result.
        /// </summary>
        private void ProcessSubitems(XmlReader reader, AbstractDeserializationContext targetContext, LazyTypeLoadCallback lazyTypeLoadCallback)
        {
            var readerAdvanced = false;
            while (true)
            {
                if (readerAdvanced)
                {
                    readerAdvanced = false;
                    // After ReadInnerXml the reader already stands on the node after the lazy
                    // element. Calling Read here would skip that node, so only non-content nodes
                    // are passed over.
                    if (SkipUnusedNodes(reader, true) == false)
                    {
                        throw new InvalidOperationException();
                    }
                }
                else
                {
                    GotoNextDeserializationElement(reader, true);
                }

                // Nested calls stop on their own end tag, and the next Read in this loop moves
                // past it. The end tag seen here is therefore the parent's. A primitive context
                // reaches this break at once, because any child element would make its
                // GetMemberType throw.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                var name = reader.Name;
                var memberType = targetContext.GetMemberType(name);
                var expectedName = this.ComposeMemberName(memberType);

                // Example: a member declared as Animal whose element is named "Dog" differs from
                // "Animal", so a cached Dog deriving from Animal is used. An unknown name keeps
                // the declared type.
                if (name != expectedName)
                {
                    var subType = this.FindSuitableSubType(memberType, name);

                    if (subType != null)
                    {
                        memberType = subType;
                    }
                }

                // An IEnumerable<T> member is read into a Collection<T>; any other interface
                // throws NotSupportedException.
                memberType = ResolveInterface(memberType);

                if (this.IsDeserializationSkipped(reader, memberType, targetContext, lazyTypeLoadCallback))
                {
                    readerAdvanced = true;
                    continue;
                }

                var item = this.DeserializeDataContractInternal(reader, memberType, lazyTypeLoadCallback);
                targetContext.Attach(item, name);
            }
        }

        /// <summary>
        /// Only a cached type with a non-empty contract Name uses that name. Uncached types and
        /// types without a contract use the CLR name, for example Int32 or String for dictionary
        /// keys and values.
        /// </summary>
        private string ComposeMemberName(Type type)
        {
            DataContractAttribute attribute;
            if (this._typesCache.TryGetValue(type, out attribute) && attribute != null && string.IsNullOrEmpty(attribute.Name) == false)
            {
                return attribute.Name;
            }

            return type.Name;
        }

        /// <summary>
        /// Stops on an element, end tag, attribute or text node and returns false only when input
        /// ends. With ignoreWhitespaces false, it also stops on a whitespace node so that the
        /// whitespace can be read as a value.
        /// </summary>
        private static bool SkipUnusedNodes(XmlReader reader, bool ignoreWhitespaces)
        {
            while (
            (
                reader.NodeType != XmlNodeType.Element 
                && reader.NodeType != XmlNodeType.EndElement 
                && reader.NodeType != XmlNodeType.Attribute 
                && reader.NodeType != XmlNodeType.Text
            ))
            {
                if (reader.NodeType == XmlNodeType.Whitespace && ignoreWhitespaces == false)
                {
                    return true;
                }

                if (reader.Read() == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Always reads at least once, so the reader leaves its current node even when that node is
        /// already an element. Running out of input throws InvalidOperationException.
        /// </summary>
        private static void GotoNextDeserializationElement(XmlReader reader, bool ignoreWhitespaces)
        {
            var result = reader.Read();
            if (result == false)
            {
                throw new InvalidOperationException();
            }

            result = SkipUnusedNodes(reader, ignoreWhitespaces);
            if (result == false)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The iterator moves the reader onto each attribute in turn, so the reader's position
        /// depends on how far the caller enumerates.
        /// </summary>
        private static IEnumerable<Tuple<string, string>> ReadAttributes(XmlReader reader)
        {
            while (reader.MoveToNextAttribute())
            {
                yield return new Tuple<string, string>(reader.Name, reader.Value);
            }
        }

        private static Type ResolveInterface(Type type)
        {
            if (type.IsInterface == false)
            {
                return type;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            {
                return typeof(Collection<>).MakeGenericType(type.GenericTypeArguments);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// The DataContract entry and the lazy-load check are recorded once per type. Generic
        /// arguments, base types, known types and members are processed on each call, with the
        /// members guarded by their own cache entry.
        /// </summary>
        private void UpdateCache(Type type, bool recursively = false)
        {
            if (this._typesCache.ContainsKey(type) == false)
            {
                this._typesCache.Add(type, type.GetCustomAttribute<DataContractAttribute>());
                
                if (type.GetCustomAttribute<XmlLazyLoadAttribute>() != null)
                {
                    this._lazyLoadedTypes.Add(type);
                }
            }

            // Example: for List<Foo>, Foo is cached too, so Foo's contract name is available when
            // items are written or read.
            if (type.IsGenericType)
            {
                foreach (var typeArgument in type.GenericTypeArguments)
                {
                    this.UpdateCache(typeArgument, recursively);
                }
            }

            // Base types are walked only when recursively is true. Registration and
            // deserialization ask for this; serializing a runtime type does not.
            if (recursively)
            {
                for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
                {
                    this.UpdateCache(baseType, true);
                }
            }

            // A known type can be given directly, or by the name of a public static method on this
            // type that takes no arguments. The method's result is used only if it is an
            // IEnumerable<Type>. Known types are cached without walking their base types.
            var knownTypes = type.GetCustomAttributes<KnownTypeAttribute>(false).ToList();
            if (knownTypes.Any())
            {
                foreach (var knownType in knownTypes)
                {
                    if (knownType.Type != null)
                    {
                        this.UpdateCache(knownType.Type);
                    }

                    if (string.IsNullOrEmpty(knownType.MethodName))
                    {
                        continue;
                    }
                    
                    var getKnownTypesMethod = type.GetMethod(knownType.MethodName, BindingFlags.Static | BindingFlags.Public);

                    if (getKnownTypesMethod == null)
                    {
                        continue;
                    }

                    var result = getKnownTypesMethod.Invoke(null, null) as IEnumerable<Type>;

                    if (result == null)
                    {
                        continue;
                    }

                    foreach (var resultType in result)
                    {
                        this.UpdateCache(resultType);
                    }
                }
            }

            if (this._membersCache.ContainsKey(type) == false)
            {
                var members = new List<SerializedMemberWrapper>();
                this._membersCache.Add(type, members);

                // Only writable public instance properties are considered, and a wrapper's
                // IsDataContractMember decides whether each one is kept.
                foreach (var propertyInfo in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite))
                {
                    var property = new SerializedPropertyWrapper(propertyInfo);

                    if (property.IsDataContractMember)
                    {
                        members.Add(property);
                        this.UpdateCache(property.PropertyType, recursively);
                    }
                }

                foreach (var fieldInfo in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    var field = new SerializedFieldWrapper(fieldInfo);

                    if (field.IsDataContractMember)
                    {
                        members.Add(field);
                        this.UpdateCache(field.PropertyType, recursively);
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in a fixed order. string comes before IEnumerable, because a string
        /// enumerates its characters. IDictionary and byte[] also come before the general
        /// enumerable case. The value types and classes that follow are chosen by the declared
        /// member type, not by the runtime type.
        /// </summary>
        private void ProcessDataMember(XmlWriter xmlWriter, string name, object value, Type type, int currentDepth)
        {
            currentDepth++;

            if (value == null)
            {
                xmlWriter.WriteStartElement(name);
                xmlWriter.WriteAttributeString(IsNullAttributeName, bool.TrueString);
                xmlWriter.WriteEndElement();
                return;
            }

            var stringValue = value as string;
            if (stringValue != null)
            {
                xmlWriter.WriteStartElement(name);

                if (string.IsNullOrEmpty(stringValue))
                {
                    xmlWriter.WriteAttributeString(IsEmptyAttributeName, bool.TrueString);
                }
                else
                {
                    xmlWriter.WriteString(stringValue);
                }

                xmlWriter.WriteEndElement();
                return;
            }

            var dictionaryValue = value as IDictionary;
            if (dictionaryValue != null)
            {
                xmlWriter.WriteStartElement(name);

                var enumerator = dictionaryValue.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Entries are written as alternating key and value elements, each named by its
                    // runtime type. For example, {1: "a"} becomes
                    // <Int32>1</Int32><String>a</String>, and DictionaryDeserializationContext
                    // pairs them again in that order.
                    this.SerializeDataContract(xmlWriter, enumerator.Key, typeof(object), null, currentDepth);
                    this.SerializeDataContract(xmlWriter, enumerator.Value, typeof(object), null, currentDepth);
                }
                
                xmlWriter.WriteEndElement();

                return;
            }

            var byteValue = value as byte[];
            if (byteValue != null)
            {
                xmlWriter.WriteStartElement(name);
                // Each byte is written as two hex characters, for example the byte 0xAB as "AB",
                // which ReadAsBinHex turns back into bytes.
                xmlWriter.WriteBinHex(byteValue, 0, byteValue.Length);
                xmlWriter.WriteEndElement();
                return;
            }

            var enumerableValue = value as IEnumerable;
            if (enumerableValue != null)
            {
                xmlWriter.WriteStartElement(name);

                var enumerator = enumerableValue.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Items are written with object as the expected type, so each item element is
                    // named by its runtime contract name, not by the member.
                    this.SerializeDataContract(xmlWriter, enumerator.Current, typeof(object), null, currentDepth);
                }

                xmlWriter.WriteEndElement();

                return;
            }

            // Formattable values are written with the invariant culture. Others, such as bool, use
            // ToString with NUL characters removed, because XML text cannot contain them.
            if (type.IsValueType || type.IsPrimitive)
            {
                if (value is IFormattable)
                {
                    var formattableValue = value as IFormattable;
                    xmlWriter.WriteElementString(name, formattableValue.ToString(value is DateTime ? "o" : null, CultureInfo.InvariantCulture));
                    return;
                }

                xmlWriter.WriteElementString(name, CorrectXmlStringRepresentation(value.ToString()));
                return;
            }

            // The member name is passed on, but SerializeDataContract still replaces it when the
            // runtime type differs from the declared type.
            if (type.IsClass)
            {
                this.SerializeDataContract(xmlWriter, value, type, name, currentDepth);
                return;
            }

            // Reached when the declared type is neither a value type nor a class, for example an
            // interface holding a value that is not enumerable. The value is kept only as text,
            // with the declared type and an error note.
            xmlWriter.WriteStartElement(name);
            xmlWriter.WriteAttributeString(TypeAttributeName, type.FullName);
            xmlWriter.WriteAttributeString("error", "Failed to serialize. Write string representation.");
            xmlWriter.WriteString(CorrectXmlStringRepresentation(value.ToString()));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Searches cached types that have a contract, derive from or implement baseType, and are
        /// not baseType itself. It compares name with the contract Name, or with the CLR name when
        /// Name is null, and returns the first match in dictionary order or null.
        /// </summary>
        private Type FindSuitableSubType(Type baseType, string name)
        {
            foreach (var typeCacheItem in this._typesCache.Where(t => baseType != t.Key && baseType.IsAssignableFrom(t.Key) && t.Value != null))
            {
                if (string.Equals(name, typeCacheItem.Value.Name ?? typeCacheItem.Key.Name))
                {
                    return typeCacheItem.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Types in this set are written and read as a single text value instead of as members;
        /// string, byte[] and Version are included even though they are reference types.
        /// </summary>
        private static bool IsValueType(Type instanceType)
        {
            return instanceType == typeof(string) || instanceType.IsEnum || instanceType.IsValueType || instanceType.IsPrimitive || instanceType == typeof(byte[])
                || instanceType == typeof(DateTime) || instanceType == typeof(DateTimeOffset) || instanceType == typeof(TimeSpan)
                || instanceType == typeof(Version);
        }

        private static string CorrectXmlStringRepresentation(string literal)
        {
            return (literal ?? string.Empty).Replace("\0", string.Empty);
        }

        /// <summary>
        /// CreateObject is called from this base constructor, before any derived constructor body
        /// runs. Derived CreateObject overrides may therefore use only DataContractType and the
        /// reader, never their own fields.
        /// </summary>
        private abstract class AbstractDeserializationContext
        {
            protected AbstractDeserializationContext(XmlReader reader, Type dataContractType)
            {
                this.DataContractType = dataContractType;
                this.Instance = this.CreateObject(reader);
            }

            public Type DataContractType { get; private set; }

            public object Instance { get; private set; }

            public abstract void Attach(object item, string name);

            public abstract Type GetMemberType(string name);

            protected abstract object CreateObject(XmlReader reader);
        }

        /// <summary>
        /// The value is parsed once, from reader.Value, while the context is being built. Elements
        /// of this kind cannot have child members.
        /// </summary>
        private class PrimitiveDeserializationContext : AbstractDeserializationContext
        {
            private const int AsciiMargin = 48;

            public PrimitiveDeserializationContext(XmlReader reader, Type dataContractType)
                : base(reader, dataContractType)
            {
            }

            public override Type GetMemberType(string name)
            {
                throw new InvalidOperationException();
            }

            public override void Attach(object item, string name)
            {
                throw new InvalidOperationException();
            }

            protected override object CreateObject(XmlReader reader)
            {
                // A Nullable<T> target is parsed as T; the boxed T can be assigned to the Nullable
                // member.
                if (this.DataContractType.IsGenericType && this.DataContractType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    return CreateObjectByType(reader, this.DataContractType.GenericTypeArguments.First());
                }

                return CreateObjectByType(reader, this.DataContractType);
            }

            /// <summary>
            /// Parsing uses the invariant culture where the serializer also wrote with it. Types
            /// not listed here throw NotSupportedException.
            /// </summary>
            private static object CreateObjectByType(XmlReader reader, Type dataContractType)
            {
                if (dataContractType == typeof(string))
                {
                    return reader.Value;
                }

                if (dataContractType.IsEnum)
                {
                    return Enum.Parse(dataContractType, reader.Value);
                }

                if (dataContractType.IsPrimitive || dataContractType == typeof(decimal))
                {
                    if (dataContractType == typeof(byte))
                    {
                        return byte.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(sbyte))
                    {
                        return sbyte.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(short))
                    {
                        return short.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(ushort))
                    {
                        return ushort.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(int))
                    {
                        return int.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(uint))
                    {
                        return uint.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(long))
                    {
                        return long.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(ulong))
                    {
                        return ulong.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(bool))
                    {
                        return bool.Parse(reader.Value);
                    }
                    
                    if (dataContractType == typeof(float))
                    {
                        return float.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(double))
                    {
                        return double.Parse(reader.Value, CultureInfo.InvariantCulture);;
                    }
                    
                    if (dataContractType == typeof(decimal))
                    {
                        return decimal.Parse(reader.Value, CultureInfo.InvariantCulture);
                    }

                    if (dataContractType == typeof(char))
                    {
                        // Only the first character is kept; an empty value gives char.MinValue.
                        return string.IsNullOrEmpty(reader.Value) ? char.MinValue : reader.Value[0];
                    }
                }

                if (dataContractType == typeof(Guid))
                {
                    return Guid.Parse(reader.Value);
                }

                if (dataContractType == typeof(TimeSpan))
                {
                    return TimeSpan.Parse(reader.Value, CultureInfo.InvariantCulture);
                }

                if (dataContractType == typeof(byte[]))
                {
                    return ReadAsBinHex(reader.Value);
                }

                if (dataContractType == typeof(DateTime))
                {
                    // RoundtripKind keeps the Kind that the "o" pattern recorded, so UTC and local
                    // values come back with their original Kind.
                    return DateTime.Parse(reader.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                }

                if (dataContractType == typeof(DateTimeOffset))
                {
                    return DateTimeOffset.Parse(reader.Value, CultureInfo.InvariantCulture);
                }

                if (dataContractType == typeof(Version))
                {
                    return Version.Parse(reader.Value);
                }

                throw new NotSupportedException();
            }

            /// <summary>
            /// Reads two characters at a time into a buffer sized at half the string length. For
            /// example, "AF" gives one byte: 10 * 16 + 15 = 175.
            /// </summary>
            private static byte[] ReadAsBinHex(string value)
            {
                var result = new byte[value.Length / 2];
                var chars = new char[2];
                var i = 0;

                using (var sr = new StringReader(value))
                {
                    while (sr.Read(chars, 0, 2) > 0)
                    {
                        result[i++] = (byte)(HexDigitValue(chars[0]) * 16 + HexDigitValue(chars[1]));
                    }
                }

                return result;
            }

            /// <summary>
            /// Characters up to '9' are taken as decimal digits by subtracting AsciiMargin. Other
            /// characters are upper-cased and counted from 'A', so 'a' and 'A' both give 10 and 'F'
            /// gives 15.
            /// </summary>
            private static int HexDigitValue(char digit)
            {
                if (digit <= '9')
                {
                    return digit - AsciiMargin;
                }

                return char.ToUpperInvariant(digit) - 'A' + 10;
            }
        }

        /// <summary>
        /// Elements that name a real member are handled as in a class. All other elements alternate
        /// between a key and a value, and the key is held until its value arrives and Add is
        /// called. The key and value types come from IDictionary&lt;,&gt;, so they stay null for a
        /// dictionary without that interface.
        /// </summary>
        private class DictionaryDeserializationContext : ClassDeserializationContext
        {
            private static readonly Type DictionaryGenericTypeDefinition = typeof(IDictionary<,>);

            private readonly MethodInfo _addMethod;
            private readonly Type _keyElementType;
            private readonly Type _valueElementType;

            private object key = null;
            private bool hasKey = false;

            public DictionaryDeserializationContext(XmlReader reader, Type dataContractType, CustomXmlSerializer serializer)
                : base(reader, dataContractType, serializer)
            {
                // The first public Add with two parameters is used; the dictionary type must have
                // one, or First throws.
                this._addMethod = dataContractType.GetMethods().First(m => m.Name == "Add" && m.GetParameters().Length == 2);

                var dictionaryType = dataContractType.GetInterfaces().FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == DictionaryGenericTypeDefinition);
                if (dictionaryType != null)
                {
                    var elementTypes = dictionaryType.GetGenericArguments();
                    this._keyElementType = elementTypes[0];
                    this._valueElementType = elementTypes[1];
                }
            }

            public override Type GetMemberType(string name)
            {
                var wrapper = this.GetMemberWrapper(name);

                if (wrapper != null)
                {
                    return wrapper.PropertyType;
                }

                // The first unmatched element is read as a key and the next one as its value,
                // following the order written by ProcessDataMember.
                if (this.hasKey)
                {
                    return this._valueElementType;
                }

                return this._keyElementType;
            }

            public override void Attach(object item, string name)
            {
                if (this.GetMemberWrapper(name) != null)
                {
                    base.Attach(item, name);
                    return;
                }

                if (this.hasKey)
                {
                    this._addMethod.Invoke(this.Instance, new[] { this.key, item });
                    this.hasKey = false;
                }
                else
                {
                    this.key = item;
                    this.hasKey = true;
                }
            }

            protected override object CreateObject(XmlReader reader)
            {
                // Dictionary types need a public parameterless constructor, which is invoked
                // directly.
                return this.DataContractType.GetConstructor(new Type[0]).Invoke(new object[0]);
            }
        }

        /// <summary>
        /// Unmatched elements are items added through Add. The element type comes from
        /// IEnumerable&lt;T&gt;, or else from Add's first parameter.
        /// </summary>
        private class CollectionDeserializationContext : ClassDeserializationContext
        {
            private static readonly Type EnumerableGenericTypeDefinition = typeof(IEnumerable<>);

            private readonly MethodInfo _addMethod;
            private readonly Type _elementType;

            public CollectionDeserializationContext(XmlReader reader, Type dataContractType, CustomXmlSerializer serializer)
                : base(reader, dataContractType, serializer)
            {
                // Add is looked up on the created instance, which for an array target is the
                // List<T> and not the array type.
                this._addMethod = this.Instance.GetType().GetMethod("Add");

                var enumerable = dataContractType.GetInterfaces().FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == EnumerableGenericTypeDefinition);
                if (enumerable != null)
                {
                    this._elementType = enumerable.GetGenericArguments().First();
                }
                else
                {
                    this._elementType = this._addMethod.GetParameters().First().ParameterType;
                }
            }

            public override Type GetMemberType(string name)
            {
                var wrapper = this.GetMemberWrapper(name);

                if (wrapper != null)
                {
                    return wrapper.PropertyType;
                }

                return this._elementType;
            }

            public override void Attach(object item, string name)
            {
                if (this.GetMemberWrapper(name) != null)
                {
                    base.Attach(item, name);
                    return;
                }

                this._addMethod.Invoke(this.Instance, new[] { item });
            }

            protected override object CreateObject(XmlReader reader)
            {
                // An array has no parameterless constructor and no public Add, so its items are
                // gathered in a List<T> that DeserializeDataContractInternal copies into an array.
                if (this.DataContractType.IsArray)
                {
                    return Activator.CreateInstance(typeof(List<>).MakeGenericType(this.DataContractType.GetElementType()));
                }

                return this.DataContractType.GetConstructor(new Type[0]).Invoke(new object[0]);
            }
        }

        /// <summary>
        /// The instance is created without running any constructor, so field initializers and
        /// constructor logic are skipped. Only members present in the XML receive values.
        /// </summary>
        private class ClassDeserializationContext : AbstractDeserializationContext
        {
            private readonly CustomXmlSerializer _serializer;
            private readonly ICollection<SerializedMemberWrapper> _members;

            private const string NullWrapperMessage = "Non-null member wrapper expected";

            public ClassDeserializationContext(XmlReader reader, Type dataContractType, CustomXmlSerializer serializer)
                : base(reader, dataContractType)
            {
                this._serializer = serializer;
                // Makes sure the member list exists before it is read, including base types,
                // because UpdateCache is called with recursively set to true.
                this._serializer.UpdateCache(this.DataContractType, true);
                this._members = serializer._membersCache[this.DataContractType];
            }

            public override Type GetMemberType(string name)
            {
                var wrapper = this.GetMemberWrapper(name);
                if (wrapper == null)
                {
                    throw new InvalidOperationException(NullWrapperMessage);
                }

                return wrapper.PropertyType;
            }

            public override void Attach(object item, string name)
            {
                var wrapper = this.GetMemberWrapper(name);
                
                if (wrapper == null)
                {
                    throw new InvalidOperationException(NullWrapperMessage);
                }

                // A failure to set a member propagates, except for an InvalidOperationException on
                // an encrypted string property while IgnoreEncryptionErrors is set. In that case
                // the member keeps its default value.
                try
                {
                    wrapper.SetValue(this.Instance, item);
                }
                catch (InvalidOperationException)
                {
                    if (!wrapper.IsEncryptedStringProperty || !this._serializer.IgnoreEncryptionErrors)
                    {
                        throw;
                    }
                }
            }

            protected override object CreateObject(XmlReader reader)
            {
                return FormatterServices.GetUninitializedObject(this.DataContractType);
            }

            /// <summary>
            /// Member names are matched case-insensitively. If nothing matches, the element name is
            /// tried as a subtype of each member's type in turn, and the first member that accepts
            /// it is returned promoted to that subtype. For example, a "Dog" element fills a member
            /// declared as Animal.
            /// </summary>
            protected SerializedMemberWrapper GetMemberWrapper(string name)
            {
                var member = this._members.FirstOrDefault(m => string.Equals(m.DataMemberName, name, StringComparison.OrdinalIgnoreCase));

                if (member == null)
                {
                    foreach (var m in this._members)
                    {
                        var type = this._serializer.FindSuitableSubType(m.PropertyType, name);

                        if (type != null)
                        {
                            return m.PromoteToType(type);
                        }
                    }
                }

                return member;
            }
        }
    }

    /// <summary>
    /// Marks a class whose elements are handed to the deserializer's LazyTypeLoadCallback as raw
    /// XML instead of being deserialized.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class XmlLazyLoadAttribute : System.Attribute
    {
    }
}
