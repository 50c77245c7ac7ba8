/*
 * Exposes the current branding information and its placeholder replacements. It also has calls
 * that set an extended naming value for a property name and that remove it.
 */
namespace Replay.Common.WhiteLabeling.Contracts
{
    using System.Collections.Generic;

    public interface IWhiteLabelingService
    {
        IWhiteLabelingInformation WhiteLabelingInfo { get; }
        IDictionary<string, string> PlaceholdersReplacements { get; }
        void SetExtendedNaming(string propertyName, string value);
        void RemoveExtendedNaming();
    }
}
