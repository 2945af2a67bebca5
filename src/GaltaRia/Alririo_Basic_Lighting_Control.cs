/*
 * Opens, blanks and closes connections to several lighting controllers through LED_Control_API,
 * choosing a branch by comparing an integer device code with the constants on
 * AlririoMainLightingApplication; an unmatched code does nothing. It also converts UI levels (1 to
 * 10) into device-specific brightness and speed values, and loads hub LED counts and port on/off
 * flags from the registry into public static fields. Enable_Basic_Lighting_Control fills shared
 * state on CaldeVan.MainWindow: the connected Lumic device count and the HID indexes.
 * Turn_Off_Lighting_Brightness and Disable_Basic_Lighting_Control depend on the Lumic count, so
 * Enable should run first. Disable sends the same blanking command as Turn_Off, waits, then
 * closes.
 */
using System;

namespace GaltaRia
{
    /// <summary>
    /// The class has no instance fields, so every instance reads and writes the same static hub
    /// state and the same MainWindow fields.
    /// </summary>
    class Alririo_Basic_Lighting_Control
    {
        /// <summary>
        /// Milliseconds passed to Thread.Sleep between the last blanking command and the close
        /// call, and after Disable_ENE_HUB_Port_Lighting.
        /// </summary>
        public const int TURN_OFF_LATENCY = 2;

        public const int DEFAULT_HID_INDEX = 0;

        /// <summary>
        /// Lumic_Speed_Level_Mapping compares against the Breathing, Spectrum, Star and Filling
        /// codes to choose its formula; every other code falls to its default formula.
        /// </summary>
        public const int Lighting_Effect_GB100_Static = 0;
                                                                       
        public const int Lighting_Effect_GB100_Breathing = 1;
        public const int Lighting_Effect_GB100_Filling = 2;
        public const int Lighting_Effect_GB100_Motion_point = 3;
        public const int Lighting_Effect_GB100_Shifting = 4;
        public const int Lighting_Effect_GB100_Spectrum = 5;
        public const int Lighting_Effect_GB100_Star = 6;
        public const int Lighting_Effect_GB100_Wave = 7;
        public const int Lighting_Effect_GB100_Zoom = 8;
        public const int Lighting_Effect_GB100_Music = 16;
        public const int Lighting_Effect_All_Sync_Zoom = 99;
        public const int Lighting_Effect_All_Sync_Color_CyCle = 100;
        //For GM310
        public const int Lighting_Effect_GM310_Static = 3;
        public const int Lighting_Effect_GM310_Breathing = 6;
        public const int Lighting_Effect_GM310_Filling = 0;
        public const int Lighting_Effect_GM310_Motion_point = 4;
        public const int Lighting_Effect_GM310_Shifting = 4;
        public const int Lighting_Effect_GM310_Spectrum = 0;
        public const int Lighting_Effect_GM310_Star = 3;
        public const int Lighting_Effect_GM310_Wave = 0;
        public const int Lighting_Effect_GM310_Zoom = 4;
        /// <summary>
        /// Turn_Off_Lighting_Brightness and Disable_Basic_Lighting_Control send this code, with the
        /// GM310 HID index, to blank the GM310. Several other GM310 names above share the values 0,
        /// 3 or 4, so those cannot be told apart by value.
        /// </summary>
        public const int Lighting_Effect_GM310_Disable = 0x08;
        //For GK300
        public const int Lighting_Effect_GK300_Static = 1;
        public const int Lighting_Effect_GK300_Breathing = 0;
        public const int Lighting_Effect_GK300_Filling = 0x0f;
        public const int Lighting_Effect_GK300_Motion_point = 4;
        public const int Lighting_Effect_GK300_Shifting = 1;
        public const int Lighting_Effect_GK300_Spectrum = 1;
        public const int Lighting_Effect_GK300_Star = 1;
        public const int Lighting_Effect_GK300_Wave = 5;
        public const int Lighting_Effect_GK300_Zoom = 1;
        /// <summary>
        /// The K92 device branches send this GK300 code to blank the device.
        /// </summary>
        public const int Lighting_Effect_GK300_Disable = 13;

