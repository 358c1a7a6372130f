using System.Runtime.InteropServices;

namespace MakeWindowFullscreen.WinApi
{
    /// <summary>
    /// Filled by GetMonitorInfo; cbSize must hold the struct's size so that DeviceName is filled
    /// in too.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct MONITORINFOEX
    {
        public int cbSize;
        public RECT rcMonitor;
        public RECT rcWork;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DeviceName;
    }
}
