/*
 * Data contract holding how many minutes to wait for a service to start; both the constructor and
 * the deserialization hook set it to the shared O3EConstants default.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[Serializable]
	[DataContract(
		Name = "o3ePhantomServiceConfiguration",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3EServiceConfiguration
	{
		public O3EServiceConfiguration()
		{
			WaitServiceToStartTimeoutMinutes = Common.O3E.Phantom.Contracts.O3EConstants.WaitServiceToStartTimeoutMinutes;
		}

		/// <summary>
		/// DataContractSerializer does not call constructors, so the default is set again here; a
		/// payload that lacks the member then keeps this value instead of zero.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			WaitServiceToStartTimeoutMinutes = Common.O3E.Phantom.Contracts.O3EConstants.WaitServiceToStartTimeoutMinutes;
		}

		[DataMember(Name = "waitServiceToStartTimeoutMinutes")]
		public ushort WaitServiceToStartTimeoutMinutes { get; set; }
	}
}
