namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	/// <summary>
	/// Represents the virtual server type.
	/// </summary>
	public enum ServerTypeDefinition
	{
		/// <summary>
		/// Represents the undefined type.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Represents the sql server.
		/// </summary>
		SqlServer = 1,

		/// <summary>
		/// Represents the exchange server.
		/// </summary>
		ExchangeServer = 2
	}
}
