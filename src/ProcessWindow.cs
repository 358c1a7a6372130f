/*
 * Wraps one top-level window handle and changes its style and placement through Win32 calls.
 * Instances come only from GetWindowsForProcess, which enumerates all top-level windows and keeps
 * those owned by the given process id. Callers strip the frame with RemoveFrame before calling
 * SetPositionAndSize, whose frame-changed flag makes the new style take effect. Each Win32 failure
 * becomes a Win32Exception carrying the last error code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MakeWindowFullscreen.WinApi;
using System.Diagnostics;

namespace MakeWindowFullscreen
{
    public class ProcessWindow
    {
        protected readonly IntPtr hwnd;
        protected ProcessWindow(IntPtr hwnd)
        {
            this.hwnd = hwnd;
        }

        public static IEnumerable<ProcessWindow> GetWindowsForProcess(int processId)
        {
            var windows = new List<ProcessWindow>();

            // The process id arrives as the enumeration's application value and is compared with
            // the owner of each window; returning true keeps enumeration going.
            SafeNativeMethods.WindowEnumProc callback = delegate(IntPtr hwnd, int filterProcessId)
            {
                int windowProcessId;
                var windowThreadId = SafeNativeMethods.GetWindowThreadProcessId(hwnd, out windowProcessId);
                // A zero thread id means the owner lookup failed for this handle, and it is
                // reported as a Win32Exception.
                if (windowThreadId == 0)
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(),
                        string.Format("Failed to get the process Id for hwnd {0}.", hwnd));
                if (windowProcessId == filterProcessId)
                    windows.Add(new ProcessWindow(hwnd));

                return true;
            };

            int enumResult = SafeNativeMethods.EnumWindows(callback, processId);
            if (enumResult == 0)
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(),
                    "Failed to enumerate the windows.");

            return windows;
        }

        public static IEnumerable<ProcessWindow> GetWindowsForProcess(Process process)
        {
            return ProcessWindow.GetWindowsForProcess(process.Id);
        }

        public DisplayMonitor GetDisplayMonitor()
        {
            return DisplayMonitor.GetFromWindow(this.hwnd);
        }

        public void RemoveFrame()
        {
            uint windowStyle = SafeNativeMethods.GetWindowLong(this.hwnd, SafeNativeMethods.GWL_STYLE);
            // A zero style is treated as a failed read.
            if (windowStyle == 0)
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(),
                    string.Format("Failed to get the window style for hwnd {0}.", this.hwnd));
            // Clears the title bar, sizing border, system menu and the minimized and maximized
            // bits, keeping every other style bit, such as visibility.
            uint frameComponents = (uint)(WindowStyles.WS_CAPTION | WindowStyles.WS_THICKFRAME | WindowStyles.WS_SYSMENU |
                WindowStyles.WS_MINIMIZE | WindowStyles.WS_MAXIMIZE);
            uint newWindowStyle = windowStyle & ~frameComponents;
            // Writing only on change makes a second call a no-op; SetWindowLong returns the
            // previous style, and a 0 there is treated as failure.
            if (newWindowStyle != windowStyle)
            {
                uint setResult = SafeNativeMethods.SetWindowLong(this.hwnd, SafeNativeMethods.GWL_STYLE, newWindowStyle);
                if (setResult == 0)
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(),
                        string.Format("Failed to set the window style for hwnd {0}.", this.hwnd));
            }
        }

        public void SetPositionAndSize(int left, int top, int width, int height)
        {
            if (width < 0)
                throw new ArgumentOutOfRangeException("width", "The width cannot be negative.");
            if (height < 0)
                throw new ArgumentOutOfRangeException("height", "The height cannot be negative.");

            // A zero insert-after handle is HWND_TOP, so the window also rises to the top of the Z
            // order; SWP_FRAMECHANGED makes Windows recompute the frame so a style change from
            // RemoveFrame appears.
            int setResult = SafeNativeMethods.SetWindowPos(
                this.hwnd, IntPtr.Zero,
                left, top, width, height,
                (uint)SetWindowFlags.SWP_FRAMECHANGED);
            if (setResult == 0)
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(),
                    string.Format("Failed to set the position and size of hwnd {0}.", this.hwnd));
        }
    }
}
