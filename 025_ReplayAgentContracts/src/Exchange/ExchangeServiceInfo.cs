/*
 * Description of an Exchange service together with the role flags for which it is required or
 * optional. The shown constructor is the only code that sets these values.
 */
namespace Replay.Agent.Contracts.Exchange
{
	public class ExchangeServiceInfo
	{
		public ExchangeServiceInfo(string serviceName,
			ExchangeServerRoles requiredForRoles,
			ExchangeServerRoles optionalForRoles)
		{
			ServiceName = serviceName;
			RequiredForRoles = requiredForRoles;
			OptionalForRoles = optionalForRoles;
		}

		public string ServiceName { get; private set; }

		public ExchangeServerRoles RequiredForRoles { get; private set; }

		public ExchangeServerRoles OptionalForRoles { get; private set; }
	}
}