        public const int Lighting_Effect_GM310_Enable_Color_Control = 0;
        public const int Lighting_Effect_GM310_Disable_Color_Control = 255;

        public const int Lighting_Effect_GM300_Spectrum = 5;
        public const int Lighting_Effect_GM300_Breathing = 6;
        public const int Lighting_Effect_GM300_Flash = 7;
        /// <summary>
        /// The GM300 device branches send this code to blank the device.
        /// </summary>
        public const int Lighting_Effect_GM300_Disable = 8;



        /// <summary>
        /// These are upper caps for the brightness mappings below: USB for Lumic, HUB for HUB,
        /// ENE_EX and ENE_IN for the two ENE mappings. MAX_SPEED is the offset in the Lumic
        /// breathing and spectrum speed formula, and MAX_UI_LEVEL is the special case in the ENE
        /// internal mapping.
        /// </summary>
        public const int MAX_USB_BRIGHTNESS = 115;
        public const int MAX_HUB_BRIGHTNESS = 128;
        public const int MAX_ENE_EX_BRIGHTNESS = 87;
        public const int MAX_ENE_IN_BRIGHTNESS = 115;
        public const int MAX_BRIGHTNESS = 255;
        public const int MAX_SPEED = 255;
        public const int MAX_UI_LEVEL = 10;


        public const int X35_DEFAULT_R = 0x00;
        public const int X35_DEFAULT_G = 200;
        public const int X35_DEFAULT_B = 0xff;
        /// <summary>
        /// Milliseconds waited after connecting the X35 and before closing it. This is longer than
        /// TURN_OFF_LATENCY.
        /// </summary>
        private const int X35_COMMAND_LATENCY = 10;

        /// <summary>
        /// These are bit flags. ALL is LEFT | RIGHT (0x01 | 0x02 = 0x03), and it is the bar
        /// argument sent when the GB300 is blanked.
        /// </summary>
        public const int GB300_LEFT_LIGHT_BAR = 0x01;
        public const int GB300_RIGHT_LIGHT_BAR = 0x02;
        public const int GB300_ALL_LIGHT_BAR = 0x03;


        /// <summary>
        /// GH300 hub state. The strip index 0x1f equals HUB_LIGHT_BAR_1..4 | HUB_LIGHT_LOGO
        /// (0x01|0x02|0x04|0x08|0x10). The port counts and enable flags are passed by ref to the
        /// registry readers below, which overwrite them in place. The logo count is not read from
        /// the registry.
        /// </summary>
        public static int GH300_LED_Strip_Index = 0x1f;
        public static bool GH300_IsPort1_Enabled = true;
        public static bool GH300_IsPort2_Enabled = true;
        public static bool GH300_IsPort3_Enabled = true;
        public static bool GH300_IsPort4_Enabled = true;
        public static bool GH300_IsLOGO_Enabled = true;
        public static int GH300_LED_Num_Port1 = 15;
        public static int GH300_LED_Num_Port2 = 15;
        public static int GH300_LED_Num_Port3 = 15;
        public static int GH300_LED_Num_Port4 = 15;
        public static int GH300_LED_Num_LOGO = 0x0c;
        public static int GH300_LED_Num_ALL = 0x0f;
        public static int GH300_LED_Num_Current = 0x0f;
        public static int GH300_LED_MAX_Num = 0x78;
        public const int GB300_MAX_LED_NUM = 20;
        public const int GK300_MAX_BRIGHTNESS_LEVEL = 3;
        public const int GM310_MAX_BRIGHTNESS_LEVEL = 3;





