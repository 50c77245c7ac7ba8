/*
 * Marks a property with a uniqueness flag that is false unless the bool constructor passes true;
 * it can appear once and is not inherited.
 */
using System;

namespace DatabaseClient.Contracts.Attributes
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
	public sealed class IndexFieldAttribute : Attribute
	{
		public IndexFieldAttribute()
		{
			IsUnique = false;
		}

		public IndexFieldAttribute(bool isUnique)
		{
			IsUnique = isUnique;
		}

		public bool IsUnique
		{
			get;
			set;
		}
	}
}
