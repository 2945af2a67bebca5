/*
 * Holds static fields that form shared state for the window: color picker channel values with a
 * change flag, selected and applied light-effect indices, brightness and speed levels with their
 * maximums, a direction, device counts and HID indices, and per-device enable flags. Because the
 * fields are static, every MainWindow instance reads and writes one shared copy.
 */
using Microsoft.Win32;
using NamedPipeWrapper;
using System.IO.Pipes;
using System.Management;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.CompilerServices;
namespace CaldeVan
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        public static int Audio_Spectrum_Bar_Count = 50;
        #region color picker win
        /// <summary>
        /// Each color picker channel starts at 0x80, which is decimal 128.
        /// </summary>
        public static int Color_Picker_R = 0x80;
        public static int Color_Picker_G = 0x80;
        public static int Color_Picker_B = 0x80;
        public static bool Color_Picker_IsChanged = false;
        #endregion
        public static int Current_Select_music_light_effect = 0;
        public static int Current_Select_basic_light_effect = 0;
        public static int Current_Apply_music_light_effect = 0;
        public static int Current_Apply_basic_light_effect = 0;

        /// <summary>
        /// Starts at 5 against a Max_brightness_level of 10, so half the maximum.
        /// </summary>
        public static double Current_Apply_brightness_level = 5;
        public static double Max_brightness_level = 10;
        public static double Max_speed_level = 10;

        /// <summary>
        /// Starts at 5, half of Max_speed_level.
        /// </summary>
        public static double Current_Apply_speed_level = 5;
    public static int Current_direction = 0;


    public static int Current_Apply_lighting_effect_index = 0;
    public static int Num_of_GB100 = 0;
    public static int HID_Index_of_GK300 = 0;
    public static int HID_Index_of_GM310 = 0;
    public static int HID_Index_of_GM300 = 0;

    /// <summary>
    /// Every enable flag in this group starts false.
    /// </summary>
    public static bool IsEnable_LED_Control = false;
    public static bool IsEnable_GB100 = false;
    public static bool IsEnable_X35 = false;
    public static bool IsEnable_GM310 = false;
    public static bool IsEnable_GK300 = false;
    public static bool IsEnable_GH300 = false;
    public static bool IsEnable_GM300 = false;
    public static bool IsEnable_GB300 = false;
    public static bool IsEnable_CG437K = false;
    public static bool IsEnable_XBXV273U = false;

    /// <summary>
    /// These are static fields rather than const, so code in this class can reassign them.
    /// </summary>
    private static bool ENABLE_DEVICE_CONTROL = true;
    private static bool DISABLE_DEVICE_CONTROL = false;

    public static bool Enable_GB300_Tx = false;

    }
}
