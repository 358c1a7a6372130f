/*
 * Reports whether the running Windows major version is 6 or higher, the test that picks the image
 * name query over the main-module fallback.
 */
using System;

namespace MakeWindowFullscreen.WinApi
{
    static class OSVersions
    {
        public const int MinimumSupportForQueryFullProcessImageName = 6;

        public static bool IsQueryFullProcessImageNameSupported
        {
            get { return Environment.OSVersion.Version.Major >= MinimumSupportForQueryFullProcessImageName; }
        }
    }
}
