using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// Extends the virtual machine location with additional parameters
    /// that were introduced to support cross format instant recovery.
    /// </summary>
    /// <seealso cref="System.Object" />
    [Serializable]
    [DataContract(Name = "hyperVExtendedParameters", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVExtendedParameters
    {
        private bool _preallocate;
        private bool _useVhdx;
        private int _generation;
        private bool _secureBoot;
        private HyperVVersion _hyperVVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="HyperVExtendedParameters"/> class.
        /// </summary>
        public HyperVExtendedParameters()
        {
            // Defaults are generation 1, no VHDX, no secure boot and an unknown version, and this
            // combination passes Validate.
            _preallocate = false;
            _useVhdx = false;
            _generation = 1;
            _secureBoot = false;
            _hyperVVersion = HyperVVersion.Unknown;
            VirtualNetworks = new VirtualNetworksCollection();
            // Defaults to true only in this constructor. DataContractSerializer skips
            // constructors, so a payload without this member deserialises it as false.
            ShutdownRemoteHyperVAgentOnDispose = true;
        }  

        /// <summary>
        /// Gets or sets a value indicating whether [preallocate].
        /// </summary>
        /// <value>
        /// <c>true</c> if [preallocate]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "preallocate")]
        public Boolean Preallocate
        {
            get
            {
                return _preallocate;
            }
            set
            {
                _preallocate = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use vhdx].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use vhdx]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "useVhdx")]
        public Boolean UseVhdx
        {
            get
            {
                return _useVhdx;
            }
            set
            {
                _useVhdx = value;
            }
        }

        /// <summary>
        /// Gets or sets the generation.
        /// </summary>
        /// <value>
        /// The generation.
        /// </value>
        [DataMember(Name = "generation")]
        public Int32 Generation
        {
            get
            {
                return _generation;
            }
            set
            {
                _generation = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [secure boot].
        /// </summary>
        /// <value>
        /// <c>true</c> if [secure boot]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "secureBoot")]
        public Boolean SecureBoot
        {
            get
            {
                return _secureBoot;
            }
            set
            {
                _secureBoot = value;
            }
        }

        /// <summary>
        /// Gets or sets the HyperV version.
        /// </summary>
        /// <value>
        /// The HyperV version.
        /// </value>
        [DataMember(Name = "hyperVVersion")]
        public HyperVVersion HyperVVersion
        {
            get
            {
                return _hyperVVersion;
            }
            set
            {
                _hyperVVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the virtual networks mapping.
        /// </summary>
        /// <value>
        /// The virtual networks.
        /// </value>
        [DataMember(Name = "virtualNetworks")]
        public VirtualNetworksCollection VirtualNetworks { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a random folder (e.g. a GUID) should be used when deploying the remote agent.
        /// </summary>
        /// <value>
        /// A value indicating whether a random folder (e.g. a GUID) should be used when deploying the remote agent.
        /// </value>
        [DataMember(Name = "useRandomFolderForAgent", IsRequired = false)]
        public Boolean UseRandomFolderForAgent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the remote HyperV agent should be shutdsown upon agent disposal.
        /// </summary>
        /// <value>
        /// A value indicating whether the remote HyperV agent should be shutdsown upon agent disposal.
        /// </value>
        [DataMember(Name = "shutdownRemoteHyperVAgentOnDispose", IsRequired = false)]
        public Boolean ShutdownRemoteHyperVAgentOnDispose { get; set; }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        public void Validate()
        {
            // Generation 2 requires VHDX
            // Secure boot is only supported on Generation 2
            // Generation 2 is not supported on HyperV 2008
            if ((!_useVhdx && _generation == 2) ||
                (_secureBoot && (_generation != 2)) ||
                (_hyperVVersion < HyperVVersion.Version3 && _hyperVVersion != HyperVVersion.Unknown && _generation == 2))
            {
                // Thrown for generation 2 without VHDX, secure boot on any generation other than
                // 2, or generation 2 on a known version earlier than Version3 (Hyper-V 2012). An Unknown
                // version never causes this on its own.
                throw new InvalidOperationException(VirtualizationLocalization.HyperVExtendedParametersInvalid);
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override Boolean Equals(Object obj)
        {
            // Compares only the four disk and boot flags. HyperVVersion, VirtualNetworks and the
            // agent flags are ignored, so parameters that differ only in those count as equal.
            var other = obj as HyperVExtendedParameters;

            return other != null &&
                   this.UseVhdx == other.UseVhdx &&
                   this.Preallocate == other.Preallocate &&
                   this.Generation == other.Generation &&
                   this.SecureBoot == other.SecureBoot;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override Int32 GetHashCode()
        {
            unchecked
            {
                // Hashes the same four fields that Equals compares. If you add a field to one, add
                // it to the other.
                var hashCode = _preallocate.GetHashCode();
                hashCode = (hashCode * 397) ^ _useVhdx.GetHashCode();
                hashCode = (hashCode * 397) ^ _generation;
                hashCode = (hashCode * 397) ^ _secureBoot.GetHashCode();

                return hashCode;
            }
        }
    }
}
