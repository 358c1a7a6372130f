/*
 * Finds the full executable path of a process and returns null instead of throwing when access is
 * denied. On Windows major version 6 and later it queries the path through a limited-rights
 * process handle; older versions read the file name of the process's main module.
 */
using System;
using System.Text;
using System.Diagnostics;
using MakeWindowFullscreen.WinApi;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MakeWindowFullscreen
{
    static class ProcessExtensions
    {
        /// <summary>
        /// The Win32 error for access denied, as both paths below read it.
        /// </summary>
        private const int ERROR_ACCESS_DENIED = 0x00000005;

        public static string GetImageName(this Process process)
        {
            if (OSVersions.IsQueryFullProcessImageNameSupported)
            {
                // Id 0 is not opened; it yields null directly.
                if (process.Id == 0)
                    return null;

                // Limited query rights are all the image name query needs; access denied gives
                // null, and any other failure throws with the process id and name.
                var handle = SafeNativeMethods.OpenProcess(ProcessAccessFlags.PROCESS_QUERY_LIMITED_INFORMATION, false, process.Id);
                if (handle == IntPtr.Zero)
                {
                    int errorCode = Marshal.GetLastWin32Error();
                    if (errorCode == ERROR_ACCESS_DENIED)
                        return null;
                    else
                        throw new Win32Exception(errorCode, string.Format("Failed to open process {0}: \"{1}\"", process.Id, process.ProcessName));
                }

                try
                {
                    // capacity is both input and output: passed as a 1024-character buffer size,
                    // it comes back holding the number of characters written, so ToString(0,
                    // capacity) takes exactly the path.
                    int capacity = 1024;
                    StringBuilder name = new StringBuilder(capacity);
                    if (!SafeNativeMethods.QueryFullProcessImageName(handle, 0, name, ref capacity))
                        throw new Win32Exception(Marshal.GetLastWin32Error(), string.Format("Failed to query the image name for process {0}: \"{1}\"",
                            process.Id, process.ProcessName));
                    return name.ToString(0, capacity);
                }
                finally
                {
                    // Released in finally, so the handle is closed whether the query succeeds or
                    // throws.
                    SafeNativeMethods.CloseHandle(handle);
                }
            }
            else
            {
                try
                {
                    return process.MainModule.FileName;
                }
                catch (Win32Exception e)
                {
                    // Only an access-denied failure turns into null; every other Win32 error
                    // propagates.
                    if (e.NativeErrorCode == ERROR_ACCESS_DENIED)
                        return null;
                    else
                        throw;
                }
            }
        }
    }
}
