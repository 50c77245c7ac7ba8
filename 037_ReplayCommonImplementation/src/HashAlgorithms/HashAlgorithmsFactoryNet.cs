/*
 * Supplies HashAlgorithmsNet, the managed implementation, for HashAlgorithms.Init.
 */
namespace Replay.Common.Implementation.HashAlgorithms
{
	public class HashAlgorithmsFactoryNet : IHashAlgorithmsFactory
	{
		public IHashAlgorithms Create()
		{
			return new HashAlgorithmsNet();
		}
	}
}
