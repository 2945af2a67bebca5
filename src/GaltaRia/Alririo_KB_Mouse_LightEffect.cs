/*
 * Runs one animated lighting effect at a time on a background thread and sends its colours to
 * whichever RGB devices are enabled. KB_Mouse_Lighting_Effect maps a style number to a loop and
 * starts it. The loops repeat while the static is_control_light flag stays true. On each frame
 * they read the public colour fields and enable flags, send commands through LED_Control_API, and
 * then sleep for a delay taken from the UI speed level. Stop_Light_Proc clears that flag and ends
 * the thread, so it belongs before any new effect is started. Helper methods turn whole-buffer,
 * per-row and per-key requests into offset-and-length writes for the K92 and GM310 buffers, and
 * stage mouse colours in member arrays; a separate Mouse_AYY_ group stages GM310 effect, colour,
 * brightness and speed values and sends them together.
 */
namespace GaltaRia
{
    using System;
    using System.Threading;

    /// <summary>
    /// Colours, enable flags and scratch arrays belong to each instance, but the run flag and the
    /// thread handle are static. A single stop signal and a single handle therefore govern the
    /// effect threads started from every instance.
    /// </summary>
    class Alririo_KB_Mouse_LightEffect
    {
        /// <summary>
        /// Used by the breathing and colour-cycle loops. They convert the user colour to HSV and
        /// back with a new value, so hue and saturation follow the user's colour while only the
        /// value channel changes.
        /// </summary>
        Alririo_ColorSpace_Convert ColorSpace_Convert = new Alririo_ColorSpace_Convert();
        /// <summary>
        /// This instance serves only the GM310 brightness and speed mappings in the Mouse_AYY_
        /// setters. Port flags, LED counts and effect codes are static members read through the
        /// type name.
        /// </summary>
        Alririo_Basic_Lighting_Control Basic_Lighting_Control = new Alririo_Basic_Lighting_Control();

        /// <summary>
        /// Static, so every instance and every effect thread reads the same flag. Setting it false
        /// ends a loop at its next while check, after that frame's writes and sleep have finished.
        /// value_change_increase holds the ramp direction of the motion-point loop.
        /// </summary>
        static bool is_control_light = true, value_change_increase = false;
        /// <summary>
        /// Shared scratch counter. The shifting, zoom and motion-point loops keep their frame step
        /// here, while the GB100 loops, the star loop and the GM310 sweep overwrite it freely, so
        /// its value means nothing between methods.
        /// </summary>
        int index;

        public static int speed_level = 10;

        /// <summary>
        /// Style numbers 0 to 8 select the loop in KB_Mouse_Lighting_Effect. The same order indexes
        /// GM310_Effect_of_Style in Mouse_AYY_StyleEffect.
        /// </summary>
        const int
            Style_Static = 0,
            Style_Breathing = 1,
            Style_Filling = 2,
            Style_MotionPoint = 3,
            Style_Shifting = 4,
            Style_Spectrum = 5,
            Style_Star = 6,
            Style_Wave = 7,
            Style_Zoom = 8;

        /// <summary>
        /// One past Style_Zoom, so it has no branch in KB_Mouse_Lighting_Effect and falls outside
        /// GM310_Effect_of_Style, where Mouse_AYY_StyleEffect ignores it.
        /// </summary>
        public const int Music_Breath = 9;

        public static double bri_interval = 0.01;

        /// <summary>
        /// Colour staging for the first 18 GM310 LEDs. Apply_AYY_Mouse and Set_Mouse_Color_ALL send
        /// it as a 54-byte block from offset 0.
        /// </summary>
        int[] Mouse_R = new int[18];
        int[] Mouse_G = new int[18];
        int[] Mouse_B = new int[18];

        /// <summary>
        /// Staging for the LED after those 18. Only element 0 is ever written, and it is sent as a
        /// second block starting at offset 0x36 (54).
        /// </summary>
        int[] Mouse_R1 = new int[18];
        int[] Mouse_G1 = new int[18];
        int[] Mouse_B1 = new int[18];

        /// <summary>
        /// Never assigned in this class, so both stay 0 and the first mouse block always starts at
        /// offset 0.
        /// </summary>
        int Mouse_High_byte;
        int Mouse_Low_byte;
        /// <summary>
        /// Byte length of each mouse block: 18 LEDs times 3 colour bytes.
        /// </summary>
        int Mouse_Length = 54;

        /// <summary>
        /// User colour, read afresh on every frame by the static, breathing, shifting, star and
        /// zoom loops. A change from another thread shows on the next frame without restarting the
        /// effect.
        /// </summary>
        public int Color_R;
        public int Color_G;
        public int Color_B;

        /// <summary>
        /// Seven RGB triples indexed together. Start_K92_Color_Cycle_with_Breath takes the hue of
        /// one entry per breath cycle.
        /// </summary>
        int[] Rainbow_R = new int[7] { 255, 255, 255, 0, 0, 0, 255 };
        int[] Rainbow_G = new int[7] { 0, 125, 255, 255, 0, 255, 0 };
        int[] Rainbow_B = new int[7] { 0, 0, 0, 0, 255, 255, 255 };
        int[] Spectrum_HueValue = new int[] { 0, 30, 60, 120, 240, 270, 300 };

        public int SubB_Zoom_Latency = 10;

        /// <summary>
        /// Milliseconds paused around device writes in the loops, so consecutive commands to a
        /// device are spaced by this delay.
        /// </summary>
        const int USB_COMMAND_LATENCY = 2;

        /// <summary>
        /// Per-device switches checked on every frame. A device whose flag is false gets no command
        /// from any loop, and a flag flipped while a loop runs takes effect on its next frame.
        /// </summary>
        public bool IsEnable_GM310;
        public bool IsEnable_GK300;
        public bool IsEnable_GB100;
        public bool IsEnable_GH300;
        public bool IsEnable_GM300;
        public bool IsEnable_X35;
        public bool IsEnable_GB300;
        public bool IsEnable_CG437K;
        public bool IsEnable_XBXV273U;

        public static int light_delaytime = 1;

        /// <summary>
        /// Zero, so Thread.Sleep(COMMAND_LATENCY) in the zoom loop only gives up the rest of the
        /// time slice instead of waiting.
        /// </summary>
        const int COMMAND_LATENCY = 0;
        const double USB20_POWER_GAIN_LIMIT = 0.45;

        /// <summary>
        /// Static handle of the most recently started effect thread, shared by all instances. Each
        /// KB_Mouse_Lighting_Effect call replaces it, and Stop_Light_Proc clears it only while that
        /// thread is still alive.
        /// </summary>
        static Thread Lighting_Thread;

        /// <summary>
        /// Filled by RgbToHsv in both the breathing loop and the colour-cycle loop.
        /// </summary>
        double Color_HSV_H;
        double Color_HSV_S;
        double Color_HSV_V;

        /// <summary>
        /// Number of LEDs held in Mouse_R. Set_Mouse_Color_Individual routes index 18 and above to
        /// Mouse_R1.
        /// </summary>
        const int GM310_LED_Numbers = 18;

