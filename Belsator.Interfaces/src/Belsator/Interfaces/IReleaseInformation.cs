/*
 * The firmware and firmware library release of a module, and whether it reaches a given release.
 */
namespace Belsator.Interfaces
{
    public interface IReleaseInformation
    {
        string FirmwareLibraryRelease { get; }
        string FirmwareRelease { get; }

        bool CheckRelease(int fwMajorNum, int fwLibMajorNum, int fwLibMinorNum);
    }
}
