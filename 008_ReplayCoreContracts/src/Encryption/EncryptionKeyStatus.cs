/*
 * Encryption key kinds with localized display names: UniversalKey is 0, ReplicationKey 1 and
 * FailoverKey 2. This is not a Flags enum, and UniversalKey is the default.
 */
namespace Replay.Core.Contracts.Encryption
{
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	public enum EncryptionKeyStatus
    {
		[Display(Name = "EncryptionKeyStatus_UniversalKey", ResourceType = typeof(CoreContractsEnumLocalization))]
		UniversalKey,

		[Display(Name = "EncryptionKeyStatus_ReplicationKey", ResourceType = typeof(CoreContractsEnumLocalization))]
		ReplicationKey,

		[Display(Name = "EncryptionKeyStatus_FailoverKey", ResourceType = typeof(CoreContractsEnumLocalization))]
		FailoverKey
    }
}
