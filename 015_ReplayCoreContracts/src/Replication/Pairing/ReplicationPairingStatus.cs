using System;
using System.Linq;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Replication.Status;

namespace Replay.Core.Contracts.Replication.Pairing
{
	/// <summary>
	/// Represents information about pairing status between two instances of computers with replication management services.<br />
	///         The pairing status is relative to one core.<br /></summary>
	[Serializable]
	[DataContract(Name = "replicationPairingStatus", Namespace = CoreServiceContractVersion.Namespace)]	
	public class ReplicationPairingStatus : ICloneable, IEquatable<ReplicationPairingStatus>
	{
		/// <summary>
		/// NonSerialized keeps the error out of binary serialization. The DataMember property still
		/// sends it over data contract serialization.
		/// </summary>
		[NonSerialized]
		private WCFClientBase.ServerError _serverError;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplicationPairingStatus"/> class.
		/// </summary>
		public ReplicationPairingStatus()
		{
			// Agents starts empty, and a new status assumes the peer is reachable until told
			// otherwise.
			this.Agents = new RemoteCoreAgentInfoStatusCollection();

			this.IsReachable = true;
		}

		/// <summary>
		/// Gets or sets a value indicating whether pairing was requested for the machine.
		/// </summary>
		/// <value><c>true</c> if it was requested; otherwise, <c>false</c>.</value>
		[DataMember(Name = "wasRequested")]
		public bool WasRequested { get; set; }

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		/// <value>The state.</value>
		[DataMember(Name = "state")]
		public ReplicationPairingState State { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the paired core is reachable.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this machine is reachable; otherwise, <c>false</c>.
		/// </value>
		[DataMember(Name = "isReachable")]
		public bool IsReachable { get; set; }

		/// <summary>
		/// Gets or sets the error which occurred during work with connected core.
		/// </summary>
		/// <value>The error details.</value>
		[DataMember( Name = "errorDetails", EmitDefaultValue = false )]
		public WCFClientBase.ServerError ErrorDetails
		{
			get { return this._serverError; }
			set { this._serverError = value; }
		}

		/// <summary>
		/// Gets or sets the name of the host.
		/// </summary>
		/// <value>The name of the host.</value>
		[DataMember( Name = "hostName" )]
		public string HostName { get; set; }

		/// <summary>
		/// Gets or sets the comments.
		/// </summary>
		/// <value>The comments.</value>
		[DataMember( Name = "comments" )]
		public string Comments { get; set; }

		/// <summary>
		/// Gets or sets the customer id.
		/// </summary>
		/// <value>The customer id.</value>
		[DataMember( Name = "customerId" )]
		public string CustomerId { get; set; }

		/// <summary>
		/// Gets or sets e-mail address.
		/// </summary>
		/// <value>The e-mail address.</value>
		[DataMember( Name = "emailAddress" )]
		public string EmailAddress { get; set; }

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		[DataMember( Name = "version" )]
		public Version Version { get; set; }

		/// <summary>
		/// Gets or sets the agent infos.
		/// </summary>
		/// <value>The agent infos.</value>
		[DataMember( Name = "agents" )]
		public RemoteCoreAgentInfoStatusCollection Agents { get; set; }

		[DataMember( Name = "replicationLicenseInfo" )]
		public ReplicationLicenseInfo ReplicationLicenseInfo { get; set; }
		
		/// <summary>
		/// Shallow copy, so the clone shares the Agents collection, Version and other references
		/// with the original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// ErrorDetails is left out of equality, so statuses that differ only by error compare
		/// equal.
		/// </summary>
		public bool Equals(ReplicationPairingStatus other)
		{
			if (other == null)
			{
				return false;
			}

			// Agents are compared in order here, even though the collection's own Equals ignores
			// order.
			return ((this.HostName == other.HostName) &&
				(this.CustomerId == other.CustomerId) &&
				(this.EmailAddress == other.EmailAddress) &&
				((this.Agents != null) ? (other.Agents != null && this.Agents.SequenceEqual(other.Agents)) : other.Agents == null) &&
				(this.Comments == other.Comments) &&
				(this.IsReachable == other.IsReachable) &&
				(this.State == other.State) &&
				(this.WasRequested == other.WasRequested) &&
				(this.Version == other.Version) &&
				(this.ReplicationLicenseInfo == other.ReplicationLicenseInfo));
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ReplicationPairingStatus);
		}

		public override int GetHashCode()
		{
			// Combines fields with the usual multiply-by-397 then XOR pattern. Agent hashes are
			// XORed together without regard to order, so ordering differences do not change the
			// hash.
			return ((((((((
			   (this.HostName != null ? this.HostName.GetHashCode() : 0) * 397 ^
			   (this.CustomerId != null ? this.CustomerId.GetHashCode() : 0)) * 397 ^
			   (this.EmailAddress != null ? this.EmailAddress.GetHashCode() : 0)) * 397 ^
			   (this.Comments != null ? this.Comments.GetHashCode() : 0)) * 397 ^
			   this.IsReachable.GetHashCode()) * 397 ^
			   (int)this.State) * 397 ^
			   this.WasRequested.GetHashCode()) * 397 ^
			   (this.Version != null ? this.Version.GetHashCode() : 0)) * 397 ^
			   ((this.Agents != null) ? this.Agents.Select(x => x.GetHashCode()).Aggregate(0, (x, y) => x ^ y) : 0)) * 397 ^
				(this.ReplicationLicenseInfo != null ? this.ReplicationLicenseInfo.GetHashCode() : 0);
		}
	}
}
