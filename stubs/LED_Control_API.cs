// Stand-in for the vendor's lighting driver (GaltaRia.LED_Control_API), a device driver that is
// not rebuilt here. It keeps every command it receives, with its arguments, in order, in
// Sent_Commands (and writes it to the trace), opens and closes devices on connect and close, and
// answers which models are attached from the setting RGB_LIGHT_SENSE_DEVICES: a comma-separated
// list of model names (GB100, GM300, X35, GH300, GM310, GK300, GB300, CG437K, ENE6K7752UA0, SUBG).
// A GB100 listed twice is two light bars. By default no device is attached.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace GaltaRia
{
    internal static class LED_Control_API
    {
        public const string DEVICES_SETTING = "RGB_LIGHT_SENSE_DEVICES";
        private const int MAX_KEPT_COMMANDS = 4096;

        private static readonly List<string> Commands = new List<string>();
        private static readonly HashSet<string> Opened_Devices = new HashSet<string>();

        /// <summary>
        /// The commands received so far, oldest first, as "Method(arg1, arg2, ...)"; arrays are
        /// written as [v1 v2 ...].
        /// </summary>
        public static IList<string> Sent_Commands
        {
            get { lock (Commands) return Commands.ToList(); }
        }

        public static void Clear_Sent_Commands()
        {
            lock (Commands) Commands.Clear();
        }

        public static bool Is_Device_Opened(string model)
        {
            lock (Opened_Devices) return Opened_Devices.Contains(model);
        }

        private static List<string> Attached_Models()
        {
            string setting = Environment.GetEnvironmentVariable(DEVICES_SETTING) ?? "";
            return setting.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                          .Select(name => name.Trim().ToUpperInvariant()).ToList();
        }

        /// <summary>
        /// Whether the setting attaches the given model.
        /// </summary>
        public static bool Alririo_Is_Device_Connected(string model)
        {
            return Attached_Models().Contains(model.ToUpperInvariant());
        }

        private static int Target_HID_Index(string model)
        {
            return Attached_Models().IndexOf(model);
        }

        private static void Send(string method, params object[] args)
        {
            string command = method + "(" + string.Join(", ", args.Select(Format)) + ")";
            lock (Commands)
            {
                Commands.Add(command);
                if (Commands.Count > MAX_KEPT_COMMANDS)
                    Commands.RemoveAt(0);
            }
            Trace.WriteLine(command, "LED_Control_API");
        }

        private static string Format(object arg)
        {
            var values = arg as int[];
            return values == null ? Convert.ToString(arg) : "[" + string.Join(" ", values) + "]";
        }

        private static void Open(string model, string method)
        {
            lock (Opened_Devices) Opened_Devices.Add(model);
            Send(method);
        }

        private static void Close(string model, string method)
        {
            lock (Opened_Devices) Opened_Devices.Remove(model);
            Send(method);
        }

        #region Lumic = GB100
        public static void Alririo_Connect_to_Lumic_Control() { Open("GB100", "Alririo_Connect_to_Lumic_Control"); }
        public static void Alririo_Close_Lumic_Control() { Close("GB100", "Alririo_Close_Lumic_Control"); }
        public static int Alririo_Get_Connect_Lumic_Count() { return Attached_Models().Count(model => model == "GB100"); }
        public static void Alririo_Apply_Lumic_Global_Control(int style, int R, int G, int B, int brightness, int speed, int direction, int duration, int unit)
        { Send("Alririo_Apply_Lumic_Global_Control", style, R, G, B, brightness, speed, direction, duration, unit); }
        #endregion

        #region X35
        public static void Alririo_Connect_to_X35_Controller() { Open("X35", "Alririo_Connect_to_X35_Controller"); }
        public static void Alririo_Close_X35_Control() { Close("X35", "Alririo_Close_X35_Control"); }
        public static void Alririo_Apply_X35_Enable_Two_Region_Control(int mode) { Send("Alririo_Apply_X35_Enable_Two_Region_Control", mode); }
        public static void Alririo_Apply_X35_Two_Region_RGB(int R1, int G1, int B1, int R2, int G2, int B2, int option)
        { Send("Alririo_Apply_X35_Two_Region_RGB", R1, G1, B1, R2, G2, B2, option); }
        #endregion

        #region GH300 hub
        public static void Alririo_Connect_to_GH300_Controller() { Open("GH300", "Alririo_Connect_to_GH300_Controller"); }
        public static void Alririo_Close_GH300_Control() { Close("GH300", "Alririo_Close_GH300_Control"); }
        public static void Alririo_Apply_GH300_Globa_Control(int port_mask, int led_num, int style, int R, int G, int B, int brightness, int speed, int direction, int region, int option)
        { Send("Alririo_Apply_GH300_Globa_Control", port_mask, led_num, style, R, G, B, brightness, speed, direction, region, option); }
        public static void Alririo_Apply_GH300_Individual_Control(int port_mask, int led_num, int[] R, int[] G, int[] B, int option)
        { Send("Alririo_Apply_GH300_Individual_Control", port_mask, led_num, R, G, B, option); }
        #endregion

        #region CG437K
        public static void Alririo_Connect_to_CG437K_Controller() { Open("CG437K", "Alririo_Connect_to_CG437K_Controller"); }
        public static void Alririo_Close_CG437K_Control() { Close("CG437K", "Alririo_Close_CG437K_Control"); }
        public static void Alririo_Apply_CG437K_Globa_Control(int port_mask, int led_num, int style, int R, int G, int B, int brightness, int speed, int direction, int region, int option)
        { Send("Alririo_Apply_CG437K_Globa_Control", port_mask, led_num, style, R, G, B, brightness, speed, direction, region, option); }
        public static void Alririo_Apply_CG437K_Individual_Control(int port_mask, int led_num, int[] R, int[] G, int[] B, int option, bool brightness_limit)
        { Send("Alririo_Apply_CG437K_Individual_Control", port_mask, led_num, R, G, B, option, brightness_limit); }
        #endregion

        #region XV273US = XB/XV273U
        public static void Alririo_Connect_to_XV273US_Controller() { Open("ENE6K7752UA0", "Alririo_Connect_to_XV273US_Controller"); }
        public static void Alririo_Close_XV273US_Control() { Close("ENE6K7752UA0", "Alririo_Close_XV273US_Control"); }
        public static void Alririo_Apply_XV273US_Global_Control(int port_mask, int led_num, int style, int R, int G, int B, int brightness, int speed, int direction, int region, int option)
        { Send("Alririo_Apply_XV273US_Global_Control", port_mask, led_num, style, R, G, B, brightness, speed, direction, region, option); }
        public static void Alririo_Apply_XV273US_Individual_Control(int port_mask, int led_num, int[] R, int[] G, int[] B, int option, bool brightness_limit)
        { Send("Alririo_Apply_XV273US_Individual_Control", port_mask, led_num, R, G, B, option, brightness_limit); }
        #endregion

        #region GB300
        public static void Alririo_Connect_to_GB300_Control() { Open("GB300", "Alririo_Connect_to_GB300_Control"); }
        public static void Alririo_Close_GB300_Control() { Close("GB300", "Alririo_Close_GB300_Control"); }
        public static void Alririo_Apply_GB300_Global_Control(int style, int bar_mask, int R, int G, int B, int brightness, int speed, int direction, int region, int option)
        { Send("Alririo_Apply_GB300_Global_Control", style, bar_mask, R, G, B, brightness, speed, direction, region, option); }
        public static void Alririo_Tx_Rx_Switch(int tx, int rx) { Send("Alririo_Tx_Rx_Switch", tx, rx); }
        #endregion

        #region GM310 mouse
        public static void Alririo_Connect_to_GM310_Controller() { Open("GM310", "Alririo_Connect_to_GM310_Controller"); }
        public static void Alririo_Close_GM310_Control() { Close("GM310", "Alririo_Close_GM310_Control"); }
        public static int Alririo_Get_GM310_Target_HID_Index() { return Target_HID_Index("GM310"); }
        public static void Alririo_Apply_GM310_Lighting_Control(int[] R, int[] G, int[] B, int address_high, int address_low, int length, int hid_index)
        { Send("Alririo_Apply_GM310_Lighting_Control", R, G, B, address_high, address_low, length, hid_index); }
        public static void Alririo_Apply_GM310_LED_Light_Effect_Control(int effect, int hid_index) { Send("Alririo_Apply_GM310_LED_Light_Effect_Control", effect, hid_index); }
        public static void Alririo_Apply_GM310_LED_Brightness_Control(int level, int hid_index) { Send("Alririo_Apply_GM310_LED_Brightness_Control", level, hid_index); }
        public static void Alririo_Apply_GM310_LED_Color_Control(int R, int G, int B, int hid_index) { Send("Alririo_Apply_GM310_LED_Color_Control", R, G, B, hid_index); }
        public static void Alririo_Apply_GM310_LED_Enable_Color_Control(int mode, int hid_index) { Send("Alririo_Apply_GM310_LED_Enable_Color_Control", mode, hid_index); }
        public static void Alririo_Apply_GM310_LED_Speed_Control(int level, int hid_index) { Send("Alririo_Apply_GM310_LED_Speed_Control", level, hid_index); }
        #endregion

        #region K92 = GK300 keyboard
        public static void Alririo_Connect_to_K92_Controller() { Open("GK300", "Alririo_Connect_to_K92_Controller"); }
        public static void Alririo_Close_K92_Control() { Close("GK300", "Alririo_Close_K92_Control"); }
        public static int Alririo_Get_K92_Target_HID_Index() { return Target_HID_Index("GK300"); }
        public static void Alririo_Apply_K92_Lighting_Control(int R, int G, int B, int address_high, int address_low, int length, int hid_index)
        { Send("Alririo_Apply_K92_Lighting_Control", R, G, B, address_high, address_low, length, hid_index); }
        public static void Alririo_Apply_K92_LED_Light_Effect_Control(int effect, int hid_index) { Send("Alririo_Apply_K92_LED_Light_Effect_Control", effect, hid_index); }
        public static void Alririo_Apply_K92_LED_Color_Control(int R, int G, int B, int hid_index) { Send("Alririo_Apply_K92_LED_Color_Control", R, G, B, hid_index); }
        public static void Alririo_Apply_K92_LED_Brightness_Control(int level, int hid_index) { Send("Alririo_Apply_K92_LED_Brightness_Control", level, hid_index); }
        public static void Alririo_Apply_K92_LED_Speed_Control(int level, int hid_index) { Send("Alririo_Apply_K92_LED_Speed_Control", level, hid_index); }
        public static void Alririo_Apply_GK300_LED_Enable_Color_Control(int mode, int hid_index) { Send("Alririo_Apply_GK300_LED_Enable_Color_Control", mode, hid_index); }
        public static void Alririo_Apply_GK300_Light_Bar_Color(int R, int G, int B, int hid_index) { Send("Alririo_Apply_GK300_Light_Bar_Color", R, G, B, hid_index); }
        #endregion

        #region GM300 mouse
        public static void Alririo_Connect_to_GM300_Controller() { Open("GM300", "Alririo_Connect_to_GM300_Controller"); }
        public static void Alririo_Close_GM300_Control() { Close("GM300", "Alririo_Close_GM300_Control"); }
        public static int Alririo_Get_GM300_Target_HID_Index() { return Target_HID_Index("GM300"); }
        public static void Alririo_Apply_GM300_LED_Light_Effect_Control(int effect, int hid_index) { Send("Alririo_Apply_GM300_LED_Light_Effect_Control", effect, hid_index); }
        public static void Alririo_Apply_GM300_Lighting_Global_Control(int R, int G, int B, int option) { Send("Alririo_Apply_GM300_Lighting_Global_Control", R, G, B, option); }
        #endregion

        #region SubG LED comport
        public static bool Alririo_Init_LED_Comport() { Open("SUBG", "Alririo_Init_LED_Comport"); return Alririo_Is_Device_Connected("SUBG"); }
        public static void Alririo_Close_LED_Comport() { Close("SUBG", "Alririo_Close_LED_Comport"); }
        public static void Alririo_Set_SubG_Profile(int style, int R, int G, int B, int brightness, int speed, int direction, int zone1, int zone2)
        { Send("Alririo_Set_SubG_Profile", style, R, G, B, brightness, speed, direction, zone1, zone2); }
        public static void Apply_to_SubG() { Send("Apply_to_SubG"); }
        #endregion
    }
}
