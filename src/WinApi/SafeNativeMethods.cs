/*
 * Gathers the P/Invoke declarations the program calls directly; the class keeps no state. Entries
 * marked SetLastError = true keep the Win32 error code, so after a failed call
 * Marshal.GetLastWin32Error or a parameterless Win32Exception can report the cause.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MakeWindowFullscreen.WinApi
{
    /// <summary>
    /// The user32 and kernel32 calls that list windows and monitors, change window styles and
    /// positions, and read a process's executable path.
    /// </summary>
    static class SafeNativeMethods
    {
        /// <summary>
        /// Index for GetWindowLong and SetWindowLong that selects the window's style bits, the
        /// values in WindowStyles.
        /// </summary>
        public const int GWL_STYLE = -16;

        public enum MonitorFlags : uint
        {
            /// <summary>
            /// Makes MonitorFromWindow return the nearest monitor instead of null when the window
            /// lies on none.
            /// </summary>
            MONITOR_DEFAULTTONEAREST = 2,
        }

        /// <summary>
        /// EnumWindows calls this once per top-level window; returning false stops the enumeration
        /// early.
        /// </summary>
        public delegate bool WindowEnumProc(IntPtr hwnd, int lParam);

        public delegate bool MonitorEnumProc(IntPtr hMonitor, IntPtr hdcMonitor, RECT lprcMonitor, IntPtr dwData);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int EnumWindows(WindowEnumProc lpEnumFunc, int lParam);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(IntPtr hwnd, MonitorFlags dwFlags);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFOEX lpmi);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool EnumDisplayMonitors(IntPtr hdc, IntPtr lprcClip, MonitorEnumProc lpfnEnum, IntPtr dwData);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr OpenProcess(ProcessAccessFlags dwDesiredAccess, bool bInheritHandle, int dwProcessId);

        /// <summary>
        /// lpdwSize goes in as the builder's capacity in characters and comes back as the path's
        /// length without the terminator; dwFlags 0 asks for a Win32 path.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool QueryFullProcessImageName(IntPtr hProcess, int dwFlags, StringBuilder lpExeName, ref int lpdwSize);

        /// <summary>
        /// Each non-null handle from OpenProcess needs this call.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);
    }
}
