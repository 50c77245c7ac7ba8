using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>Collection of the storage controllers</summary>
    [CollectionDataContract(Name = "controllers", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class StorageControllersCollection : Collection<StorageController>
    {
    }

    /// <summary>
    /// Data contract for one disk controller. The element names and Order values fix the wire
    /// shape, so renaming or renumbering a member breaks exchange with peers built against the
    /// current contract. DriverName is the only member left out of the output when null.
    /// </summary>
    [DataContract(Name = "controller", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class StorageController
    {
        /// <summary>Controller type (SAS, iSCSI, IDE, etc.)</summary>
        [DataMember(Name = "type", Order = 1)]
        public string Type { get; set; }

        /// <summary>Controller name</summary>
        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }

        /// <summary>Controller description</summary>
        [DataMember(Name = "description", Order = 3)]
        public string Description { get; set; }

        /// <summary>Controller manufacturer</summary>
        [DataMember(Name = "mfg", Order = 4)]
        public string Manufacturer { get; set; }

        /// <summary>'Plug and play' device identifier</summary>
        [DataMember(Name = "pnpDeviceId", Order = 5)]
        public string PlugAndPlayDeviceId { get; set; }

        /// <summary>Driver full name (including file system path)</summary>
        [DataMember(Name = "driverName", EmitDefaultValue = false, Order = 6)]
        public string DriverName { get; set; }
    }
    
/// <summary>
/// Volume name list that is compared as a set. Equality ignores order and duplicates, and the hash
/// is an XOR of distinct item hashes, so reordering the items never changes either result.
/// </summary>
[CollectionDataContract(Name = "volumeNames", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class VolumeNameCollection : Collection<VolumeName>
    {
        /// <summary>Initializes a new instance of the <see cref="VolumeNameCollection"/> class.</summary>
        public VolumeNameCollection()
        { }

        /// <summary>Initializes a new instance of the <see cref="VolumeNameCollection"/> class from an other collection of volume names</summary>
        /// <param name="names">Any other collection of volume names (which will be copied)</param>
        public VolumeNameCollection(IEnumerable<VolumeName> names)
        {
            // Each name is rebuilt rather than shared, so later edits to the source items do not
            // reach this copy. A null names argument throws here, and a null item throws when its
            // GuidName is read.
            foreach (VolumeName volumeName in names)
                Add(new VolumeName(volumeName.GuidName, volumeName.DisplayName));
        }

        /// <summary>  Indicates whether this instance and a specified object are equal.</summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns><see langword="true" /> if this instance and <paramref name="obj" /> are equal; otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
        {
            // Two collections are equal when they hold the same set of GuidNames. VolumeName
            // equality uses only GuidName, so display names play no part. For example {A, A, B}
            // equals {B, A}.
            var volumeNameCollection = obj as VolumeNameCollection;
            // Using hash code to do the equality check work.
            // 1) do have the same volume names
            return volumeNameCollection != null && new HashSet<VolumeName>(this).SetEquals(volumeNameCollection);
        }

        /// <summary>Returns a hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Stryker disable all
            return this.Distinct().Aggregate(0, (current, volumeName) => current ^ volumeName.GetHashCode());
            // Stryker restore all
        }

        /// <summary>
        ///   Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // For each item, the display name is used when present and the GUID name otherwise. A
            // null item throws.
            return string.Join("; ", this.Select(x => string.IsNullOrEmpty(x.DisplayName) ? x.GuidName : x.DisplayName));
        }
    }

    /// <summary>Name of a volume; contains both the full volume name (GUID type) and the display name, if any.</summary>
    /// <remarks>(Change the type of the constructor's parameter or add a new data contract KnownTypeAttribute to preserve backward compatibility) </remarks>
    [DataContract(Name = "volumeName", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType("KnownTypes")]
    [Serializable]
    public class VolumeName
    {
        /// <summary>Empty volume name</summary>
        public static readonly VolumeName Empty = new VolumeName();

        /// <summary>
        /// The type is found by name through reflection at run time rather than by a compile-time
        /// reference, so this assembly needs no reference to the assembly that defines it.
        /// </summary>
        private const string AgentVolumeTypeName = "Replay.Core.Contracts.Agents.AgentVolume";
        private const string AgentVolumeAssemblyName = "Core.Contracts";

        /// <summary>Type of the AgentVolume.
        /// </summary>
        private static readonly Lazy<Type> _agentVolumeType = new Lazy<Type>(() => GetTypeFromFullPath(AgentVolumeAssemblyName, AgentVolumeTypeName));

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="VolumeName"/> class.</summary>
        public VolumeName()
        { }

        /// <summary>Initializes a new instance of the <see cref="VolumeName"/> class using a name of the volume</summary>
        /// <param name="name">Volume name in the GUID-based format.</param>
        public VolumeName(string name)
        {
            // GuidName is the only value that takes part in Equals and GetHashCode, so it
            // identifies the volume. DisplayName is only for showing to people.
            GuidName = name;
        }

        /// <summary>Initializes a new instance of the <see cref="VolumeName"/> class using a name of the volume and a display name.</summary>
        /// <param name="name">Volume name in the GUID-based format.</param>
        /// <param name="displayName">Volume display name (serial number).</param>
        public VolumeName(string name, string displayName)
            : this(name)
        {
            // DisplayName takes precedence in ToString and GetMountName, but it does not affect
            // equality.
            DisplayName = displayName;
        }
        #endregion

        #region DataContract properties
        /// <summary>Gets or sets the full volume name in GUID format</summary>
        [DataMember(Name = "guidName", Order = 1)]
        public string GuidName { get; set; }

        /// <summary>Gets or sets volume display name</summary>
        [DataMember(Name = "displayName", Order = 2)]
        public string DisplayName { get; set; }
        #endregion

        #region Methods

        /// <summary>Builds volume name from the string provided</summary>
        /// <param name="urlEncodedName">Name of the volume. It is URL-encoded.</param>
        /// <returns>New instance of the volume name</returns>
        public static VolumeName UrlDecode(string urlEncodedName)
        {
            /* URL-encoded name is two string concatenated:       '\\?\Volume{...}\'  and     'D:\'
             * URL-safe name is similar, but with the following substitutions:             '?' --> ';';     '\' --> '_'
             */
            return new VolumeName(urlEncodedName.Replace(';', '?').Replace('_', '\\'));
        }

        /// <summary>Encodes the volume name so it could be used in URLs.</summary>
        /// <returns>URL-safe encoded name of the volume </returns>
        public string UrlEncode()
        {
            // This is the reverse of UrlDecode: backslashes become underscores and question marks
            // become semicolons. A GuidName that already holds '_' or ';' will not decode back to
            // the same value. A null GuidName throws.
            return GuidName.Replace('\\', '_').Replace('?', ';');
        }

        /// <summary>Determines the volume name to use as a mount point name.</summary>
        /// <returns>Mount point name (empty if the volume has no display name).</returns>
        public string GetMountName()
        {
            // The display name is used when present, otherwise the GUID name. With a null GuidName
            // and no display name, the builder starts out empty.
            var result = new StringBuilder(ToString());

            // Removes every character that is not valid in a file name, so a GUID name such as
            // '\\?\Volume{...}\' loses its backslashes and '?'.
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
                result.Replace(invalidChar.ToString(), string.Empty);

            // The result can be empty when every character was invalid or the source was null.
            return result.ToString();
        }

        /// <summary>
        ///   Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // An empty display name counts as missing, the same as null, so the GUID name is
            // returned instead.
            return !string.IsNullOrEmpty(DisplayName) ? DisplayName : GuidName;
        }

        /// <summary>Returns a hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Stryker disable all
            return GuidName != null ? GuidName.GetHashCode() : 0;
            // Stryker restore all
        }

        /// <summary>  Indicates whether this instance and a specified object are equal.</summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns><see langword="true" /> if this instance and <paramref name="obj" /> are equal; otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
        {
            // Equality rests only on GuidName, using ordinal string equality, and must stay
            // consistent with GetHashCode. Two null GuidNames compare equal.
            var volumeName = obj as VolumeName;
            
            // Any object that is not a VolumeName, including a subclass that is unrelated by
            // contract, is never equal.
            if (volumeName == null)
                return false;

            // Stryker disable once all : mutant: "guidName != volumeName.GuidName", should also work
            return GuidName == volumeName.GuidName;
        }

        #region Operators

        /// <summary>Implements the operator ==.</summary>
        /// <param name="volume1">The volume1.</param>
        /// <param name="volume2">The volume2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(VolumeName volume1, VolumeName volume2)
        {
            // The casts to object avoid calling this operator recursively. Two nulls are equal,
            // and null is never equal to an instance.
            if ((object)volume1 == null)
                return (object)volume2 == null;

            // The comparison is passed to Equals so that the operator and Equals never disagree.
            return volume1.Equals(volume2);
        }

        /// <summary>Implements the operator !=.</summary>
        /// <param name="volume1">The volume1.</param>
        /// <param name="volume2">The volume2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(VolumeName volume1, VolumeName volume2)
        {
            // This mirrors ==: null and non-null are unequal, and two nulls are not.
            if ((object)volume1 == null)
                return (object)volume2 != null;

            // Stryker disable once all : unkillable: "!volume1.Equals(volume2)" is a fail-safe alternative: even if LC replaced this code by the current code, the result would be the same
            return !volume1.Equals(volume2);
        }

        #endregion

        #endregion

        #region KnownTypes
        /// <summary>Returns known type for agent volume</summary>
        /// <returns>Type of AgentVolume</returns>
        public static Type[] KnownTypes()
        {
            // Stryker disable all : unkillable: no tests available for this class
            var agentVolumeType = _agentVolumeType.Value;

            // When the type is not loaded in the current AppDomain, an empty array is returned, so
            // serialization still works without the extra known type.
            return agentVolumeType == null ? new Type[] { } : new[] { agentVolumeType };
            // Stryker restore all
        }

        /// <summary>Collects a type by it's fully-qualified name and assembly name</summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="fullPath">Full name of the class.</param>
        /// <returns>Collected type</returns>
        private static Type GetTypeFromFullPath(string assemblyName, string fullPath)
        {
            // Only assemblies already loaded are searched; nothing is loaded by this call. The
            // assembly name is matched as a substring of its full name, and the type name is
            // matched ignoring case. The result is null when nothing matches.
            return AppDomain.CurrentDomain.GetAssemblies()
                    .Where(x => x.FullName.Contains(assemblyName))
                    .SelectMany(GetLoadableTypes)
                    .FirstOrDefault(p => string.Equals(p.FullName, fullPath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>When possible getting all available types from the specified assembly.</summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns>List of available types</returns>
        private static IEnumerable<Type> GetLoadableTypes(global::System.Reflection.Assembly assembly)
        {
            // GetTypes can fail partway when some of the assembly's dependencies are missing. The
            // types that did load are still used.
            try
            {
                // Any exception other than ReflectionTypeLoadException propagates up to the Lazy
                // and then to KnownTypes.
                return assembly.GetTypes();
            }
            catch (global::System.Reflection.ReflectionTypeLoadException ex)
            {
                // Stryker disable once all : unkillable : since the null types are not serialized, this is a safe-fail when LC replaced "!=" by "=="
                return ex.Types.Where(p => p != null);
            }
        }

        #endregion
    }
}
