using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Quota;
using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Common.Contracts.Metadata.System
{
	/// <summary>
	/// Represents a class that contains metadata about Operating System and Storage Controller
	/// </summary>
	[DataContract(Name = "commonMetadataWmi", Namespace = Constants.XmlNamespace)]
	public class CommonMetadataWmi
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CommonMetadataWmi"/> class.
		/// </summary>
		public CommonMetadataWmi()
		{
			// The setter is private, so callers can only add to this collection, not replace it.
			// DataContractSerializer can still assign it on deserialization, and because
			// constructors are skipped then, a message without StorageControllers leaves the
			// property null.
			StorageControllers = new StorageControllersCollection();
		}
		/// <summary>
		/// Operating System flavor and revision
		/// </summary>
		[DataMember(Order = 1)]
		public string OSCaption { get; set; }

		/// <summary>
		/// Gets or sets the virtual machine type.
		/// </summary>
		/// <value>The type of the virtual machine.</value>
		[DataMember(Order = 2)]
		public VirtualMachineType VirtualMachineType { get; set; }

		/// <summary>
		/// Storage Controller found on the systems
		/// </summary>
		[DataMember(Order = 3)]
		public StorageControllersCollection StorageControllers { get; private set; }
	}
}
