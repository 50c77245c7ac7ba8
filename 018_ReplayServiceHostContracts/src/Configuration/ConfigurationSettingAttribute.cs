using System;

namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Allows to mark configuration class with namespace name that is used for its simple serialization/de-serialization.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = true )]
	public sealed class ConfigurationSettingAttribute : Attribute
	{
		/// <summary>
		/// Gets or sets name of configuration namespace to use.
		/// </summary>
		public string Name
		{
			// A null name leaves the namespace choice to the serializer.
			get;
			set;
		}
	}
}