        /// <summary>
        /// Three contiguous GM310 blocks at 3 bytes per LED: nine LEDs at 0 (27 bytes), one at 27
        /// (3 bytes) and nine at 30 (27 bytes). They end at byte 57, which is 19 LEDs.
        /// </summary>
        const int GM310_LED_0_to_8_Hi_Byte = 0;
        const int GM310_LED_0_to_8_Low_Byte = 0;
        const int GM310_LED_0_to_8_Length = 27;

        const int GM310_LED_9_to_9_Hi_Byte = 0;
        const int GM310_LED_9_to_9_Low_Byte = 27;
        const int GM310_LED_9_to_9_Length = 3;

        const int GM310_LED_10_to_18_Hi_Byte = 0;
        const int GM310_LED_10_to_18_Low_Byte = 30;
        const int GM310_LED_10_to_18_Length = 27;

        /// <summary>
        /// Breathing level from 0 to 1. Because it is a field, a restarted breathing loop resumes
        /// from its last level, though its direction always restarts upward.
        /// </summary>
        double Breath_Intensity;
        /// <summary>
        /// Hue in degrees, kept between runs so a restarted spectrum continues from where it
        /// stopped.
        /// </summary>
        double Spectrum_Hue;

        /// <summary>
        /// One degree per frame, so a full rainbow takes 360 frames. At a 3 ms sleep per frame that
        /// is about 1.08 s, plus the time spent on device writes.
        /// </summary>
        const double COLOR_HUE_STEP = 1;

        /// <summary>
        /// Largest LED count among each device's enabled ports. The breathing and spectrum loops
        /// recompute these at their start to size the per-LED arrays.
        /// </summary>
        int GH300_MAX_LED_Num = 0;
        int CG437K_MAX_LED_Num = 0;
        int XBXV273U_MAX_LED_Num = 0;

