using System;
using System.Net;
using System.Reflection;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Provide methods for authentication scheme choosing.
	/// </summary>
	public interface IAuthenticationSchemeSelector
	{
		/// <summary>
		/// This method is called to determine which authentication scheme should be used when authenticating a particular request.
		/// </summary>
		/// <param name="requestArgs">Information about request for authentication.</param>
		/// <param name="serviceContract">Type of requested contract.</param>
		/// <param name="methodInfo">Method executed being with this request.</param>
		/// <param name="methodParameters">Parameters to be passed to method.</param>
		/// <returns>Authentication scheme for this particular request.</returns>
		AuthenticationSchemes SelectAuthenticationScheme(IAuthenticationSchemeArgs requestArgs, Type serviceContract, MethodInfo methodInfo, params object[] methodParameters);
	}
}
