/*
 * Declares the static class FramePackageFile, which has no members.
 */
namespace frame.service.api
{
    static class FramePackageFile
    {
    }
}
