using System;

namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Represents concrete change in backup service configurations.
	/// </summary>
	public class ConfigurationChange
	{
		/// <summary>
		/// Empty constructor for deserialization.
		/// </summary>
		public ConfigurationChange()
		{
		}

		/// <summary>
		/// Initializes given configuration change.
		/// </summary>
		/// <param name="name">Parameter that was changed.</param>
		/// <param name="oldValue">Old parameter value.</param>
		/// <param name="newValue">New parameter value.</param>
		public ConfigurationChange( string name, object oldValue, object newValue )
		{
			// Values are stored as given, with no copying and no check for equal or null values.
			Name = name;
			OldValue = oldValue;
			NewValue = newValue;
		}

		/// <summary>
		/// Gets or sets name of changed configuration parameter.
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets name old configuration parameter value.
		/// </summary>
		public object OldValue
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets name new configuration parameter value.
		/// </summary>
		public object NewValue
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Represents concrete change in backup service configurations.
	/// </summary>
	/// <typeparam name="T">Type of configuration parameter that was changed.</typeparam>
	public class ConfigurationChange<T>
	{
		/// <summary>
		/// Empty constructor for serialization.
		/// </summary>
		public ConfigurationChange()
		{
		}

		/// <summary>
		/// Initializes given configuration change.
		/// </summary>
		/// <param name="name">Parameter that was changed.</param>
		/// <param name="oldValue">Old parameter value.</param>
		/// <param name="newValue">New parameter value.</param>
		public ConfigurationChange( string name, T oldValue, T newValue )
		{
			// The typed form lets callbacks receive values without casting.
			Name = name;
			OldValue = oldValue;
			NewValue = newValue;
		}

		/// <summary>
		/// Gets or sets name of changed configuration parameter.
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets old configuration parameter value.
		/// </summary>
		public T OldValue
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets new configuration parameter value.
		/// </summary>
		public T NewValue
		{
			get;
			set;
		}
	}
}
