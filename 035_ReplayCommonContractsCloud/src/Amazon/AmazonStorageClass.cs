/*
 * Lists the storage classes offered for Amazon uploads; each Display attribute names a key looked
 * up in EnumLocalization for the label shown.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Cloud.Amazon
{
	/// <summary>
	/// Storage Info:
	/// http://docs.amazonwebservices.com/AmazonS3/latest/dev/storage-class-intro.html
	/// http://aws.amazon.com/s3/pricing/
	/// </summary>
	public enum AmazonStorageClass
	{
		[Display(Name = "AmazonStorageClass_STANDARD", ResourceType = typeof(EnumLocalization))]
		STANDARD,

		/// <summary>
		/// Each key is the enum type name joined to the member name with an underscore.
		/// </summary>
		[Display(Name = "AmazonStorageClass_STANDARD_IA", ResourceType = typeof(EnumLocalization))]
		STANDARD_IA,

		[Display(Name = "AmazonStorageClass_REDUCED_REDUNDANCY", ResourceType = typeof(EnumLocalization))]
		REDUCED_REDUNDANCY
	}
}