        /// <summary>
        /// CG437K hub state. The strip index 0x0f covers the four bars without the logo bit, but
        /// the registry status reader still loads a logo flag for it.
        /// </summary>
        public static int CG437K_LED_Strip_Index = 0x0f;
        public static bool CG437K_IsPort1_Enabled = true;
        public static bool CG437K_IsPort2_Enabled = true;
        public static bool CG437K_IsPort3_Enabled = true;
        public static bool CG437K_IsPort4_Enabled = true;
        public static bool CG437K_IsLOGO_Enabled = true;
        public static int CG437K_LED_Num_Port1 = 15;
        public static int CG437K_LED_Num_Port2 = 15;
        public static int CG437K_LED_Num_Port3 = 15;
        public static int CG437K_LED_Num_Port4 = 15;
        public static int CG437K_LED_Num_ALL = 0x0f;
        public static int CG437K_LED_Num_Current = 0x0f;
        public static int CG437K_LED_MAX_Num = 0x78;



        /// <summary>
        /// Three-port hub state. It is loaded from the registry when the device name matches
        /// Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0. The strip index 0x07 covers bars
        /// 1 to 3.
        /// </summary>
        public static int XBXV273U_LED_Strip_Index = 0x07;
        public static bool XBXV273U_IsPort1_Enabled = true;
        public static bool XBXV273U_IsPort2_Enabled = true;
        public static bool XBXV273U_IsPort3_Enabled = true;
        public static int XBXV273U_LED_Num_Port1 = 46;
        public static int XBXV273U_LED_Num_Port2 = 15;
        public static int XBXV273U_LED_Num_Port3 = 15;
        public static int XBXV273U_LED_Num_ALL = 0x0f;
        public static int XBXV273U_LED_Num_Current = 0x0f;
        public static int XBXV273U_LED_MAX_Num = 0x78;

        /// <summary>
        /// The default equals the first name that both registry methods compare against.
        /// </summary>
        public static string Current_Lighting_Hub_Name = "CG437K P";

        /// <summary>
        /// 0x78 (120) is the LED count sent when the GH300, CG437K and XV273U hubs are blanked. It
        /// equals each hub's *_LED_MAX_Num field.
        /// </summary>
        public const int HUB_MAX_LED_NUM = 0x78;
        public const int HUB_MIN_LED_NUM = 0;

        /// <summary>
        /// These are one-bit masks, combined with | to select bars. GH300_LIGHT_ALL (0x1f) selects
        /// all four bars plus the logo. CG437K_LIGHT_ALL (0x0f) selects the four bars only.
        /// </summary>
        public const int HUB_LIGHT_BAR_1 = 0x01;
        public const int HUB_LIGHT_BAR_2 = 0x02;
        public const int HUB_LIGHT_BAR_3 = 0x04;
        public const int HUB_LIGHT_BAR_4 = 0x08;
        public const int HUB_LIGHT_LOGO = 0x10;
        public const int GH300_LIGHT_ALL = 0x1f;

        public const int CG437K_LIGHT_ALL = 0x0f;

        /// <summary>
        /// These use the same bit values as HUB_LIGHT_BAR_1..3. ALL = 0x01|0x02|0x04 = 0x07.
        /// </summary>
        public const int XBXV273U_LIGHT_BAR_1 = 0x01;
        public const int XBXV273U_LIGHT_BAR_2 = 0x02;
        public const int XBXV273U_LIGHT_BAR_3 = 0x04;
        public const int XBXV273U_LIGHT_ALL = 0x07;

        public const bool ENABLE_BRIGHTNESS_MAPPING = true;
        public const bool DISABLE_BRIGHTNESS_MAPPING = false;


