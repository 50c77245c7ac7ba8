using System;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
	/// <summary>
	/// Declares static information about the handler. Used for sorting and searching handlers.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class HandlerStaticInfoAttribute : Attribute
	{
        /// <summary>
        /// Initializes a new instnce of the <see cref="HandlerStaticInfoAttribute" /> class.
        /// </summary>
        /// <param name="handlerAbstractionLevel">The abstraction level.</param>
		public HandlerStaticInfoAttribute(HandlerAbstractionLevel handlerAbstractionLevel)
		{
			// The enum's numeric order sets the search priority in SerializingHandlersProvider.
			HandlerAbstractionLevel = handlerAbstractionLevel;
		}

        /// <summary>
        /// Gets handler abstraction level.
        /// </summary>
		public HandlerAbstractionLevel HandlerAbstractionLevel { get; private set; }
	}
}
