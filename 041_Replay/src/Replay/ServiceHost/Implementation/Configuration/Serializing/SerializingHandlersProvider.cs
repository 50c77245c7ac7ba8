using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Replay.Common.Ioc;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
	/// <summary>
	/// Provides serializing handlers.
	/// </summary>
	/// <remarks>
	/// The logic to resolve handlers is placed here so it can be changed easily in the future, if we know what handlers are
	/// there and how to use them.
	/// For example this class can provide several handlers for the same source type. The logic to decide which handler to use is here.
	/// </remarks>
	class SerializingHandlersProvider : ISerializingHandlersProvider
	{
		public SerializingHandlersProvider(IContainer container)
		{
			// Handlers are resolved from the container on first lookup, not during construction.
			_allHandlers = new Lazy<IEnumerable<IEnumerable<ISerializingHandler>>>(() => ResolveHandlers(container));
		}

		/// <summary>
		/// Gets a serializing handler which can handle specified type.
		/// </summary>
        /// <param name="type">Type to get the handler for</param>
        /// <param name="handler">Handler if it is found. Null otherwise</param>
        /// <returns>True if the handler was found. False otherwise.</returns>
		public bool TryGetHandler(Type type, out ISerializingHandler handler)
		{
		    // Results are cached per exact type. A type with no handler is not cached, so it
		    // repeats the full search every time.
		    if (_typeHandlers.TryGetValue(type, out handler))
		    {
		        return true;
		    }

		    // Groups are scanned from the lowest HandlerAbstractionLevel value up, so a handler at
		    // an earlier level wins over any later one.
		    foreach (var abstractionLevel in _allHandlers.Value)
		    {
		        // More than one responsible handler within the same level makes SingleOrDefault
		        // throw InvalidOperationException.
		        handler = abstractionLevel.SingleOrDefault(h => h.IsResponsibleFor(type));
		        if (handler != null)
		        {
		            _typeHandlers[type] = handler;
                    return true;
		        }
		    }

            return false;
		}

		/// <summary>
		/// Gets serializing handlers from a container and orders them by abstraction level.
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		private static IEnumerable<IEnumerable<ISerializingHandler>> ResolveHandlers(IContainer container)
		{
            // A handler without HandlerStaticInfoAttribute throws ArgumentException here, during
            // the first lookup.
            return container.ResolveAll<ISerializingHandler>().GroupBy(GetAbstractionLevel).OrderBy(handlers => handlers.Key);
		}

        private readonly ConcurrentDictionary<Type, ISerializingHandler> _typeHandlers =
            new ConcurrentDictionary<Type, ISerializingHandler>();

		private readonly Lazy<IEnumerable<IEnumerable<ISerializingHandler>>> _allHandlers;

		private static HandlerAbstractionLevel GetAbstractionLevel(ISerializingHandler handler)
		{
			return GetHandlerAttribute(handler).HandlerAbstractionLevel;
		}

	    private static HandlerStaticInfoAttribute GetHandlerAttribute(ISerializingHandler handler)
		{
		    // Inherited attributes are ignored, so every concrete handler class must carry the
		    // attribute itself.
		    var attribute = handler.GetType().GetCustomAttributes(typeof (HandlerStaticInfoAttribute), false).SingleOrDefault() as HandlerStaticInfoAttribute;
		    if (attribute == null)
		    {
		        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
		            "Cannot use {0}. Serializing handler must be marked with HandlerStaticInfoAttribute",
		            handler.GetType().Name));
		    }

		    return attribute;
		}
	}
}
