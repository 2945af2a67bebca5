/*
 * Lights the enabled devices in time with the sound. One static thread, shared by every instance,
 * runs a loop. Each pass reads the analyzer's spectrum bars and reduces them to a 0 to 1 level. It
 * scales the stored colour by that level and by the window's brightness ratio, then sends the
 * result to each device whose Enable_ flag is set. Starting always stops the running thread first,
 * so at most one loop runs. The thread reads the flags and style of the instance that started it.
 */
using System;
using System.Linq;
using System.Threading;

namespace GaltaRia
{
    /// <summary>
    /// Lights the enabled devices with the sound the PC plays. One background thread, shared by
    /// all instances, turns the spectrum bars into a level at each frame; any instance stops it.
    /// </summary>
    class Alririo_Music_Sync
    {
        /// <summary>
        /// Light-bar styles, the indices of the music light-bar effect list: the GB100 runs its
        /// music effect, or breathes with the level like the other devices.
        /// </summary>
        public const int MUSIC_STYLE_LIGHT_BAR = 0;
        /// <summary>
        /// Compared against Light_Bar_Music_Lighting_Style. Any other value sends the GB100 its
        /// music effect, with the style value passed along in that command.
        /// </summary>
        public const int MUSIC_STYLE_BREATHING = 1;
        /// <summary>
        /// Used as the sleep in milliseconds between frames. A frame therefore takes 30 ms plus the
        /// time the device commands take.
        /// </summary>
        private const int MUSIC_FRAME_RATE = 30;

        /// <summary>
        /// The loop reads these flags on every frame, so a change takes effect on the next frame.
        /// The GK300 and GM310 effect setup happens only once, at thread start.
        /// </summary>
        public bool Enable_GB100;
        public bool Enable_GM310;
        public bool Enable_GM300;
        public bool Enable_GK300;
        public bool Enable_GH300;
        public bool Enable_X35;
        public bool Enable_GB300;
        public bool Enable_CG437K;
        public bool Enable_XBXV273U;
        public int Light_Bar_Music_Lighting_Style;

        /// <summary>
        /// Static, so a stop or start on any instance acts on the one running thread.
        /// </summary>
        private static Thread Music_Thread;
        /// <summary>
        /// Volatile, so the loop sees a false written by another thread and exits.
        /// </summary>
        private static volatile bool Is_Music_Sync_Running;

        /// <summary>
        /// Set before Thread.Start, which publishes them to the new thread.
        /// </summary>
        private int Color_R;
        private int Color_G;
        private int Color_B;
        private readonly Alririo_Basic_Lighting_Control Basic_Lighting_Control = new Alririo_Basic_Lighting_Control();

        /// <summary>
        /// Starts the music thread with the applied colour; the analyzer must be capturing.
        /// </summary>
        public void Alririo_Start_Music_Sync(Alririo_Audio_Spectrum_Analyzer_API analyzer, int R, int G, int B)
        {
            // Waits for any earlier loop to finish its current frame, so two threads never send
            // commands at once.
            All_Sync_Music_Control_Thread_Stop();
            Color_R = R;
            Color_G = G;
            Color_B = B;
            // Must be true before Start; otherwise the loop would exit on its first check.
            Is_Music_Sync_Running = true;
            Music_Thread = new Thread(() => Music_Sync_Proc(analyzer));
            // A background thread does not keep the process alive after the window closes.
            Music_Thread.IsBackground = true;
            Music_Thread.Start();
        }

        public void All_Sync_Music_Control_Thread_Stop()
        {
            Is_Music_Sync_Running = false;
            Thread thread = Music_Thread;
            // Joining from the music thread itself would wait forever, so that case skips the
            // Join.
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join();
            Music_Thread = null;
        }

        /// <summary>
        /// The level of one frame: the loudest bar, 0 when silent and 1 at full scale.
        /// </summary>
        internal static double Music_Level(float[] bars)
        {
            // Example: bars {0.2, 0.7, 1.4} give a maximum of 1.4, clamped to 1. Bars {-0.1} give
            // 0. An empty array returns 0 before Max is called, since Max throws on an empty
            // sequence.
            return bars.Length == 0 ? 0 : Math.Max(0, Math.Min(1, bars.Max()));
        }