        /// <summary>
        /// Starts the loop for a style number on a new background thread. Callers must pass 0 to 8;
        /// any other value, Music_Breath included, skips every branch and leaves Lighting_Thread
        /// holding the previous thread or null for the two lines after the chain. This method sets
        /// the shared flag true, so an earlier effect thread that was not stopped keeps running
        /// alongside the new one.
        /// </summary>
        public void KB_Mouse_Lighting_Effect(int light_effect_index)
        {
            is_control_light = true;

            if (light_effect_index == Style_Static)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_Static_Proc));
            }
            else if (light_effect_index == Style_Breathing)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_Breath_Proc));
            }
            else if (light_effect_index == Style_Shifting)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_Shifting_Proc));
            }
            else if (light_effect_index == Style_Star)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_Star_Proc));
            }
            else if (light_effect_index == Style_MotionPoint)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_MotionPoint_Proc));
            }
            else if (light_effect_index == Style_Filling)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_Filling_Proc));
            }
            else if (light_effect_index == Style_Spectrum)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_Spectrum_Proc));
            }
            else if (light_effect_index == Style_Wave)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_Wave_Proc));
            }
            else if (light_effect_index == Style_Zoom)
            {
                Lighting_Thread = new Thread(new ThreadStart(KB_Mouse_Zoom_Proc));
            }

            // A background thread does not keep the process alive, so the effect loop ends with
            // the application.
            Lighting_Thread.IsBackground = true;
            Lighting_Thread.Start();

        }
        /// <summary>
        /// Clears the shared flag so loops stop after their current frame, then aborts the thread
        /// if it is still running and drops the handle. A thread that has already finished keeps
        /// its handle.
        /// </summary>
        public void Stop_Light_Proc()
        {
            if (Lighting_Thread != null)
            {
                is_control_light = false;

                if (Lighting_Thread.IsAlive)
                {
                    Lighting_Thread.Abort();
                    Lighting_Thread = null;
                }
            }
        }

        /// <summary>
        /// Reports false when no effect thread was ever started; otherwise it reports the IsAlive
        /// state of the last one started.
        /// </summary>
        public bool Is_Light_Alive()
        {
            if (Lighting_Thread != null)
            {
                is_control_light = false;

                if (Lighting_Thread.IsAlive)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }
        public void KB_Mouse_Filling_Proc()
        {

        }

        public void KB_Mouse_Wave_Proc()
        {
            if (IsEnable_GK300)
            {
                LED_Control_API.Alririo_Apply_GK300_Light_Bar_Color(0, 0, 0, CaldeVan.MainWindow.HID_Index_of_GK300);
            }
        }
        /// <summary>
        /// Resends the user colour to the GM300 as one global command every 500 ms, so colour edits
        /// appear within half a second. No other device is written by this loop.
        /// </summary>
        public void KB_Mouse_Static_Proc()
        {
            while (is_control_light)
            {
                if (IsEnable_GM300)
                {
                    LED_Control_API.Alririo_Apply_GM300_Lighting_Global_Control(Color_R, Color_G, Color_B, CaldeVan.MainWindow.HID_Index_of_GM300);
                }

                Thread.Sleep(500);
            }
        }
        /// <summary>
        /// Fades the user colour up and down on every enabled device. Each frame moves the level by
        /// 0.02 and keeps the hue and saturation of Color_R/G/B. The value becomes the level times
        /// the current-to-maximum brightness ratio. About 50 frames carry the level from 0 to 1 and
        /// about 50 bring it back.
        /// </summary>
        public void KB_Mouse_Breath_Proc()
        {
            bool up = true;

            int Curr_Color_R = 0;
            int Curr_Color_G = 0;
            int Curr_Color_B = 0;

            // The GH300 arrays are sized to the largest enabled port, logo included, because each
            // port write below sends its own count from the same arrays. With no port enabled the
            // arrays are empty and nothing is filled.
            GH300_MAX_LED_Num = 0;
            if (Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port1);
            }

            if (Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port2);
            }

            if (Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port3);
            }

            if (Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port4);
            }

            if (Alririo_Basic_Lighting_Control.GH300_IsLOGO_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_LOGO);
            }

            int[] LED_R_GH300 = new int[GH300_MAX_LED_Num];
            int[] LED_G_GH300 = new int[GH300_MAX_LED_Num];
            int[] LED_B_GH300 = new int[GH300_MAX_LED_Num];


            // Same sizing for CG437K over four ports and, after it, for XBXV273U over three ports.
            CG437K_MAX_LED_Num = 0;

            if (Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled)
            {
                CG437K_MAX_LED_Num = Math.Max(CG437K_MAX_LED_Num, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1);
            }

            if (Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled)
            {
                CG437K_MAX_LED_Num = Math.Max(CG437K_MAX_LED_Num, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port2);
            }

            if (Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled)
            {
                CG437K_MAX_LED_Num = Math.Max(CG437K_MAX_LED_Num, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port3);
            }

            if (Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled)
            {
                CG437K_MAX_LED_Num = Math.Max(CG437K_MAX_LED_Num, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4);
            }

            int[] LED_R_CG437K = new int[CG437K_MAX_LED_Num];
            int[] LED_G_CG437K = new int[CG437K_MAX_LED_Num];
            int[] LED_B_CG437K = new int[CG437K_MAX_LED_Num];

            XBXV273U_MAX_LED_Num = 0;
            if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort1_Enabled)
            {
                XBXV273U_MAX_LED_Num = Math.Max(XBXV273U_MAX_LED_Num, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1);
            }

            if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled)
            {
                XBXV273U_MAX_LED_Num = Math.Max(XBXV273U_MAX_LED_Num, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port2);
            }

            if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled)
            {
                XBXV273U_MAX_LED_Num = Math.Max(XBXV273U_MAX_LED_Num, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port3);
            }

            int[] LED_R_XBXV273U = new int[XBXV273U_MAX_LED_Num];
            int[] LED_G_XBXV273U = new int[XBXV273U_MAX_LED_Num];
            int[] LED_B_XBXV273U = new int[XBXV273U_MAX_LED_Num];


            while (is_control_light)
            {
                if (up == true)
                {
                    Breath_Intensity = Breath_Intensity + 0.02;
                }
                else
                {
                    Breath_Intensity = Breath_Intensity - 0.02;
                }

                // Both checks clamp to the exact end value and flip the direction, so rounding in
                // the 0.02 steps cannot push the level outside 0 to 1.
                if (Breath_Intensity >= 1)
                {
                    up = false;
                    Breath_Intensity = 1;
                }

                if (Breath_Intensity <= 0)
                {
                    up = true;
                    Breath_Intensity = 0;
                }

                // The colour is converted to HSV on every frame, so a colour edited mid-effect is
                // picked up at once. Example: with the level at 0.5 and the current brightness
                // equal to the maximum, the value passed to HsvToRgb is 0.5.
                ColorSpace_Convert.RgbToHsv(Color_R, Color_G, Color_B, out Color_HSV_H, out Color_HSV_S, out Color_HSV_V);

                ColorSpace_Convert.HsvToRgb(Color_HSV_H, Color_HSV_S, Breath_Intensity * (CaldeVan.MainWindow.Current_Apply_brightness_level / CaldeVan.MainWindow.Max_brightness_level), out Curr_Color_R, out Curr_Color_G, out Curr_Color_B);

                // The GK300 gets both the full K92 buffer and its light bar, each followed by the
                // USB pause.
                if (IsEnable_GK300)
                {
                    Set_K92_Color(Curr_Color_R, Curr_Color_G, Curr_Color_B);
                    Thread.Sleep(USB_COMMAND_LATENCY);
                    LED_Control_API.Alririo_Apply_GK300_Light_Bar_Color(Curr_Color_R, Curr_Color_G, Curr_Color_B, CaldeVan.MainWindow.HID_Index_of_GK300);
                    Thread.Sleep(USB_COMMAND_LATENCY);
                }

                if (IsEnable_GM310)
                {
                    Set_Mouse_Color_ALL(Curr_Color_R, Curr_Color_G, Curr_Color_B);
                }

                // One global command per GB100 unit, numbered 0 to Num_of_GB100 − 1; a count of 0
                // sends nothing. The loop counter is the shared index field.
                if (IsEnable_GB100)
                {
                    for (index = 0; index < CaldeVan.MainWindow.Num_of_GB100; index++)
                    {
                        LED_Control_API.Alririo_Apply_Lumic_Global_Control(0x00, Curr_Color_R, Curr_Color_G, Curr_Color_B, 0x73, 0x00, 0x00, 0x00, index);
                    }
                }

                if (IsEnable_GH300)
                {
                    // Only the first GH300_MAX_LED_Num entries are filled. Each enabled port then
                    // sends its own LED count from these arrays, addressed by one bit (0x01, 0x02,
                    // 0x04, 0x08, and 0x10 for the logo) and followed by the USB pause.
                    for (int i = 0; i < GH300_MAX_LED_Num; i++)
                    {
                        LED_R_GH300[i] = Curr_Color_R;
                        LED_G_GH300[i] = Curr_Color_G;
                        LED_B_GH300[i] = Curr_Color_B;
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x01, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port1, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(USB_COMMAND_LATENCY);
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x02, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port2, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(USB_COMMAND_LATENCY);
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x04, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port3, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(USB_COMMAND_LATENCY);
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x08, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port4, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(USB_COMMAND_LATENCY);
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsLOGO_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x10, Alririo_Basic_Lighting_Control.GH300_LED_Num_LOGO, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(USB_COMMAND_LATENCY);
                    }
                }

                if (IsEnable_GM300)
                {
                    LED_Control_API.Alririo_Apply_GM300_Lighting_Global_Control(Curr_Color_R, Curr_Color_G, Curr_Color_B, CaldeVan.MainWindow.HID_Index_of_GM300);
                }

                // The X35 receives the same colour for both of its regions.
                if (IsEnable_X35)
                {
                    LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(Curr_Color_R, Curr_Color_G, Curr_Color_B, Curr_Color_R, Curr_Color_G, Curr_Color_B, 0);
                }

                if (IsEnable_GB300)
                {
                    LED_Control_API.Alririo_Apply_GB300_Global_Control(0x00, Alririo_Basic_Lighting_Control.GB300_ALL_LIGHT_BAR, Curr_Color_R, Curr_Color_G, Curr_Color_B, 255, 0, 0, 0, 0x00);
                }

                // CG437K ports are written back to back, with no pause between them as there is
                // for GH300 ports.
                if (IsEnable_CG437K)
                {
                    for (int i = 0; i < CG437K_MAX_LED_Num; i++)
                    {
                        LED_R_CG437K[i] = Curr_Color_R;
                        LED_G_CG437K[i] = Curr_Color_G;
                        LED_B_CG437K[i] = Curr_Color_B;
                    }

                    if (Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(0x01, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1, LED_R_CG437K, LED_G_CG437K, LED_B_CG437K, 0x00, true);
                    }

                    if (Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(0x02, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port2, LED_R_CG437K, LED_G_CG437K, LED_B_CG437K, 0x00, true);
                    }

                    if (Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(0x04, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port3, LED_R_CG437K, LED_G_CG437K, LED_B_CG437K, 0x00, true);
                    }

                    if (Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(0x08, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4, LED_R_CG437K, LED_G_CG437K, LED_B_CG437K, 0x00, true);
                    }
                }

                if (IsEnable_XBXV273U)
                {
                    for (int i = 0; i < XBXV273U_MAX_LED_Num; i++)
                    {
                        LED_R_XBXV273U[i] = Curr_Color_R;
                        LED_G_XBXV273U[i] = Curr_Color_G;
                        LED_B_XBXV273U[i] = Curr_Color_B;
                    }

                    // Only port 1 varies its last argument: false when the current brightness
                    // equals the maximum, true otherwise. Ports 2 and 3 always pass true.
                    if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort1_Enabled)
                    {
                        if (CaldeVan.MainWindow.Current_Apply_brightness_level == CaldeVan.MainWindow.Max_brightness_level)
                        {
                            LED_Control_API.Alririo_Apply_XV273US_Individual_Control(0x01, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1, LED_R_XBXV273U, LED_G_XBXV273U, LED_B_XBXV273U, 0x00, false);
                        }
                        else
                        {
                            LED_Control_API.Alririo_Apply_XV273US_Individual_Control(0x01, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1, LED_R_XBXV273U, LED_G_XBXV273U, LED_B_XBXV273U, 0x00, true);
                        }

                    }

                    if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_XV273US_Individual_Control(0x02, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port2, LED_R_XBXV273U, LED_G_XBXV273U, LED_B_XBXV273U, 0x00, true);
                    }

                    if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_XV273US_Individual_Control(0x04, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port3, LED_R_XBXV273U, LED_G_XBXV273U, LED_B_XBXV273U, 0x00, true);
                    }
                }

                // The frame delay falls as the speed level rises. With a maximum of 10 and current
                // 4 the loop sleeps 18 ms; at maximum speed it sleeps 0 ms, and device writes are
                // the only pacing. The current level must not exceed the maximum, because the
                // result would be a negative multiple of 3, which Thread.Sleep rejects.
                Thread.Sleep(((int)CaldeVan.MainWindow.Max_speed_level - (int)CaldeVan.MainWindow.Current_Apply_speed_level) * 3);
            }
        }

        /// <summary>
        /// Breathes through the seven Rainbow colours on the GK300, GM310, GM300, GB100 and X35.
        /// The level moves 0.05 per frame, about 20 frames each way, and each time it reaches
        /// exactly 0 the hue switches to the next Rainbow entry. It is not among the styles
        /// KB_Mouse_Lighting_Effect can start.
        /// </summary>
        public void Start_K92_Color_Cycle_with_Breath()
        {
            double Color_Intensity = 0.0;

            bool increase = true;

            double HSV_H = 0.0;

            int[] Curr_Color_R = new int[120];
            int[] Curr_Color_G = new int[120];
            int[] Curr_Color_B = new int[120];

            // Starts at 1 because the initial hue 0 matches entry 0 (255,0,0), so the first switch
            // moves to entry 1. The order then runs 2 to 6 and wraps to 0.
            int i = 1;

            while (is_control_light)
            {
                // Apply Breathing effect
                if (increase == true)
                {
                    Color_Intensity = Color_Intensity + 0.05;
                }
                else
                {
                    Color_Intensity = Color_Intensity - 0.05;
                }

                if (Color_Intensity >= 1)
                {
                    increase = false;
                    Color_Intensity = 1;
                }

                if (Color_Intensity <= 0)
                {
                    increase = true;
                    Color_Intensity = 0;
                }

                // This frame's colour uses the current hue. When the level hits 0, the new hue is
                // chosen after this conversion; the change is not visible, since a value of 0
                // gives black whatever the hue.
                ColorSpace_Convert.HsvToRgb(HSV_H, 1, Color_Intensity * (CaldeVan.MainWindow.Current_Apply_brightness_level / CaldeVan.MainWindow.Max_brightness_level), out int R, out int G, out int B);


                // Exact comparison works because the clamp above assigns 0 itself, so this fires
                // once per breath cycle at its dark point.
                if (Color_Intensity == 0)
                {
                    ColorSpace_Convert.RgbToHsv(Rainbow_R[i], Rainbow_G[i], Rainbow_B[i], out Color_HSV_H, out Color_HSV_S, out Color_HSV_V);
                    HSV_H = Color_HSV_H;

                    i++;

                    if (i > 6)
                    {
                        i = 0;
                    }
                }

                if (IsEnable_GK300)
                {
                    Set_K92_Color(R, G, B);
                    Thread.Sleep(USB_COMMAND_LATENCY);
                }

                if (IsEnable_GM310)
                {
                    Set_Mouse_Color_ALL(R, G, B);
                }

                if (IsEnable_GM300)
                {
                    LED_Control_API.Alririo_Apply_GM300_Lighting_Global_Control(R, G, B, CaldeVan.MainWindow.HID_Index_of_GM300);
                }

                if (IsEnable_GB100)
                {

                    for (index = 0; index < CaldeVan.MainWindow.Num_of_GB100; index++)
                    {
                        LED_Control_API.Alririo_Apply_Lumic_Global_Control(0x00, R, G, B, 0x73, 0x00, 0x00, 0x00, index);
                    }
                }

                if (IsEnable_X35)
                {
                    LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(R, G, B, R, G, B, 0x00);
                }


                double set_color_R = R / (double)255;
                double set_color_G = G / (double)255;
                double set_color_B = B / (double)255;

                // Same speed delay as the breathing loop plus 1 ms, so at maximum speed it still
                // sleeps 1 ms per frame.
                Thread.Sleep(((int)CaldeVan.MainWindow.Max_speed_level - (int)CaldeVan.MainWindow.Current_Apply_speed_level) * 3 + 1);
            }
        }

        /// <summary>
        /// Lights one K92 row at a time in the user colour, clearing the whole buffer before each
        /// row. Only the GK300 is driven.
        /// </summary>
        public void KB_Mouse_Shifting_Proc()
        {
            int index_level=6;
            index = 0;

            while (is_control_light)
            {
                if (IsEnable_GK300)
                {
                    Set_K92_Color(0, 0, 0);
                    Thread.Sleep(USB_COMMAND_LATENCY);

                    // Index 0 lights row 6 and index 5 lights row 1, so the band moves from row 6
                    // toward row 1. The counter wraps to 0 once it reaches index_level (6).
                    if (index == 0)
                    {
                        Set_K92_Color_Row_6(Color_R, Color_G, Color_B);
                    }
                    else if (index == 1)
                    {
                        Set_K92_Color_Row_5(Color_R, Color_G, Color_B);
                    }
                    else if (index == 2)
                    {
                        Set_K92_Color_Row_4(Color_R, Color_G, Color_B);
                    }
                    else if (index == 3)
                    {
                        Set_K92_Color_Row_3(Color_R, Color_G, Color_B);
                    }
                    else if (index == 4)
                    {
                        Set_K92_Color_Row_2(Color_R, Color_G, Color_B);
                    }
                    else if (index == 5)
                    {
                        Set_K92_Color_Row_1(Color_R, Color_G, Color_B);
                    }

                    index++;
                    if (index >= index_level)
                    {
                        index = 0;
                    }

                }

                // The + 1 keeps a 30 ms frame at maximum speed. With a maximum of 10 and current
                // 7, the sleep is 4 × 30 = 120 ms.
                Thread.Sleep(((int)CaldeVan.MainWindow.Max_speed_level - (int)CaldeVan.MainWindow.Current_Apply_speed_level + 1) * 30);
            }

        }
        /// <summary>
        /// Each frame blanks the K92 and lights three random keys in each of two offset ranges. On
        /// the GM310 it lights one random LED in the user colour and sets the rest dark.
        /// </summary>
        public void KB_Mouse_Star_Proc()
        {
            index = 0;
            Random rNum = new Random();

            int index1, index2;

            int number = 0;
            int rIndex_GM310 = 0;



            while (is_control_light)
            {
                if (IsEnable_GK300)
                {
                    Set_K92_Color(0, 0, 0);
                    Thread.Sleep(USB_COMMAND_LATENCY);

                    // Keys 0 to 84 start at byte 3k with high byte 0, so offsets run from 0 to
                    // 252. Picks may repeat, which just lights fewer distinct keys.
                    index1 = rNum.Next(0, 85);
                    index2 = rNum.Next(0, 85);
                    number = rNum.Next(0, 85);
                    index = index1 * 3;
                    // Each call sleeps 20 ms, so the six key writes add about 120 ms to every
                    // frame on top of the speed delay.
                    Set_K92_Color_Individual(Color_R, Color_G, Color_B, 0, index, 1);
                    index = index2 * 3;
                    Set_K92_Color_Individual(Color_R, Color_G, Color_B, 0, index, 1);
                    index = number * 3;
                    Set_K92_Color_Individual(Color_R, Color_G, Color_B, 0, index, 1);

                    index1 = rNum.Next(0, 25);
                    index2 = rNum.Next(0, 25);
                    number = rNum.Next(0, 25);
                    // With high byte 1, the + 2 keeps the absolute offset 256 + 3k + 2 = 3(k + 86)
                    // on a 3-byte boundary. These picks are therefore keys 86 to 110.
                    index = index1 * 3 + 2;
                    Set_K92_Color_Individual(Color_R, Color_G, Color_B, 1, index, 1);
                    index = index2 * 3 + 2;
                    Set_K92_Color_Individual(Color_R, Color_G, Color_B, 1, index, 1);
                    index = number * 3 + 2;
                    Set_K92_Color_Individual(Color_R, Color_G, Color_B, 1, index, 1);
                }

                if (IsEnable_GM310)
                {
                    // Next(0, 18) yields 0 to 17, so the extra LED at index 18 is always set dark
                    // here.
                    rIndex_GM310 = rNum.Next(0, 18);

                    // Runs 19 times, index 0 to 18; Set_Mouse_Color_Individual sends index 18 to
                    // Mouse_R1. Apply_AYY_Mouse sits inside the loop, so both blocks are resent
                    // after each LED is set.
                    for (index = 0; index <= GM310_LED_Numbers; index++)
                    {
                        if (index == rIndex_GM310)
                        {
                            Set_Mouse_Color_Individual(Color_R, Color_G, Color_B, index);
                        }
                        else
                        {
                            Set_Mouse_Color_Individual(0x00, 0x00, 0x00, index);
                        }
                        Apply_AYY_Mouse();
                    }
                }

                // With a maximum of 10 and current 8, the sleep is 2 × 5 + 1 = 11 ms.
                Thread.Sleep(((int)CaldeVan.MainWindow.Max_speed_level - (int)CaldeVan.MainWindow.Current_Apply_speed_level) * 5 + 1);
            }
        }

        public void KB_Mouse_MotionPoint_Proc()
        {
            index = 0;
            value_change_increase = true;

            while (is_control_light)
            {
                // Starting from 0, the first frame gives 1, and the sequence runs 1, 2, 3, 4, 5,
                // 4, 3, 2, 1, 0, 1 and so on. The flag flips on reaching 5 and on reaching 0.
                if (value_change_increase == true)
                {
                    index++;

                    if (index >= 5)
                    {
                        index = 5;
                        value_change_increase = false;
                    }
                }
                else
                {
                    index--;

                    if (index <= 0)
                    {
                        index = 0;
                        value_change_increase = true;
                    }
                }

                Thread.Sleep(((int)CaldeVan.MainWindow.Max_speed_level - (int)CaldeVan.MainWindow.Current_Apply_speed_level + 1) * 30);
            }
        }

        /// <summary>
        /// Cycles seven frames, index 0 to 6, growing the lit area from the middle outward and
        /// back. K92 rows go none, 3–4, 2–5, all, 2–5, 3–4, none, and the GM310 lit count per half
        /// follows 0, 3, 6, 9, 6, 3, 0.
        /// </summary>
        public void KB_Mouse_Zoom_Proc()
        {
            index = 0;

            int R;

            while (is_control_light)
            {
                if (IsEnable_GK300)
                {
                    if (index == 0)
                    {
                        Set_K92_Color_Row_1(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_2(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_3(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_4(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_5(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_6(0, 0, 0);
                    }
                    else if (index == 1)
                    {
                        Set_K92_Color_Row_1(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_2(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_3(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_4(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_5(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_6(0, 0, 0);
                    }
                    else if (index == 2)
                    {
                        Set_K92_Color_Row_1(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_2(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_3(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_4(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_5(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_6(0, 0, 0);
                    }
                    else if (index == 3)
                    {
                        Set_K92_Color_Row_1(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_2(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_3(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_4(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_5(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_6(Color_R, Color_G, Color_B);
                    }
                    else if (index == 4)
                    {
                        Set_K92_Color_Row_1(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_2(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_3(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_4(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_5(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_6(0, 0, 0);

                    }
                    else if (index == 5)
                    {
                        Set_K92_Color_Row_1(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_2(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_3(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_4(Color_R, Color_G, Color_B);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_5(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_6(0, 0, 0);
                    }
                    else if (index == 6)
                    {
                        Set_K92_Color_Row_1(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_2(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_3(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_4(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_5(0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);
                        Set_K92_Color_Row_6(0, 0, 0);
                    }
                }

                if (IsEnable_GM310)
                {
                    // For index up to 3 the count is index × 3 (0, 3, 6, 9). Above that, (6 −
                    // index) × 3 mirrors it (6, 3, 0).
                    if (index <= 3)
                    {
                        R = (index) * 3;
                        // The first nine LEDs light from their far end, and the inverse array, lit
                        // from its near end, feeds both the single middle-LED write and the last
                        // nine. At R = 3, slots 6–8 of the first block and 0–2 of the inverse
                        // array are lit. At R = 0 both arrays are dark.
                        Set_GM310_RGB_Array_Half(R, Color_R, Color_G, Color_B);
                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, CaldeVan.MainWindow.HID_Index_of_GM310);


                        Set_GM310_RGB_Array_Half_Inverse(R, Color_R, Color_G, Color_B);
                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, CaldeVan.MainWindow.HID_Index_of_GM310);


                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, CaldeVan.MainWindow.HID_Index_of_GM310);
                    }
                    else
                    {
                        R = (6 - index) * 3;
                        Set_GM310_RGB_Array_Half(R, Color_R, Color_G, Color_B);
                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, CaldeVan.MainWindow.HID_Index_of_GM310);

                        Set_GM310_RGB_Array_Half_Inverse(R, Color_R, Color_G, Color_B);
                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, CaldeVan.MainWindow.HID_Index_of_GM310);

                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, CaldeVan.MainWindow.HID_Index_of_GM310);
                    }
                }

                // Wraps after 6, so frames 6 and 0, both dark, play back to back.
                index++;

                if (index > 6)
                {
                    index = 0;
                }

                // With a maximum of 10 and current 5, a frame lasts (10 − 5 + 1) × 20 + 10 = 130
                // ms; at maximum speed it lasts 30 ms.
                Thread.Sleep((int)(CaldeVan.MainWindow.Max_speed_level - (int)CaldeVan.MainWindow.Current_Apply_speed_level + 1d) * 20 + 10);
            }
        }

        /// <summary>
        /// Steps the hue of a fully saturated colour one degree per frame and sends it to every
        /// enabled device, with the value set by the current-to-maximum brightness ratio.
        /// </summary>
        public void KB_Mouse_Spectrum_Proc()
        {
            int Curr_Color_R = 0;
            int Curr_Color_G = 0;
            int Curr_Color_B = 0;

            GH300_MAX_LED_Num = 0;
            if (Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port1);
            }

            if (Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port2);
            }

            if (Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port3);
            }

            if (Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port4);
            }

            if (Alririo_Basic_Lighting_Control.GH300_IsLOGO_Enabled)
            {
                GH300_MAX_LED_Num = Math.Max(GH300_MAX_LED_Num, Alririo_Basic_Lighting_Control.GH300_LED_Num_LOGO);
            }

            // Unlike in the breathing loop, the GH300 arrays are fixed at 120 entries. The fill
            // below therefore needs the largest enabled port to have no more than 120 LEDs.
            int[] LED_R_GH300 = new int[120];
            int[] LED_G_GH300 = new int[120];
            int[] LED_B_GH300 = new int[120];


            CG437K_MAX_LED_Num = 0;

            if (Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled)
            {
                CG437K_MAX_LED_Num = Math.Max(CG437K_MAX_LED_Num, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1);
            }

            if (Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled)
            {
                CG437K_MAX_LED_Num = Math.Max(CG437K_MAX_LED_Num, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port2);
            }

            if (Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled)
            {
                CG437K_MAX_LED_Num = Math.Max(CG437K_MAX_LED_Num, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port3);
            }

            if (Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled)
            {
                CG437K_MAX_LED_Num = Math.Max(CG437K_MAX_LED_Num, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4);
            }

            int[] LED_R_CG437K = new int[CG437K_MAX_LED_Num];
            int[] LED_G_CG437K = new int[CG437K_MAX_LED_Num];
            int[] LED_B_CG437K = new int[CG437K_MAX_LED_Num];




            XBXV273U_MAX_LED_Num = 0;
            if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort1_Enabled)
            {
                XBXV273U_MAX_LED_Num = Math.Max(XBXV273U_MAX_LED_Num, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1);
            }

            if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled)
            {
                XBXV273U_MAX_LED_Num = Math.Max(XBXV273U_MAX_LED_Num, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port2);
            }

            if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled)
            {
                XBXV273U_MAX_LED_Num = Math.Max(XBXV273U_MAX_LED_Num, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port3);
            }

            int[] LED_R_XBXV273U = new int[XBXV273U_MAX_LED_Num];
            int[] LED_G_XBXV273U = new int[XBXV273U_MAX_LED_Num];
            int[] LED_B_XBXV273U = new int[XBXV273U_MAX_LED_Num];


            while (is_control_light)
            {
                // The user colour is ignored here. Saturation is fixed at 1 and the value is just
                // the brightness ratio, so at full brightness each frame is a pure hue.
                ColorSpace_Convert.HsvToRgb(Spectrum_Hue, 1, (CaldeVan.MainWindow.Current_Apply_brightness_level / CaldeVan.MainWindow.Max_brightness_level), out Curr_Color_R, out Curr_Color_G, out Curr_Color_B);

                if (IsEnable_GK300)
                {
                    Set_K92_Color(Curr_Color_R, Curr_Color_G, Curr_Color_B);
                    Thread.Sleep(USB_COMMAND_LATENCY);
                    LED_Control_API.Alririo_Apply_GK300_Light_Bar_Color(Curr_Color_R, Curr_Color_G, Curr_Color_B, CaldeVan.MainWindow.HID_Index_of_GK300);
                    Thread.Sleep(USB_COMMAND_LATENCY);
                }

                if (IsEnable_GM310)
                {
                    Set_Mouse_Color_ALL(Curr_Color_R, Curr_Color_G, Curr_Color_B);
                }

                if (IsEnable_GM300)
                {
                    LED_Control_API.Alririo_Apply_GM300_Lighting_Global_Control(Curr_Color_R, Curr_Color_G, Curr_Color_B, CaldeVan.MainWindow.HID_Index_of_GM300);
                }

                if (IsEnable_GB100)
                {

                    for (index = 0; index < CaldeVan.MainWindow.Num_of_GB100; index++)
                    {
                        LED_Control_API.Alririo_Apply_Lumic_Global_Control(0x00, Curr_Color_R, Curr_Color_G, Curr_Color_B, 0x73, 0x00, 0x00, 0x00, index);
                    }
                }

                if (IsEnable_GM300)
                {
                    LED_Control_API.Alririo_Apply_GM300_Lighting_Global_Control(Curr_Color_R, Curr_Color_G, Curr_Color_B, CaldeVan.MainWindow.HID_Index_of_GM300);
                }

                if (IsEnable_GH300)
                {
                    for (int i = 0; i < GH300_MAX_LED_Num; i++)
                    {
                        LED_R_GH300[i] = Curr_Color_R;
                        LED_G_GH300[i] = Curr_Color_G;
                        LED_B_GH300[i] = Curr_Color_B;
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x01, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port1, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        // GH300 port writes here pause 5 ms each, rather than the 2 ms USB pause
                        // used in the breathing loop.
                        Thread.Sleep(5);
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x02, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port2, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(5);
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x04, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port3, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(5);
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x08, Alririo_Basic_Lighting_Control.GH300_LED_Num_Port4, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(5);
                    }

                    if (Alririo_Basic_Lighting_Control.GH300_IsLOGO_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(0x10, Alririo_Basic_Lighting_Control.GH300_LED_Num_LOGO, LED_R_GH300, LED_G_GH300, LED_B_GH300, 0x00);
                        Thread.Sleep(5);
                    }
                }

                if (IsEnable_X35)
                {
                    LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(Curr_Color_R, Curr_Color_G, Curr_Color_B, Curr_Color_R, Curr_Color_G, Curr_Color_B, 0x00);
                }

                if (IsEnable_GB300)
                {
                    // The GB300 is paused before its write rather than after it.
                    Thread.Sleep(USB_COMMAND_LATENCY);
                    LED_Control_API.Alririo_Apply_GB300_Global_Control(0x00, Alririo_Basic_Lighting_Control.GB300_ALL_LIGHT_BAR, Curr_Color_R, Curr_Color_G, Curr_Color_B, 255, 0, 0, 0, 0x00);
                }

                if (IsEnable_CG437K)
                {
                    for (int i = 0; i < CG437K_MAX_LED_Num; i++)
                    {
                        LED_R_CG437K[i] = Curr_Color_R;
                        LED_G_CG437K[i] = Curr_Color_G;
                        LED_B_CG437K[i] = Curr_Color_B;
                    }

                    if (Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(0x01, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1, LED_R_CG437K, LED_G_CG437K, LED_B_CG437K, 0x00, true);
                    }

                    if (Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(0x02, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port2, LED_R_CG437K, LED_G_CG437K, LED_B_CG437K, 0x00, true);
                    }

                    if (Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(0x04, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port3, LED_R_CG437K, LED_G_CG437K, LED_B_CG437K, 0x00, true);
                    }

                    if (Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(0x08, Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4, LED_R_CG437K, LED_G_CG437K, LED_B_CG437K, 0x00, true);
                    }
                }

                if (IsEnable_XBXV273U)
                {
                    for (int i = 0; i < XBXV273U_MAX_LED_Num; i++)
                    {
                        LED_R_XBXV273U[i] = Curr_Color_R;
                        LED_G_XBXV273U[i] = Curr_Color_G;
                        LED_B_XBXV273U[i] = Curr_Color_B;
                    }

                    if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort1_Enabled)
                    {
                        if (CaldeVan.MainWindow.Current_Apply_brightness_level == CaldeVan.MainWindow.Max_brightness_level)
                        {
                            LED_Control_API.Alririo_Apply_XV273US_Individual_Control(0x01, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1, LED_R_XBXV273U, LED_G_XBXV273U, LED_B_XBXV273U, 0x00,false);
                        }
                        else
                        {
                            LED_Control_API.Alririo_Apply_XV273US_Individual_Control(0x01, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1, LED_R_XBXV273U, LED_G_XBXV273U, LED_B_XBXV273U, 0x00,true);
                        }
                    }

                    if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_XV273US_Individual_Control(0x02, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port2, LED_R_XBXV273U, LED_G_XBXV273U, LED_B_XBXV273U, 0x00,true);
                    }

                    if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled)
                    {
                        LED_Control_API.Alririo_Apply_XV273US_Individual_Control(0x04, Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port3, LED_R_XBXV273U, LED_G_XBXV273U, LED_B_XBXV273U, 0x00,true);
                    }
                }
                // The + 1 keeps 3 ms per frame at maximum speed. With a maximum of 10 and current
                // 6, the delay is 15 ms.
                int speed_delay_time = ((int)CaldeVan.MainWindow.Max_speed_level - (int)CaldeVan.MainWindow.Current_Apply_speed_level + 1) * 3;

                // The hue advances after the frame is sent, so the first frame uses the stored
                // hue. Whole degrees plus 1 stay exact in a double, so the equality test resets
                // 359 + 1 to 0 and the hue stays within 0 to 359.
                Spectrum_Hue = Spectrum_Hue + COLOR_HUE_STEP;

                if (Spectrum_Hue == 360)
                {
                    Spectrum_Hue = 0;
                }

                Thread.Sleep(speed_delay_time);
            }
        }

        /// <summary>
        /// Stores one LED's colour without sending it. Indexes 0 to 17 go to Mouse_R/G/B, and any
        /// index of 18 or more overwrites the single extra LED in Mouse_R1[0]; a negative index
        /// throws IndexOutOfRangeException. Apply_AYY_Mouse sends the staged result.
        /// </summary>
        public void Set_Mouse_Color_Individual(int set_color_R, int set_color_G, int set_color_B, int LED_index)
        {

            if (LED_index < GM310_LED_Numbers)
            {
                Mouse_R[LED_index] = set_color_R;
                Mouse_G[LED_index] = set_color_G;
                Mouse_B[LED_index] = set_color_B;
            }
            else
            {
                Mouse_R1[0] = set_color_R;
                Mouse_G1[0] = set_color_G;
                Mouse_B1[0] = set_color_B;
            }
        }

        /// <summary>
        /// Sends the two staged mouse blocks in order: the 18-LED block from offset 0, then the
        /// Mouse_R1 block from 0x36 (54), each 54 bytes long. Each goes to the HID index the API
        /// reports at the time of that call.
        /// </summary>
        public void Apply_AYY_Mouse()
        {
            LED_Control_API.Alririo_Apply_GM310_Lighting_Control(Mouse_R, Mouse_G, Mouse_B, Mouse_High_byte, Mouse_Low_byte, Mouse_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
            LED_Control_API.Alririo_Apply_GM310_Lighting_Control(Mouse_R1, Mouse_G1, Mouse_B1, 0x00, 0x36, Mouse_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
        }

        /// <summary>
        /// Sets all 19 mouse LEDs to one colour and sends both blocks immediately, the 18-LED block
        /// first. It overwrites every entry that Set_Mouse_Color_Individual can stage.
        /// </summary>
        public void Set_Mouse_Color_ALL(int set_color_R, int set_color_G, int set_color_B)
        {

            Mouse_R[0] = set_color_R;
            Mouse_G[0] = set_color_G;
            Mouse_B[0] = set_color_B;

            Mouse_R[1] = set_color_R;
            Mouse_G[1] = set_color_G;
            Mouse_B[1] = set_color_B;

            Mouse_R[2] = set_color_R;
            Mouse_G[2] = set_color_G;
            Mouse_B[2] = set_color_B;

            Mouse_R[3] = set_color_R;
            Mouse_G[3] = set_color_G;
            Mouse_B[3] = set_color_B;

            Mouse_R[4] = set_color_R;
            Mouse_G[4] = set_color_G;
            Mouse_B[4] = set_color_B;

            Mouse_R[5] = set_color_R;
            Mouse_G[5] = set_color_G;
            Mouse_B[5] = set_color_B;

            Mouse_R[6] = set_color_R;
            Mouse_G[6] = set_color_G;
            Mouse_B[6] = set_color_B;

            Mouse_R[7] = set_color_R;
            Mouse_G[7] = set_color_G;
            Mouse_B[7] = set_color_B;

            Mouse_R[8] = set_color_R;
            Mouse_G[8] = set_color_G;
            Mouse_B[8] = set_color_B;

            Mouse_R[9] = set_color_R;
            Mouse_G[9] = set_color_G;
            Mouse_B[9] = set_color_B;

            Mouse_R[10] = set_color_R;
            Mouse_G[10] = set_color_G;
            Mouse_B[10] = set_color_B;

            Mouse_R[11] = set_color_R;
            Mouse_G[11] = set_color_G;
            Mouse_B[11] = set_color_B;

            Mouse_R[12] = set_color_R;
            Mouse_G[12] = set_color_G;
            Mouse_B[12] = set_color_B;

            Mouse_R[13] = set_color_R;
            Mouse_G[13] = set_color_G;
            Mouse_B[13] = set_color_B;

            Mouse_R[14] = set_color_R;
            Mouse_G[14] = set_color_G;
            Mouse_B[14] = set_color_B;

            Mouse_R[15] = set_color_R;
            Mouse_G[15] = set_color_G;
            Mouse_B[15] = set_color_B;

            Mouse_R[16] = set_color_R;
            Mouse_G[16] = set_color_G;
            Mouse_B[16] = set_color_B;

            Mouse_R[17] = set_color_R;
            Mouse_G[17] = set_color_G;
            Mouse_B[17] = set_color_B;

            LED_Control_API.Alririo_Apply_GM310_Lighting_Control(Mouse_R, Mouse_G, Mouse_B, Mouse_High_byte, Mouse_Low_byte, Mouse_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());

            Mouse_R1[0] = set_color_R;
            Mouse_G1[0] = set_color_G;
            Mouse_B1[0] = set_color_B;

            LED_Control_API.Alririo_Apply_GM310_Lighting_Control(Mouse_R1, Mouse_G1, Mouse_B1, 0x00, 0x36, Mouse_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
        }

        /// <summary>
        /// Paints the whole K92 buffer one colour in seven chunked writes, with a 1 ms pause
        /// between them.
        /// </summary>
        public void Set_K92_Color(int set_color_R, int set_color_G, int set_color_B)
        {
            // The keyboard buffer is addressed as (hi << 8) | lo. These seven writes start at 0,
            // 63, 117, 171, 225, 279 (0x0117) and 333 (0x014D). The last is 45 bytes long, so the
            // final byte written is 377, the end of row 6.
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x00, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x3F, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x75, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xAB, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xE1, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x17, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x4D, 45, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
        }


        /// <summary>
        /// Writes control_keys_num consecutive keys from the given high and low offset bytes at 3
        /// bytes per key, then waits 20 ms. The star loop passes 1 key per call.
        /// </summary>
        public void Set_K92_Color_Individual(int set_color_R, int set_color_G, int set_color_B, int start_HI_byte, int start_LO_byte, int control_keys_num)
        {
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, start_HI_byte, start_LO_byte, control_keys_num * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(20);
        }

        /// <summary>
        /// Row 1 is 54 bytes from offset 0. Rows 2 to 6 are 63 bytes each, starting at 63 × (row −
        /// 1), and each is sent as a 54-byte write followed by a 9-byte write. Row 6 ends at offset
        /// 377, the same last byte Set_K92_Color reaches.
        /// </summary>
        public void Set_K92_Color_Row_1(int set_color_R, int set_color_G, int set_color_B)
        {
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x00, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }

        public void Set_K92_Color_Row_2(int set_color_R, int set_color_G, int set_color_B)
        {
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x3F, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x75, 9, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }
        public void Set_K92_Color_Row_3(int set_color_R, int set_color_G, int set_color_B)
        {
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x7E, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xB4, 9, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }
        public void Set_K92_Color_Row_4(int set_color_R, int set_color_G, int set_color_B)
        {
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xBD, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xF3, 9, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }
        public void Set_K92_Color_Row_5(int set_color_R, int set_color_G, int set_color_B)
        {
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xFC, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            // High byte 1 with 0x32 addresses 256 + 50 = 306, directly after the 54 bytes that
            // start at 252.
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x32, 9, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }
        public void Set_K92_Color_Row_6(int set_color_R, int set_color_G, int set_color_B)
        {
            // 0x13B is 315 and 0x171 is 369, so this row covers bytes 315 to 377.
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x3B, 54, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x71, 9, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }

        /// <summary>
        /// Fills elements 0 to 8 of the shared R/G/B_GM310 scratch arrays; elements 9 to 17 are not
        /// touched.
        /// </summary>
        public void Set_GM310_RGB_Array_Half(int Music_LED_target, int R, int G, int B)
        {
            for (int i = 0; i < 9; i++)
            {
                // Lights the top R of the nine slots. R = 9 lights i = 0..8 and R = 3 lights i =
                // 6..8. R = 0 lights none, because i >= 9 never holds.
                if (i >= (9 - Music_LED_target))
                {
                    R_GM310[i] = R;
                    G_GM310[i] = G;
                    B_GM310[i] = B;
                }
                else
                {
                    R_GM310[i] = 0;
                    G_GM310[i] = 0;
                    B_GM310[i] = 0;
                }
            }
        }

        /// <summary>
        /// Mirror of Set_GM310_RGB_Array_Half: lights the first Music_LED_target of the nine slots.
        /// A target of 0 or below lights none, and 9 or more lights all nine.
        /// </summary>
        public void Set_GM310_RGB_Array_Half_Inverse(int Music_LED_target, int R, int G, int B)
        {
            for (int i = 0; i < 9; i++)
            {
                if (i < Music_LED_target)
                {
                    R_GM310[i] = R;
                    G_GM310[i] = G;
                    B_GM310[i] = B;
                }
                else
                {
                    R_GM310[i] = 0;
                    G_GM310[i] = 0;
                    B_GM310[i] = 0;
                }
            }
        }
        /// <summary>
        /// Scratch arrays filled by the two half-array helpers and passed whole to each GM310 block
        /// write in the zoom loop; they are overwritten before every use.
        /// </summary>
        int[] R_GM310 = new int[18];
        int[] G_GM310 = new int[18];
        int[] B_GM310 = new int[18];

        /// <summary>
        /// GM310 effect code for each GB100 style index, from the GM310 effect constants.
        /// </summary>
        static readonly int[] GM310_Effect_of_Style =
        {
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Static,
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Breathing,
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Filling,
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Motion_point,
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Shifting,
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Spectrum,
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Star,
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Wave,
            Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Zoom
        };

        /// <summary>
        /// Staged GM310 settings. The effect starts as the static effect and the other values stay
        /// 0 until their setters run, so calling Mouse_AYY_Apply before any setter sends colour
        /// 0,0,0 with brightness and speed 0.
        /// </summary>
        int AYY_R;
        int AYY_G;
        int AYY_B;
        int AYY_Brightness;
        int AYY_Effect = Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Static;
        int AYY_Speed;

        /// <summary>
        /// The Mouse_AYY_ members stage the GM310 mouse's colour, UI brightness level, GB100 style
        /// index and UI speed level; Mouse_AYY_Apply sends them.
        /// </summary>
        public void Mouse_AYY_ColorProfile(int set_color_R, int set_color_G, int set_color_B)
        {
            AYY_R = set_color_R;
            AYY_G = set_color_G;
            AYY_B = set_color_B;
        }

        /// <summary>
        /// Stores the value returned by GM310_Brightness_Level_Mapping, not the UI level itself.
        /// </summary>
        public void Mouse_AYY_Brightness(int UI_Brightness_Level)
        {
            AYY_Brightness = Basic_Lighting_Control.GM310_Brightness_Level_Mapping(UI_Brightness_Level);
        }

        /// <summary>
        /// Style numbers 0 to 8 pick the matching GM310 effect. Anything else, such as Music_Breath
        /// (9) or a negative number, leaves the previously staged effect in place.
        /// </summary>
        public void Mouse_AYY_StyleEffect(int lighting_style)
        {
            if (lighting_style >= 0 && lighting_style < GM310_Effect_of_Style.Length)
                AYY_Effect = GM310_Effect_of_Style[lighting_style];
        }

        /// <summary>
        /// Stored after passing through GM310_Speed_Level_Mapping, as brightness is.
        /// </summary>
        public void Mouse_AYY_Speed(int UI_Speed_Level)
        {
            AYY_Speed = Basic_Lighting_Control.GM310_Speed_Level_Mapping(UI_Speed_Level);
        }

        /// <summary>
        /// Sends the staged settings as five commands in a fixed order: effect, colour-control
        /// enable, colour, brightness, speed. The HID index is read once, so all five commands
        /// reach the same device.
        /// </summary>
        public void Mouse_AYY_Apply()
        {
            int hid_index = LED_Control_API.Alririo_Get_GM310_Target_HID_Index();
            LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(AYY_Effect, hid_index);
            LED_Control_API.Alririo_Apply_GM310_LED_Enable_Color_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Enable_Color_Control, hid_index);
            LED_Control_API.Alririo_Apply_GM310_LED_Color_Control(AYY_R, AYY_G, AYY_B, hid_index);
            LED_Control_API.Alririo_Apply_GM310_LED_Brightness_Control(AYY_Brightness, hid_index);
            LED_Control_API.Alririo_Apply_GM310_LED_Speed_Control(AYY_Speed, hid_index);
        }
    }
}
