/*
 * Holds the options for building a boot CD image: the output ISO and log file paths, whether to
 * add UltraVNC and external tools, the VNC password and the WinPE type. Display attributes take
 * each label from the localization resources.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.BootCdBuilder
{
	[DataContract(Name = "bootCdBuilderParams", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class BootCdBuilderParams
	{
		[Required]
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "OutputIsoFile")]
		[DataMember(Name = "outputIsoFile")]
		public string OutputIsoFile { get; set; }

		[Required]
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "OutputLogFile")]
		[DataMember(Name = "outputLogFile")]
		public string OutputLogFile { get; set; }

		/// <summary>
		/// Required on a bool or enum property never fails DataAnnotations validation, since a
		/// value type cannot be null.
		/// </summary>
		[Required]
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "AddUltraVNC")]
		[DataMember(Name = "needAddUltraVnc")]
		public bool NeedAddUltraVnc { get; set; }

		[Required]
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "NeedAddExternalTools")]
		[DataMember(Name = "needAddExternalTools")]
		public bool NeedAddExternalTools { get; set; }

		/// <summary>
		/// Required rejects a null or empty password by default, even when NeedAddUltraVnc is
		/// false.
		/// </summary>
		[Required]
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "UltraVNCPassword")]
		[DataMember(Name = "ultraVncPassword")]
		public string UltraVncPassword { get; set; }

		[Required]
		[Display(ResourceType = typeof(CoreContractsLocalization), Name = "WindowsPeType")]
		[DataMember(Name = "windowsPeType")]
		public WindowsPeType WindowsPeType { get; set; }
	}
}
