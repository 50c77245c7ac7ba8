/*
 * Contract that turns either a ProductInfo or an IWhiteLabelingInformation into a
 * WhiteLabelingInformation.
 */
namespace Replay.Common.WhiteLabeling.Contracts
{
    public interface IWhiteLabelingInfoConverter
    {
        WhiteLabelingInformation Convert(ProductInfo info);
        WhiteLabelingInformation Convert(IWhiteLabelingInformation info);
    }
}
