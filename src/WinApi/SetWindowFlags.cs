using System;

namespace MakeWindowFullscreen.WinApi
{
    /// <summary>
    /// Flags for SetWindowPos.
    /// </summary>
    [Flags]
    enum SetWindowFlags : uint
    {
        SWP_FRAMECHANGED = 0x0020,
    }
}
