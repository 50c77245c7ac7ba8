using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Snmp
{
	/// <summary>
	/// Defines the class for serialization of the SNMP service configuration.
	/// This object is serialized and passed to Core for saving.
	/// </summary>
	[Serializable]
	[DataContract(Name = "snmpServiceConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class SnmpServiceConfiguration
	{
		/// <summary>
		/// Both request handling and trap sending are off by default, so these ports and host take
		/// effect only once a switch is turned on.
		/// </summary>
		public SnmpServiceConfiguration()
		{
			IncomingPort = 8161;
			// Zero for the outgoing port leaves the port choice to the system when the socket is
			// bound.
			OutgoingPort = 0;
			// 162 is the standard SNMP trap port.
			TrapReceiverPort = 162;
			TrapReceiverHost = "localhost";
			IsHandlingRequests = false;
			IsSendingTraps = false;
			// "public" is the conventional default SNMP community string.
			Community = "public";
		}

		/// <summary>
		/// Gets or sets SNMP service incoming UDP port.
		/// </summary>
		[DataMember(Name = "incomingPort")]
		public int IncomingPort { get; set; }

		/// <summary>
		/// Gets or sets SNMP service outgoing UDP port.
		/// </summary>
		[DataMember(Name = "outgoingPort")]
		public int OutgoingPort { get; set; }

		/// <summary>
		/// Gets or sets SNMP trap receiver host name or ip.
		/// </summary>
		[DataMember(Name = "trapReceiverHost")]
		public string TrapReceiverHost { get; set; }

		/// <summary>
		/// Gets or sets SNMP trap receiver port .
		/// </summary>
		[DataMember(Name = "trapReceiverPort")]
		public int TrapReceiverPort { get; set; }

		/// <summary>
		/// Gets or sets SNMP server SNMP request handle state.
		/// </summary>
		[DataMember(Name = "isHandlingRequests")]
		public bool IsHandlingRequests { get; set; }

		/// <summary>
		/// Gets or sets SNMP server trap send state.
		/// </summary>
		[DataMember(Name = "isSendingTraps")]
		public bool IsSendingTraps { get; set; }

		/// <summary>
		/// Gets or sets community name.
		/// </summary>
		[DataMember(Name = "community")]
		public string Community { get; set; }
	}
}
