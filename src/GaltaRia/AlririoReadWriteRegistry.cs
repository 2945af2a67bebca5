using System;
using Microsoft.Win32;

namespace GaltaRia
{
    /// <summary>
    /// Keeps the program's settings under HKEY_CURRENT_USER\Software\RGB Light Sense. A getter
    /// leaves its ref value as it is when nothing is stored, so the caller's default stands; the
    /// getters that return bool say whether the value was read.
    /// </summary>
    static class AlririoReadWriteRegistry
    {
        internal static string Registry_Path = @"Software\RGB Light Sense";

        private const string KEY_HUB = "Hub";
        private const string KEY_SCREEN_LIGHTING = "Screen Lighting";
        private const string KEY_BASIC_CONTROL = "Basic Control";
        private const string KEY_RECENT_COLOR = "Recent Color";
        private const string KEY_DEVICE_STATUS = "Device Status";
        /// <summary>
        /// Slots 0 to 6; the R, G and B arrays passed in must each hold at least 7 entries.
        /// </summary>
        private const int MAX_RECENT_COLOR = 7;

        private static readonly string[] Uninstall_Paths =
        {
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
            @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
        };

        private static void Write(string key_name, string value_name, object value)
        {
            // CreateSubKey creates any missing keys along the path and opens the key writable.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Registry_Path + "\\" + key_name))
            {
                key.SetValue(value_name, value);
            }
        }

