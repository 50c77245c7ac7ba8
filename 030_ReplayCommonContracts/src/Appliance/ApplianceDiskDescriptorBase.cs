using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance
{
    /// <summary>
    /// Describes an arbitrary virtual appliance disk.
    /// </summary>
    [DataContract(
        Name = "applianceDiskDescriptorBase",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public abstract class ApplianceDiskDescriptorBase
    {
        /// <summary>
        /// Gets or sets the disk number as visible inside the virtual appliance.
        /// </summary>
        [DataMember(
            Name = "diskNumber")]
        [Description("Disk number as visible in the virtual appliance operating system")]
        public uint DiskNumber { get; set; }

        #region .  Constructors  .
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplianceDiskDescriptorBase"/> class.
        /// </summary>
        protected ApplianceDiskDescriptorBase()
        {
        }
        #endregion
    }
}
