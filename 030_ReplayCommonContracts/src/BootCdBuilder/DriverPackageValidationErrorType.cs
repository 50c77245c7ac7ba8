/*
 * Result codes for validating a driver package archive, where Ok is zero.
 */
namespace Replay.Common.Contracts.BootCdBuilder
{
    public enum DriverPackageValidationErrorType
    {
        Ok = 0,
        BrokenZipArchiveError = 1,
        BrokenArchiveStructureError = 2,
        DriverDescriptionError = 3,
    }
}
