using System;

namespace MakeWindowFullscreen.WinApi
{
    /// <summary>
    /// The window style bits (GWL_STYLE) that make up a window's frame and its
    /// minimized/maximized state.
    /// </summary>
    [Flags]
    enum WindowStyles : uint
    {
        WS_CAPTION = 0x00C00000,
        WS_THICKFRAME = 0x00040000,
        WS_SYSMENU = 0x00080000,
        WS_MINIMIZE = 0x20000000,
        WS_MAXIMIZE = 0x01000000,
    }
}
