using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Scheduling
{
	/// <summary>
	/// Defines abstract class for scheduling configuration.
	/// </summary>
	[Serializable]
	public abstract class SchedulingConfiguration : IRecognizableObject
	{
		/// <summary>
		/// Each new instance gets a fresh id; the serializer skips this constructor, so
		/// deserialized objects keep the id they were sent with.
		/// </summary>
		protected SchedulingConfiguration()
		{
			this.Id = Guid.NewGuid();
		}

		/// <summary>
		/// Gets or sets the scheduling configuration.
		/// </summary>
		[DataMember(Name = "scheduleConfiguration")]
		public ScheduleConfiguration ScheduleConfiguration { get; set; }

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		public Guid Id { get; set; }
	}
}
