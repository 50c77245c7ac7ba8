/*
 * Settings for an external endpoint: scheme, host, optional port, path, view, mode and an
 * authentication token. The constructor fills in path, view and mode from constants. IsValid
 * accepts a configuration only when it exists and has a non-empty host.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Foglight
{
	[Serializable]
	[DataContract(Namespace = Constant.ApiNamespace, Name = "foglightConfiguration")]
	public class FoglightConfiguration
	{
		private const string DefaultPath = "console/foglight_ext";
		private const string DefaultView = "system:drp_link.linkTo";
		private const string DefaultMode = "page";

		public FoglightConfiguration()
		{
			Path = DefaultPath;
			View = DefaultView;
			Mode = DefaultMode;
		}

		[DataMember(Name = "isHttpsScheme")]
		public bool IsHttpsScheme { get; set; }

		[DataMember(Name = "host")]
		public string Host { get; set; }

		/// <summary>
		/// Nullable, so an unset port can be told apart from any given number.
		/// </summary>
		[DataMember(Name = "port")]
		public int? Port { get; set; }

		[DataMember(Name = "path")]
		public string Path { get; set; }

		[DataMember(Name = "view")]
		public string View { get; set; }

		[DataMember(Name = "mode")]
		public string Mode { get; set; }

		[DataMember(Name = "authenticationToken")]
		public string AuthenticationToken { get; set; }

		/// <summary>
		/// Static, so it can be called with a null reference; it returns false in that case and
		/// never looks at port, path, view or mode.
		/// </summary>
		public static bool IsValid(FoglightConfiguration configuration)
		{
			return configuration != null && !string.IsNullOrEmpty(configuration.Host);
		}
	}
}