        private void Music_Sync_Proc(Alririo_Audio_Spectrum_Analyzer_API analyzer)
        {
            // HID indices are read once, so a device re-enumerated during the loop keeps its old
            // index.
            int hid_GK300 = CaldeVan.MainWindow.HID_Index_of_GK300;
            int hid_GM310 = CaldeVan.MainWindow.HID_Index_of_GM310;
            // Put the keyboard and mouse into their static effects before the loop, so the colour
            // commands sent on each frame show directly. The mouse also needs colour control
            // enabled.
            if (Enable_GK300)
                LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GK300_Static, hid_GK300);
            if (Enable_GM310)
            {
                LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Static, hid_GM310);
                LED_Control_API.Alririo_Apply_GM310_LED_Enable_Color_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Enable_Color_Control, hid_GM310);
            }

            while (Is_Music_Sync_Running)
            {
                double level = Music_Level(analyzer.Alririo_Get_Audio_Spectrum_Bars(CaldeVan.MainWindow.Audio_Spectrum_Bar_Count));
                double brightness = CaldeVan.MainWindow.Current_Apply_brightness_level / CaldeVan.MainWindow.Max_brightness_level;
                // Example: Color_R 200, level 0.5 and brightness ratio 1 give R = 100. The cast
                // truncates, so 254.7 becomes 254.
                int R = (int)(Color_R * level * brightness);
                int G = (int)(Color_G * level * brightness);
                int B = (int)(Color_B * level * brightness);

                if (Enable_GB100)
                {
                    for (int unit = 0; unit < CaldeVan.MainWindow.Num_of_GB100; unit++)
                    {
                        // Breathing sends the scaled colour at full USB brightness. The music
                        // style instead sends the unscaled colour and scales the brightness by the
                        // level.
                        if (Light_Bar_Music_Lighting_Style == MUSIC_STYLE_BREATHING)
                            LED_Control_API.Alririo_Apply_Lumic_Global_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Static, R, G, B, Alririo_Basic_Lighting_Control.MAX_USB_BRIGHTNESS, 0, 0, 0, unit);
                        else
                            LED_Control_API.Alririo_Apply_Lumic_Global_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Music, Color_R, Color_G, Color_B,
                                (int)(Alririo_Basic_Lighting_Control.MAX_USB_BRIGHTNESS * level * brightness), 0, Light_Bar_Music_Lighting_Style, 0, unit);
                    }
                }
                // Both X35 regions get the same colour.
                if (Enable_X35)
                    LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(R, G, B, R, G, B, 0);
                if (Enable_GB300)
                    LED_Control_API.Alririo_Apply_GB300_Global_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GB100_Static, Alririo_Basic_Lighting_Control.GB300_ALL_LIGHT_BAR, R, G, B, Alririo_Basic_Lighting_Control.MAX_USB_BRIGHTNESS, 0, 0, 0, 0);
                if (Enable_GH300)
                    LED_Control_API.Alririo_Apply_GH300_Globa_Control(Alririo_Basic_Lighting_Control.GH300_LIGHT_ALL, Alririo_Basic_Lighting_Control.HUB_MAX_LED_NUM, 0, R, G, B, Alririo_Basic_Lighting_Control.MAX_HUB_BRIGHTNESS, 0, 0, 0, 0);
                if (Enable_CG437K)
                    LED_Control_API.Alririo_Apply_CG437K_Globa_Control(Alririo_Basic_Lighting_Control.CG437K_LIGHT_ALL, Alririo_Basic_Lighting_Control.HUB_MAX_LED_NUM, 0, R, G, B, Alririo_Basic_Lighting_Control.MAX_HUB_BRIGHTNESS, 0, 0, 0, 0);
                if (Enable_XBXV273U)
                    LED_Control_API.Alririo_Apply_XV273US_Global_Control(Alririo_Basic_Lighting_Control.XBXV273U_LIGHT_ALL, Alririo_Basic_Lighting_Control.HUB_MAX_LED_NUM, 0, R, G, B, Alririo_Basic_Lighting_Control.MAX_ENE_IN_BRIGHTNESS, 0, 0, 0, 0);
                if (Enable_GK300)
                    LED_Control_API.Alririo_Apply_K92_LED_Color_Control(R, G, B, hid_GK300);
                if (Enable_GM310)
                    LED_Control_API.Alririo_Apply_GM310_LED_Color_Control(R, G, B, hid_GM310);
                if (Enable_GM300)
                    LED_Control_API.Alririo_Apply_GM300_Lighting_Global_Control(R, G, B, CaldeVan.MainWindow.HID_Index_of_GM300);

                Thread.Sleep(MUSIC_FRAME_RATE);
            }
        }
    }
}
