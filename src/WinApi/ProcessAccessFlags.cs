using System;

namespace MakeWindowFullscreen.WinApi
{
    /// <summary>
    /// Access rights asked of OpenProcess.
    /// </summary>
    [Flags]
    enum ProcessAccessFlags : uint
    {
        PROCESS_QUERY_LIMITED_INFORMATION = 0x1000,
    }
}
