/*
 * Describes a display monitor by its handle, device name and bounds. Instances come only from the
 * static factories: one enumerates every monitor, the other finds the monitor nearest a window.
 * Both send each handle through CreateFromHandle, which reads the monitor info and turns its edge
 * rectangle into a position-and-size rectangle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MakeWindowFullscreen.WinApi;
using System.Drawing;

namespace MakeWindowFullscreen
{
    public class DisplayMonitor
    {
        public IntPtr Handle { get; private set; }
        public string Name { get; private set; }
        public Rectangle PositionAndSize { get; private set; }

        public int Left { get { return PositionAndSize.Left; } }
        public int Top { get { return PositionAndSize.Top; } }
        public int Width { get { return PositionAndSize.Width; } }
        public int Height { get { return PositionAndSize.Height; } }

        private static DisplayMonitor CreateFromHandle(IntPtr hMonitor)
        {
            MONITORINFOEX monitorInfoEx = new MONITORINFOEX();
            // GetMonitorInfo reads cbSize to learn which structure it was given; it is set to the
            // extended size so the call also fills the device name.
            monitorInfoEx.cbSize = Marshal.SizeOf(typeof(MONITORINFOEX));
            if (!SafeNativeMethods.GetMonitorInfo(hMonitor, ref monitorInfoEx))
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(),
                    string.Format("Failed to get monitor info for {0}.", hMonitor));

            DisplayMonitor displayMonitor = new DisplayMonitor();
            displayMonitor.Handle = hMonitor;
            displayMonitor.Name = monitorInfoEx.DeviceName;
            // Converts edges to size: rcMonitor (1920, 0, 3840, 1080) becomes left 1920, top 0,
            // width 1920, height 1080. This is the whole monitor area, not the work area that
            // excludes the taskbar.
            displayMonitor.PositionAndSize = new Rectangle(
                monitorInfoEx.rcMonitor.Left, monitorInfoEx.rcMonitor.Top,
                monitorInfoEx.rcMonitor.Right - monitorInfoEx.rcMonitor.Left,
                monitorInfoEx.rcMonitor.Bottom - monitorInfoEx.rcMonitor.Top);
            
            return displayMonitor;
        }

        public static IEnumerable<DisplayMonitor> GetAllDisplayMonitors()
        {
            var monitors = new List<DisplayMonitor>();

            // Runs once per monitor, adding it to the list in enumeration order; returning true
            // lets enumeration continue to the next monitor.
            SafeNativeMethods.MonitorEnumProc callback = delegate(IntPtr hMonitor, IntPtr hdcMonitor, RECT lprcMonitor, IntPtr dwData)
            {
                DisplayMonitor displayMonitor = CreateFromHandle(hMonitor);
                monitors.Add(displayMonitor);

                return true;
            };

            if (!SafeNativeMethods.EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero, callback, IntPtr.Zero))
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(),
                    "Failed to enumerate the display monitors.");

            return monitors;
        }

        public static DisplayMonitor GetFromWindow(IntPtr hwnd)
        {
            // MONITOR_DEFAULTTONEAREST returns the closest monitor even for a window that lies off
            // every screen, so a handle is expected for any window.
            IntPtr hMonitor = SafeNativeMethods.MonitorFromWindow(hwnd, SafeNativeMethods.MonitorFlags.MONITOR_DEFAULTTONEAREST);
            System.Diagnostics.Debug.Assert(hMonitor != IntPtr.Zero);
            
            return DisplayMonitor.CreateFromHandle(hMonitor);
        }
    }
}
