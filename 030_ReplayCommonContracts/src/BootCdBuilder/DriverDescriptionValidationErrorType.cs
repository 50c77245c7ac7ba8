/*
 * Result codes for checking a driver's INF description, where Ok is zero.
 */
namespace Replay.Common.Contracts.BootCdBuilder
{
    public enum DriverDescriptionValidationErrorType
    {
        Ok = 0,
        InfSyntaxError = 1,
        BrokenInfStructureError = 2,
        AbsentFileError = 3,
    }
}