        /// <summary>
        /// Opens the controller for one device code. For GM310, K92 and GM300 it also stores the
        /// HID index on MainWindow. For Lumic it stores the connected count that later per-device
        /// loops use.
        /// </summary>
        public void Enable_Basic_Lighting_Control(int Lighting_Device) {

            if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC)
            {
                // Closing, waiting 2 ms, then connecting means a repeated call first closes the
                // existing connection before opening a new one.
                LED_Control_API.Alririo_Close_Lumic_Control();
                System.Threading.Thread.Sleep(2);
                LED_Control_API.Alririo_Connect_to_Lumic_Control();
                // This count bounds the loops in Turn_Off_Lighting_Brightness and
                // Disable_Basic_Lighting_Control. If it is 0, those loops send nothing.
                CaldeVan.MainWindow.Num_of_GB100 = LED_Control_API.Alririo_Get_Connect_Lumic_Count();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_X35)
            {
                LED_Control_API.Alririo_Connect_to_X35_Controller();
                // Waits X35_COMMAND_LATENCY (10 ms) after connecting before two-region control is
                // switched on with argument 0. X35_Enabled_Region_Control makes the same call with
                // 20 ms waits.
                System.Threading.Thread.Sleep(X35_COMMAND_LATENCY);
                LED_Control_API.Alririo_Apply_X35_Enable_Two_Region_Control(0);
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GH300){
                LED_Control_API.Alririo_Connect_to_GH300_Controller();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GM310){
                LED_Control_API.Alririo_Connect_to_GM310_Controller();
                // This stored index is not read by the turn-off paths below; they ask
                // LED_Control_API for the index again.
                CaldeVan.MainWindow.HID_Index_of_GM310 = LED_Control_API.Alririo_Get_GM310_Target_HID_Index();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_K92){
                LED_Control_API.Alririo_Connect_to_K92_Controller();
                CaldeVan.MainWindow.HID_Index_of_GK300 = LED_Control_API.Alririo_Get_K92_Target_HID_Index();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GM300){
                LED_Control_API.Alririo_Connect_to_GM300_Controller();
                CaldeVan.MainWindow.HID_Index_of_GM300 = LED_Control_API.Alririo_Get_GM300_Target_HID_Index();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GB300)
            {
                // GB300 uses the same close, wait 2 ms, connect order as the Lumic branch.
                LED_Control_API.Alririo_Close_GB300_Control();
                System.Threading.Thread.Sleep(2);
                LED_Control_API.Alririo_Connect_to_GB300_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_CG437K){
                LED_Control_API.Alririo_Connect_to_CG437K_Controller();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_XV273U)
            {
                LED_Control_API.Alririo_Connect_to_XV273US_Controller();
            }
        }
        /// <summary>
        /// Sends all-zero colour and brightness but keeps the connection open. Use
        /// Disable_Basic_Lighting_Control to also close it.
        /// </summary>
        public void Turn_Off_Lighting_Brightness(int Lighting_Device)
        {
            if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC)
            {
                // Sends one all-zero global command per connected Lumic device; the loop index is
                // the device select argument. The loop relies on Num_of_GB100 having been set by
                // Enable_Basic_Lighting_Control.
                for (int i = 0; i < CaldeVan.MainWindow.Num_of_GB100; i++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, 0, 0, 0, 0, 0, 0, 0, i);
               }
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_X35)
            {
                // Argument order matches Set_Lighting_Global_Control's X35 call (R, G, B for two
                // regions, then 0), so both regions get black.
                LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GH300){
                // Mask 0x1f selects all four bars and the logo, with the LED count of 120. All
                // colour, brightness and effect values are zero.
                LED_Control_API.Alririo_Apply_GH300_Globa_Control(HUB_LIGHT_BAR_1 | HUB_LIGHT_BAR_2 | HUB_LIGHT_BAR_3 | HUB_LIGHT_BAR_4 | HUB_LIGHT_LOGO, HUB_MAX_LED_NUM, 0,0,0,0,0,0,0,0,0);
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GM310){
                // GM310, K92 and GM300 are not sent colour values here; each gets its Disable
                // effect code with a freshly queried HID index.
                LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Lighting_Effect_GM310_Disable, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_K92){
                LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control(Lighting_Effect_GK300_Disable, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GM300){
                LED_Control_API.Alririo_Apply_GM300_LED_Light_Effect_Control(Lighting_Effect_GM300_Disable, LED_Control_API.Alririo_Get_GM300_Target_HID_Index());
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GB300){
                // GB300 takes 0 first and the both-bars mask 0x03 second.
                LED_Control_API.Alririo_Apply_GB300_Global_Control(0, GB300_ALL_LIGHT_BAR, 0, 0, 0, 0, 0, 0, 0, 0);
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_CG437K){
                // CG437K is blanked with its four-bar mask 0x0f; the XV273U branch below uses
                // 0x07.
                LED_Control_API.Alririo_Apply_CG437K_Globa_Control(CG437K_LIGHT_ALL, HUB_MAX_LED_NUM, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_XV273U)
            {
                LED_Control_API.Alririo_Apply_XV273US_Global_Control(XBXV273U_LIGHT_ALL, HUB_MAX_LED_NUM, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// For each device, this sends the same blanking command as Turn_Off_Lighting_Brightness,
        /// waits, then closes that device's connection. Commands after this need another
        /// Enable_Basic_Lighting_Control call to reopen the connection.
        /// </summary>
        public void Disable_Basic_Lighting_Control(int Lighting_Device) {

            if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC)
            {
                for (int i = 0; i < CaldeVan.MainWindow.Num_of_GB100; i++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, 0, 0, 0, 0, 0, 0, 0, i);
                }
                // The wait separates the last blanking write from closing the connection. The
                // Lumic close happens once, after all devices in the loop are blanked.
                System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
                LED_Control_API.Alririo_Close_Lumic_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_X35)
            {
                LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00);
                // X35 uses its own 10 ms latency instead of TURN_OFF_LATENCY.
                System.Threading.Thread.Sleep(X35_COMMAND_LATENCY);
                LED_Control_API.Alririo_Close_X35_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GH300){
                LED_Control_API.Alririo_Apply_GH300_Globa_Control(HUB_LIGHT_BAR_1 | HUB_LIGHT_BAR_2 | HUB_LIGHT_BAR_3 | HUB_LIGHT_BAR_4 | HUB_LIGHT_LOGO, HUB_MAX_LED_NUM, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
                LED_Control_API.Alririo_Close_GH300_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GM310){
                LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Lighting_Effect_GM310_Disable, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
                LED_Control_API.Alririo_Close_GM310_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_K92){
                LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control(Lighting_Effect_GK300_Disable, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
                System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
                LED_Control_API.Alririo_Close_K92_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GM300){
                LED_Control_API.Alririo_Apply_GM300_LED_Light_Effect_Control(Lighting_Effect_GM300_Disable, LED_Control_API.Alririo_Get_GM300_Target_HID_Index());
                System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
                LED_Control_API.Alririo_Close_GM300_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_GB300){
                // GB300 alone waits an extra 5 ms before its blanking command.
                System.Threading.Thread.Sleep(5);
                LED_Control_API.Alririo_Apply_GB300_Global_Control(0, GB300_ALL_LIGHT_BAR, 0, 0, 0, 0, 0, 0, 0, 0);
                System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
                LED_Control_API.Alririo_Close_GB300_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_CG437K){
                LED_Control_API.Alririo_Apply_CG437K_Globa_Control(CG437K_LIGHT_ALL, HUB_MAX_LED_NUM, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
                LED_Control_API.Alririo_Close_CG437K_Control();
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_XV273U){
                LED_Control_API.Alririo_Apply_XV273US_Global_Control(XBXV273U_LIGHT_ALL, HUB_MAX_LED_NUM, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
                LED_Control_API.Alririo_Close_XV273US_Control();
            }
        }
        /// <summary>
        /// Port_Num is used as the bar mask, not as an index. For example, XBXV273U_LIGHT_BAR_2
        /// (0x02) blanks only port 2, and 0x07 blanks all three. It always goes through the XV273US
        /// API and leaves the connection open; the 2 ms wait spaces out consecutive calls.
        /// </summary>
        public void Disable_ENE_HUB_Port_Lighting(int Port_Num)
        {
            LED_Control_API.Alririo_Apply_XV273US_Global_Control(Port_Num, HUB_MAX_LED_NUM, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            System.Threading.Thread.Sleep(TURN_OFF_LATENCY);
        }

        /// <summary>
        /// Only the Lumic and X35 codes are handled; other device codes send nothing. For Lumic,
        /// every argument is passed through, and HID_device_select picks one of the connected
        /// devices (0 to Num_of_GB100 - 1). For X35, only R, G and B are used, repeated for both
        /// regions; style, brightness, speed, direction and duration are ignored.
        /// </summary>
        public void Set_Lighting_Global_Control(int Lighting_Device, int lighting_style, int R, int G, int B, int Brightness, int Speed, int Direction, int Duration, int HID_device_select)
        {
            if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC)
            {
                LED_Control_API.Alririo_Apply_Lumic_Global_Control(
                lighting_style,
                R,
                G,
                B,
                Brightness,
                Speed,
                Direction,
                Duration,
                HID_device_select);
            }else if (Lighting_Device == AlririoMainLightingApplication.LIGHTING_DEVICE_X35)
            {

            LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(
                R,
                G,
                B,
                R,
                G,
                B,
                0);
            }
        }  
        
        /// <summary>
        /// Higher UI levels give smaller values, and results are not clamped. Breathing and
        /// Spectrum give 255 - 18L (L=5 gives 165, L=10 gives 75). Star gives 150 - 13L (L=10 gives
        /// 20). Filling gives 12 - L (L=10 gives 2). Any other effect gives 25 - 2L (L=10 gives 5,
        /// L=13 gives -1).
        /// </summary>
        public int Lumic_Speed_Level_Mapping (int lighting_effect, int UI_Speed_Level)
        {
            int real_speed = 0;
            if ((lighting_effect == Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Breathing) ||
                (lighting_effect == Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Spectrum))
            {
                real_speed = UI_Speed_Level * (-18) + (MAX_SPEED );  
            }
            else if (Lighting_Effect_GB100_Star == lighting_effect)
            {
                real_speed = 150 - UI_Speed_Level * 13;
            }
            else if (Lighting_Effect_GB100_Filling == lighting_effect)
            {
                real_speed = 12 - UI_Speed_Level;
            }else
            {
                real_speed = 25 - UI_Speed_Level * 2;
            }

            return real_speed;
        }

        /// <summary>
        /// Computes 10L + 15, capped at 115. L=5 gives 65, L=10 gives exactly 115, and L=11 gives
        /// 125, capped to 115. There is no lower bound: L=0 gives 15.
        /// </summary>
        public int Lumic_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int real_brightness = UI_Brightness_Level * 10 + 15;

            if (real_brightness >= MAX_USB_BRIGHTNESS)
            {
                return MAX_USB_BRIGHTNESS;
            }else
            {
                return real_brightness;
            }
        }

        /// <summary>
        /// Computes 12L + 8, capped at 128. L=5 gives 68, and L=10 reaches exactly 128.
        /// </summary>
        public int HUB_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int real_brightness = UI_Brightness_Level * 12 + 8;

                if (real_brightness >= Alririo_Basic_Lighting_Control.MAX_HUB_BRIGHTNESS)
                {
                    return MAX_HUB_BRIGHTNESS;
                }
                else
                {
                    return real_brightness;
                }
        }

        /// <summary>
        /// Level 10 first sets 255, which the cap then reduces to 115. That is the same as 10*10 +
        /// 15, so the special case changes nothing. L=9 gives 105; levels above 10 also cap at 115.
        /// </summary>
        public int ENE_Internal_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int real_brightness = 0xff;
            if (UI_Brightness_Level == MAX_UI_LEVEL)
            {
                real_brightness = 0xff;
            }else
            { 
                 real_brightness = UI_Brightness_Level * 10 + 15;
            }

            if (real_brightness >= MAX_ENE_IN_BRIGHTNESS)
            {
                return MAX_ENE_IN_BRIGHTNESS;
             }
            else
            {
                return real_brightness;
            }
        }
        /// <summary>
        /// Computes 8L + 7, capped at 87. L=5 gives 47, and L=10 reaches exactly 87.
        /// </summary>
        public int ENE_External_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int real_brightness = UI_Brightness_Level * 8 + 7;
            
            if (real_brightness >= MAX_ENE_EX_BRIGHTNESS)
            {
                return MAX_ENE_EX_BRIGHTNESS;
            }
            else
            {
                return real_brightness;
            }
        }

        /// <summary>
        /// Computes 260 - 25L, floored at 0. L=1 gives 235, L=10 gives 10, and L=11 gives -15,
        /// floored to 0.
        /// </summary>
        public int HUB_Speed_Level_Mapping(int UI_Speed_Level)
        {
            int real_speed = 260 - UI_Speed_Level * 25;
            if (real_speed <= 0)
            {
                return 0;
            }
            else
            {
                return real_speed;
            }
        }

        /// <summary>
        /// Computes 45 - 4L, floored at 0. L=10 gives 5, and L=12 gives -3, floored to 0.
        /// </summary>
        public int ENE6K7752UA0_Speed_Level_Mapping(int UI_Speed_Level)
        {
            int real_speed = 45 - UI_Speed_Level * 4;
            if (real_speed <= 0)
            {
                return 0;
            }
            else
            {
                return real_speed;
            }
        }

        /// <summary>
        /// Returns 0 to 3, which matches GK300_MAX_BRIGHTNESS_LEVEL. Level 1 gives 0, 2 to 3 give
        /// 1, and 4 to 5 give 2. Every other level, including 0 and negatives, gives 3.
        /// </summary>
        public int GK300_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int real_brightness = 0;

            if (UI_Brightness_Level == 1)
            {
                real_brightness = 0;
            }else if((UI_Brightness_Level >= 2) && (UI_Brightness_Level < 4) )
            {
                real_brightness = 1;
            }else if ((UI_Brightness_Level >= 4) && (UI_Brightness_Level < 6))
            {
                real_brightness = 2;
            }else if ((UI_Brightness_Level >= 6) && (UI_Brightness_Level < 8))
            {
                real_brightness = 3;
            }else
            {
                real_brightness = 3;
            }

            return real_brightness;
        }

        /// <summary>
        /// Level 1 gives 4, 2 to 3 give 0, 4 to 5 give 1, and 6 to 7 give 2. Every other level,
        /// including 8 and up, 0 and negatives, gives 3. So level 1 maps above every other level.
        /// </summary>
        public int GM310_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int real_brightness = 0;

            if (UI_Brightness_Level == 1)
            {
                real_brightness = 4;
            }
            else if ((UI_Brightness_Level >= 2) && (UI_Brightness_Level < 4))
            {
                real_brightness = 0;
            }
            else if ((UI_Brightness_Level >= 4) && (UI_Brightness_Level < 6))
            {
                real_brightness = 1;
            }
            else if ((UI_Brightness_Level >= 6) && (UI_Brightness_Level < 8))
            {
                real_brightness = 2;
            }
            else
            {
                real_brightness = 3;
            }

            return real_brightness;
        }
        /// <summary>
        /// Higher UI levels give smaller values: 1 to 3 give 2, 4 to 6 give 1, and everything else,
        /// including 7 and up, 0 and negatives, gives 0.
        /// </summary>
        public int GM310_Speed_Level_Mapping(int UI_Speed_Level)
        {
            int real_speed = 0;
            if ((UI_Speed_Level >= 1) && (UI_Speed_Level < 4))
            {
                real_speed = 2;
            }
            else if ((UI_Speed_Level >= 4) && (UI_Speed_Level < 7))
            {
                real_speed = 1;
            }
            else
            {
                real_speed = 0;
            }
            return real_speed;
        }

        public bool Enable_SubG_control()
        { 
                // Passes through the API's success flag for opening the comport.
                return LED_Control_API.Alririo_Init_LED_Comport();
        }

        /// <summary>
        /// The profile is stored first and then applied. Apply_to_SubG must come after
        /// Alririo_Set_SubG_Profile.
        /// </summary>
        public void SubG_Control_Set_Profile(int light_style, int R, int G, int B, int brightness, int speed, int direction, int zone1, int zone2)
        {
            LED_Control_API.Alririo_Set_SubG_Profile(light_style, R, G, B, brightness, speed, direction, 1, 0);
            LED_Control_API.Apply_to_SubG();
        }

        /// <summary>
        /// Closes the comport opened through Enable_SubG_control.
        /// </summary>
        public void Disable_SubG_control()
        {
            LED_Control_API.Alririo_Close_LED_Comport();
        }

        /// <summary>
        /// Waits 20 ms both before and after enabling two-region control, so the call is spaced
        /// from neighbouring X35 commands.
        /// </summary>
        public void X35_Enabled_Region_Control()
        {
            System.Threading.Thread.Sleep(20);
            LED_Control_API.Alririo_Apply_X35_Enable_Two_Region_Control(0);
            System.Threading.Thread.Sleep(20);
        }

        /// <summary>
        /// Device names are compared without case. A name that matches no branch leaves every count
        /// unchanged. When the registry has no value, the result depends on
        /// Alririo_Get_Hub_LED_Num_from_Registry.
        /// </summary>
        public void Get_Hub_LED_Num_From_Registry(String device_name)
        {
            if (String.Compare(device_name, "CG437K P", true) == 0)
            {
                // Each ref argument lets the registry reader overwrite the static count directly.
                // CG437K and GH300 read ports 1 to 4; the model-name branch reads ports 1 to 3.
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 1, ref CG437K_LED_Num_Port1);
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 2, ref CG437K_LED_Num_Port2);
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 3, ref CG437K_LED_Num_Port3);
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 4, ref CG437K_LED_Num_Port4);
            }else if (String.Compare(device_name, "GH300", true) == 0)
            {
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 1, ref GH300_LED_Num_Port1);
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 2, ref GH300_LED_Num_Port2);
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 3, ref GH300_LED_Num_Port3);
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 4, ref GH300_LED_Num_Port4);
            }else if (String.Compare(device_name, Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0)
            {
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 1, ref XBXV273U_LED_Num_Port1);
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 2, ref XBXV273U_LED_Num_Port2);
                AlririoReadWriteRegistry.Alririo_Get_Hub_LED_Num_from_Registry(device_name, 3, ref XBXV273U_LED_Num_Port3);
            }
        }


        /// <summary>
        /// Matches names the same way as Get_Hub_LED_Num_From_Registry; a name that matches no
        /// branch leaves every flag unchanged.
        /// </summary>
        public void Get_Hub_Port_Status_From_Registry(String device_name)
        {
            if (String.Compare(device_name, "CG437K P", true) == 0)
            {
                // Index 0 stands for the logo flag, and 1 to 4 for the bar ports. The three-port
                // branch reads no logo flag.
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 1, ref CG437K_IsPort1_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 2, ref CG437K_IsPort2_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 3, ref CG437K_IsPort3_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 4, ref CG437K_IsPort4_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 0, ref CG437K_IsLOGO_Enabled);
            }
            else if (String.Compare(device_name, "GH300", true) == 0)
            {
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 1, ref GH300_IsPort1_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 2, ref GH300_IsPort2_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 3, ref GH300_IsPort3_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 4, ref GH300_IsPort4_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 0, ref GH300_IsLOGO_Enabled);
            }
            else if (String.Compare(device_name, Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0)
            {
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 1, ref XBXV273U_IsPort1_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 2, ref XBXV273U_IsPort2_Enabled);
                AlririoReadWriteRegistry.Alririo_Get_Hub_Port_Status_from_Registry(device_name, 3, ref XBXV273U_IsPort3_Enabled);
            }
        }
    } }