        private static bool Read<T>(string key_name, string value_name, ref T value)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Registry_Path + "\\" + key_name))
            {
                // A missing key or value returns false and leaves the caller's value untouched.
                object stored = key == null ? null : key.GetValue(value_name);
                if (stored == null)
                    return false;
                // ChangeType converts the stored type, for example a DWORD stored as int, to T. A
                // stored value that cannot convert throws, and value is assigned only after a
                // successful conversion.
                value = (T)Convert.ChangeType(stored, typeof(T));
                return true;
            }
        }

        /// <summary>
        /// For example, ("GB300", 0) gives "GB300 LOGO" and ("GB300", 2) gives "GB300 Port2".
        /// </summary>
        private static string Hub_Port_Name(string device, int port)
        {
            // Port 0 is the logo.
            return device + (port == 0 ? " LOGO" : " Port" + port);
        }

        #region Hub
        public static void Alririo_Get_Hub_LED_Num_from_Registry(string device, int port, ref int led_num)
        {
            Read(KEY_HUB, Hub_Port_Name(device, port) + " LED Num", ref led_num);
        }

        public static void Alririo_Get_Hub_Port_Status_from_Registry(string device, int port, ref bool enabled)
        {
            // The caller's flag is the default, so an absent value keeps it.
            int stored = enabled ? 1 : 0;
            if (Read(KEY_HUB, Hub_Port_Name(device, port) + " Enabled", ref stored))
                enabled = stored != 0;
        }

        public static void Alririo_Set_Hub_LED_Num_to_Registry(string device, int port, int led_num)
        {
            Write(KEY_HUB, Hub_Port_Name(device, port) + " LED Num", led_num);
        }

        public static void Alririo_Set_Hub_Port_Status_to_Registry(string device, int port, bool enabled)
        {
            // Flags are stored as DWORD 1 or 0; reading treats any nonzero value as true.
            Write(KEY_HUB, Hub_Port_Name(device, port) + " Enabled", enabled ? 1 : 0);
        }
        #endregion

        #region Recent colours
        public static bool Alririo_Get_RecentColor_from_Registry(int[] R, int[] G, int[] B)
        {
            // &= rather than && keeps reading after a miss, so every slot found is filled in even
            // when false is returned.
            bool result = true;
            for (int i = 0; i < MAX_RECENT_COLOR; i++)
            {
                result &= Read(KEY_RECENT_COLOR, "R" + i, ref R[i]);
                result &= Read(KEY_RECENT_COLOR, "G" + i, ref G[i]);
                result &= Read(KEY_RECENT_COLOR, "B" + i, ref B[i]);
            }
            return result;
        }

        public static bool Alririo_Get_Recent_ColorIndex_from_Registry(ref int index)
        {
            return Read(KEY_RECENT_COLOR, "Index", ref index);
        }

        public static void Alririo_Set_RecentColor_to_Registry(int[] R, int[] G, int[] B)
        {
            for (int i = 0; i < MAX_RECENT_COLOR; i++)
            {
                Write(KEY_RECENT_COLOR, "R" + i, R[i]);
                Write(KEY_RECENT_COLOR, "G" + i, G[i]);
                Write(KEY_RECENT_COLOR, "B" + i, B[i]);
            }
        }

        public static void Alririo_Set_Recent_ColorIndex_to_Registry(int index)
        {
            Write(KEY_RECENT_COLOR, "Index", index);
        }
        #endregion

        #region Basic control
        /// <summary>
        /// True when the whole record was read.
        /// </summary>
        public static bool AlririoGetBasicControl_from_Registry(ref string effect_name, ref int effect_index, ref int R, ref int G, ref int B, ref int brightness, ref int speed, ref int color_button)
        {
            // As with the recent colours, every field found is filled in even when the result is
            // false.
            bool result = Read(KEY_BASIC_CONTROL, "Effect Name", ref effect_name);
            result &= Read(KEY_BASIC_CONTROL, "Effect Index", ref effect_index);
            result &= Read(KEY_BASIC_CONTROL, "R", ref R);
            result &= Read(KEY_BASIC_CONTROL, "G", ref G);
            result &= Read(KEY_BASIC_CONTROL, "B", ref B);
            result &= Read(KEY_BASIC_CONTROL, "Brightness", ref brightness);
            result &= Read(KEY_BASIC_CONTROL, "Speed", ref speed);
            result &= Read(KEY_BASIC_CONTROL, "Color Button", ref color_button);
            return result;
        }

        public static void AlririoSetBasicControl_to_Registry(string effect_name, int effect_index, int R, int G, int B, int brightness, int speed, int color_button)
        {
            Write(KEY_BASIC_CONTROL, "Effect Name", effect_name);
            Write(KEY_BASIC_CONTROL, "Effect Index", effect_index);
            Write(KEY_BASIC_CONTROL, "R", R);
            Write(KEY_BASIC_CONTROL, "G", G);
            Write(KEY_BASIC_CONTROL, "B", B);
            Write(KEY_BASIC_CONTROL, "Brightness", brightness);
            Write(KEY_BASIC_CONTROL, "Speed", speed);
            Write(KEY_BASIC_CONTROL, "Color Button", color_button);
        }

        public static void AlririoSet_Brightness_to_Registry(int brightness)
        {
            Write(KEY_BASIC_CONTROL, "Brightness", brightness);
        }
        #endregion

        #region Device status
        public static bool AlririoGetDeviceStatus_from_Registry(string device, ref bool status)
        {
            int stored = 0;
            if (!Read(KEY_DEVICE_STATUS, device, ref stored))
                return false;
            status = stored != 0;
            return true;
        }

        public static void AlririoSetDeviceStatus_to_Registry(string device, bool status)
        {
            Write(KEY_DEVICE_STATUS, device, status ? 1 : 0);
        }
        #endregion

        #region Screen lighting
        /// <summary>
        /// LED counts and device names share value names under Screen Lighting, so the caller's
        /// names must keep them apart.
        /// </summary>
        public static void Alririo_Get_ScreenLighting_LED_Num_from_Registry(string name, ref int led_num)
        {
            Read(KEY_SCREEN_LIGHTING, name, ref led_num);
        }

        public static void Alririo_Get_ScreenLighting_Profile_from_Registry(ref int profile)
        {
            Read(KEY_SCREEN_LIGHTING, "Profile", ref profile);
        }

        public static void Alririo_Get_ScreenLighting_Device_from_Registry(string name, ref string device)
        {
            Read(KEY_SCREEN_LIGHTING, name, ref device);
        }

        public static void Alririo_Set_ScreenLighting_LED_Num_to_Registry(string name, int led_num)
        {
            Write(KEY_SCREEN_LIGHTING, name, led_num);
        }

        public static void Alririo_Set_ScreenLighting_Profile_to_Registry(int profile)
        {
            Write(KEY_SCREEN_LIGHTING, "Profile", profile);
        }

        public static void Alririo_Set_ScreenLighting_Device_to_Registry(string name, string device)
        {
            Write(KEY_SCREEN_LIGHTING, name, device);
        }
        #endregion

        /// <summary>
        /// Looks the display name up among the installed programs and gives its install location.
        /// </summary>
        public static bool IsApplicationInstalled(string display_name, ref string install_path)
        {
            // LocalMachine is searched before CurrentUser, and each Uninstall path in its listed
            // order; the first match wins.
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                foreach (string path in Uninstall_Paths)
                {
                    using (RegistryKey uninstall = root.OpenSubKey(path))
                    {
                        if (uninstall == null)
                            continue;
                        foreach (string name in uninstall.GetSubKeyNames())
                        {
                            using (RegistryKey program = uninstall.OpenSubKey(name))
                            {
                                // A DisplayName that is not a string becomes null and never
                                // matches.
                                if (program != null && string.Equals(program.GetValue("DisplayName") as string, display_name, StringComparison.OrdinalIgnoreCase))
                                {
                                    // This is null when InstallLocation is absent or not a string,
                                    // and true is still returned.
                                    install_path = program.GetValue("InstallLocation") as string;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
