/*
 * Holds one drive's name, label and sizes, each kept as text.
 */
namespace Renritia.Common
{
    public struct DiskInfo
    {
        public string TotalSize;
        public string FreeSpace;
        public string DriveName;
        public string UsedSpace;
        public string VolumeLable;

    }
}
