using Microsoft.Win32;

namespace GaltaRia
{
    class Alririo_Detect_OS_Version
    {
        /// <summary>
        /// True on Windows 10 or later. The registry is asked because, without a manifest,
        /// Environment.OSVersion reports Windows 8 on later versions.
        /// </summary>
        public bool IsWindows10()
        {
            object major = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentMajorVersionNumber", 0);
            return major is int && (int)major >= 10;
        }
    }

    /// <summary>
    /// Created by MainWindow; no member of it is used.
    /// </summary>
    class Alririo_Get_Current_DPI
    {
    }
}
