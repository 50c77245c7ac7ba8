/*
 * Wraps a reflected field or property so a serializer can read and write it through one API and
 * look up its data-member name and custom registry location. Derived classes supply the raw access
 * and set PropertyType. The base adds a layer for string members marked with
 * EncryptedConfigurationItemAttribute: GetValue turns the value into Base64 of DPAPI-protected
 * UTF-8 bytes, and SetValue reverses that. Attribute lookups are lazy and cached per instance.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace Replay.ServiceHost.Contracts.Configuration.Serializing
{
	public abstract class SerializedMemberWrapper
	{
		private readonly MemberInfo _memberInfo;

		private readonly Lazy<DataMemberAttribute> _dataMemberAttribute;

		private readonly Lazy<bool> _isEncryptedStringProperty;

		private readonly Lazy<RegistrySerializerCustomLocationAttribute> _registrySerializerCustomLocation;

		public string Name
		{
			get { return _memberInfo.Name; }
		}

		public bool IsDataContractMember
		{
			get { return _dataMemberAttribute.Value != null; }
		}

		/// <summary>
		/// Falls back to the member name when there is no DataMemberAttribute or its Name is null,
		/// so a bare [DataMember] on a property Path yields "Path".
		/// </summary>
		public string DataMemberName
		{
			get
			{
				if( _dataMemberAttribute.Value != null )
				{
					return _dataMemberAttribute.Value.Name ?? Name;
				}

				return Name;
			}
		}

		public Type PropertyType
		{
			get;
			protected set;
		}

		public bool IsEncryptedStringProperty
		{
			get
			{
				return _isEncryptedStringProperty.Value;
			}
		}

		public RegistrySerializerCustomLocationAttribute RegistrySerializerCustomLocation
		{
			get
			{
				return _registrySerializerCustomLocation.Value;
			}
		}

		protected SerializedMemberWrapper( MemberInfo memberInfo )
		{
			_memberInfo = memberInfo;

			_dataMemberAttribute = new Lazy<DataMemberAttribute>( () => _memberInfo.GetCustomAttribute<DataMemberAttribute>() );
			// Lazy evaluation is needed here because PropertyType is still null while this base
			// constructor runs; the derived constructor assigns it afterwards.
			_isEncryptedStringProperty = new Lazy<bool>( () => PropertyType == typeof( string ) && _memberInfo.GetCustomAttribute<EncryptedConfigurationItemAttribute>( true ) != null );

			_registrySerializerCustomLocation = new Lazy<RegistrySerializerCustomLocationAttribute>(
				() => _memberInfo.GetCustomAttribute<RegistrySerializerCustomLocationAttribute>( true ) );
		}

		public object GetValue( object source )
		{
			object value = GetRawValue( source );

			// Null values skip encryption here and decryption in SetValue, so they pass through
			// unchanged in both directions.
			if( IsEncryptedStringProperty && value != null )
			{
				return ToEncryptedString( ( string )value );
			}

			return value;
		}

		public void SetValue( object target, object value )
		{
			if( IsEncryptedStringProperty && value != null )
			{
				value = ToDecryptedString( ( string )value );
			}

			SetValueDirect( target, value );
		}

		/// <summary>
		/// MemberwiseClone shares this instance's Lazy fields, and their lambdas capture the
		/// original instance. The copy's encryption flag and attribute lookups therefore follow the
		/// original PropertyType, not the promoted one.
		/// </summary>
		public SerializedMemberWrapper PromoteToType( Type type )
		{
			SerializedMemberWrapper revision = this.MemberwiseClone() as SerializedMemberWrapper;
			revision.PropertyType = type;
			return revision;
		}

		public override int GetHashCode()
		{
			return _memberInfo.GetHashCode();
		}

		public override bool Equals( object obj )
		{
			return _memberInfo.Equals( obj );
		}

		public override string ToString()
		{
			return _memberInfo.ToString();
		}

		protected abstract object GetRawValue( object source );

		protected abstract void SetValueDirect( object target, object value );

		private static string ToEncryptedString( string original )
		{
			// CurrentUser scope means only the same user account can decrypt the stored value.
			return Convert.ToBase64String( ProtectedData.Protect(
				Encoding.UTF8.GetBytes( original ),
				optionalEntropy: null,
				scope: DataProtectionScope.CurrentUser ) );
		}

		private static string ToDecryptedString( string encrypted )
		{
			try
			{
				byte[] bytes = Convert.FromBase64String( encrypted );
				return Encoding.UTF8.GetString( ProtectedData.Unprotect(
					bytes,
					optionalEntropy: null,
					scope: DataProtectionScope.CurrentUser ) );
			}
			catch( Exception )
			{
				// Every failure, whether malformed Base64 or a failed Unprotect, surfaces as this
				// one exception, and the inner error is not kept.
				throw new InvalidOperationException( "Provided value cannot be decrypted. The registry record might be corrupted or taken from another machine." );
			}
		}
	}

	public class SerializedFieldWrapper : SerializedMemberWrapper
	{
		private readonly FieldInfo _fieldInfo;

		public SerializedFieldWrapper ( FieldInfo fieldInfo ) : base ( fieldInfo )
		{
			_fieldInfo = fieldInfo;
			PropertyType = _fieldInfo.FieldType;
		}

		protected override object GetRawValue( object source )
		{
			return _fieldInfo.GetValue( source );
		}

		protected override void SetValueDirect( object target, object value )
		{
			_fieldInfo.SetValue( target, value );
		}
	}

	public class SerializedPropertyWrapper : SerializedMemberWrapper
	{
		private readonly PropertyInfo _propertyInfo;

		public SerializedPropertyWrapper ( PropertyInfo propertyInfo ) : base ( propertyInfo )
		{
			_propertyInfo = propertyInfo;
			PropertyType = _propertyInfo.PropertyType;
		}

		protected override object GetRawValue( object source )
		{
			// Null index arguments read a non-indexed property.
			return _propertyInfo.GetValue( source, null );
		}

		protected override void SetValueDirect( object target, object value )
		{
			_propertyInfo.SetValue( target, value, null );
		}
	}
}
