/*
 * Element identifiers for IBcdObject.GetElement; AssociatedResumeObject and DefaultObject share
 * one value, so they compare equal.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public enum ObjectElementType
    {
        AssociatedResumeObject = 587202563,
        DefaultObject = 587202563,
        ResumeObject = 587202566
    }
}
