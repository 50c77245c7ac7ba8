/*
 * Marks a property with an optional key name, null unless set by name, and a uniqueness flag
 * defaulting to true.
 */
using System;

namespace DatabaseClient.Contracts.Attributes
{
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class TableKeyAttribute : Attribute
	{
		public TableKeyAttribute()
		{
			IsUnique = true;
		}

		public string KeyName
		{
			get;
			set;
		}

		public bool IsUnique
		{
			get;
			set;
		}
	}
}
