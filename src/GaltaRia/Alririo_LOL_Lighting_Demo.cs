/*
 * Plays scripted lighting effects for game events on several devices at once: the SubG profile,
 * each Lumic zone up to the count read at setup, the mouse and keyboard through one
 * Alririo_KB_Mouse_LightEffect, GM310 LED ranges and the Logitech LED SDK. Init_Devices opens the
 * connections and sets the zone count before any effect runs, and Close_Devices clears the Lumic
 * zones and Logitech lighting and closes the ports and SDK. Each public event method fills a
 * Light_Setting with fixed colour, style, speed, brightness and duration values, then calls a
 * Start routine directly or on a new thread. Most Start routines push that setting to every device
 * with short pauses between commands and arm a one-shot timer, whose callback either starts the
 * next effect or turns the lights off. Pass counters, the shot count, the GM310 colour buffers and
 * the current timer are fields shared by all these paths.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;

namespace GaltaRia
{
    class Alririo_LOL_Lighting_Demo
    {

        const int delaytime = 5;
        /// <summary>
        /// Plain value struct that the Start routines read field by field, so an event method must
        /// assign every field before its Start routine runs, or the zero defaults are sent.
        /// </summary>
        public struct Light_Setting
        {
            /// <summary>
            /// Sent as the style to every device, and also picks the branch in
            /// Lumic_Speed_Level_Mapping: 1 and 5, then 6, then anything else.
            /// </summary>
            public int Lighting_style;
            /// <summary>
            /// Colour channels on a 0 to 255 scale. For the Logitech SDK each one is scaled by
            /// 100/255 with integer division, so 80 becomes 31 and 255 becomes 100.
            /// </summary>
            public int R;
            public int G;
            public int B;
            /// <summary>
            /// UI level. The mouse gets it unchanged, while the SubG profile and Lumic zones get it
            /// mapped through Lumic_Speed_Level_Mapping, where a higher level gives a smaller
            /// value.
            /// </summary>
            public int Speed_Level;
            /// <summary>
            /// UI level. The mouse gets it unchanged and the Lumic zones get level*10+15 capped at
            /// 115. The SubG profile ignores it and receives a fixed 255.
            /// </summary>
            public int Brightness_Level;
            /// <summary>
            /// Seconds. Timers are armed with Duration*1000 ms, and the Lumic call receives the raw
            /// value. A Duration of 0 makes the timer fire at once. The shot loops use a fixed 80
            /// ms instead.
            /// </summary>
            public int Duration;
        }

        /// <summary>
        /// Win32 call that returns the same message number for the same string in every process of
        /// the session. It returns 0 on failure, and because SetLastError is true the error code
        /// can be read through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint RegisterWindowMessage(string lpString);//x register windows message

        /// <summary>
        /// One instance drives both the mouse settings and the K92 keyboard rows. Stop_Light_Proc
        /// on it is the only mouse and keyboard reset the cooling callbacks make.
        /// </summary>
        Alririo_KB_Mouse_LightEffect KB_Mouse_Control = new Alririo_KB_Mouse_LightEffect();

        /// <summary>
        /// Each event keeps its own setting, so a timer callback that fires later reads the values
        /// its own event method wrote. Those values stay until that method is called again.
        /// </summary>
        Light_Setting Gangplank_Skill_4;
        Light_Setting Lucian_Skill_4;
        Light_Setting Event_Death;
        Light_Setting Event_Respawn;
        Light_Setting Event_Opening;
        Light_Setting Event_CSGO_Opening;
        Light_Setting Event_CSGO_Fire;
        Light_Setting Event_CSGO_Kill;
        Light_Setting Event_CSGO_BombPlanted;
        Light_Setting Event_CSGO_BombExploded;
        BackgroundWorker background_Demo_Lighting = new BackgroundWorker();
        /// <summary>
        /// Pass counter read and incremented by Start_Death, Start_Gangplank_Ability and
        /// CSGO_Start_Fire_and_Kill_short. Every entry point that starts one of these loops zeroes
        /// it first.
        /// </summary>
        int repeat_index;
        /// <summary>
        /// Colour for ALL_Device_Shifting, which reads no Light_Setting. Its callers copy R, G and
        /// B in here just before the call.
        /// </summary>
        int ALLDevice_Shifting_R;
        int ALLDevice_Shifting_G;
        int ALLDevice_Shifting_B;
        /// <summary>
        /// Scratch colour buffers for the GM310, refilled before each send. Only indices 0 to 8 are
        /// written in this class, so 9 to 17 keep the zeros they get at construction.
        /// </summary>
        int[] R_GM310 = new int[18];
        int[] G_GM310 = new int[18];
        int[] B_GM310 = new int[18];
        /// <summary>
        /// Lit-LED count for the current sweep step: 0, 3, 6 or 9.
        /// </summary>
        int GM310_LED_Target_Music;
        /// <summary>
        /// Both fill helpers loop up to half of this value: 18/2 = 9.
        /// </summary>
        const int GM310_LED_Numbers = 18;
        /// <summary>
        /// The three ranges sent by ALL_Device_Shifting chain end to end. Their low bytes are 0, 27
        /// and 30 with lengths 27, 3 and 27, so each starts where the previous one ends (0+27=27,
        /// 27+3=30), for 57 in total.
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
        /// Lumic zone count that bounds every zone loop. It is 2 until Init_Devices replaces it
        /// with the count reported after connecting. A count of 0 makes every zone loop send
        /// nothing.
        /// </summary>
        int LED_bar_index = 2;

        public const int Demo_mode_3D_Shifting = 0;
        public const int Demo_mode_LOL_Opening = 1;
        public const int Demo_mode_CS_Opening = 2;
        public const int Demo_mode_Zoom = 3;
        public const int Demo_mode_End = 4;
        public const int Demo_mode_START = 5;
        /// <summary>
        /// Milliseconds to pause after most device commands, spacing out consecutive writes. The
        /// Lumic zone loops in ALL_Device_Shifting send back to back without it.
        /// </summary>
        const int COMMAND_LATENCY = 5;

        /// <summary>
        /// Shots fired in the current burst. CSGO_Event_Shoot_and_Kill zeroes it, and the short
        /// routine zeroes it again before its second and third bursts. The long routine uses
        /// whatever value it finds.
        /// </summary>
        int CSGO_Fire_Count;
        /// <summary>
        /// Holds only the most recently armed one-shot timer. Each effect assigns a new one, and
        /// Close_Devices disposes whichever timer is held at that moment.
        /// </summary>
        System.Threading.Timer Timer_Skill_Cooling;
        /// <summary>
        /// Message numbers returned by RegisterWindowMessage in Init_Devices. They stay 0 until
        /// then.
        /// </summary>
        uint ALRIRIO_SEND_TO_BRASAZA_MESSAGE;
        uint BRASAZA_SEND_TO_ALRIRIO_MESSAGE;


        /// <summary>
        /// Upper cap in Lumic_Brightness_Level_Mapping.
        /// </summary>
        const int MAX_USB_BRIGHTNESS = 115;

        /// <summary>
        /// Despite the name, this sends brightness 100 to the GM310 at the index returned by
        /// Alririo_Get_GM310_Target_HID_Index. Init_Devices calls it and a few commands later sets
        /// the GM310 brightness to 2.
        /// </summary>
        public  void Mouse_AYY_Brightness_Control()
        {
            LED_Control_API.Alririo_Apply_GM310_LED_Brightness_Control(100, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
        }

        /// <summary>
        /// Linear map level*10+15 with an upper cap of 115 and no lower bound. Level 0 gives 15,
        /// level 5 gives 65 and level 10 gives exactly 115. Level 11 would give 125, so the cap
        /// returns 115 instead.
        /// </summary>
        private int Lumic_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int Lumic_Light = UI_Brightness_Level * 10 + 15;
            if (Lumic_Light > MAX_USB_BRIGHTNESS)
                return MAX_USB_BRIGHTNESS;
            else
                return Lumic_Light;
        }

        /// <summary>
        /// Chooses a formula by style: styles 1 and 5 use 255-18*level, style 6 uses 150-13*level,
        /// and every other style uses 25-2*level. Each branch falls as the level rises, and no
        /// result is clamped. Examples: style 1 at level 10 gives 75, style 6 at level 7 gives 59,
        /// and style 0 at level 5 gives 15.
        /// </summary>
        private int Lumic_Speed_Level_Mapping(int lighting_effect, int Original_Speed_Level)
        {
            int Speed;

            if (lighting_effect == 1 || lighting_effect == 5)//********** 反相
            {
                Speed = Original_Speed_Level * (-18) + 255;
            }
            else if (lighting_effect == 6)
            {
                Speed = 150 - Original_Speed_Level * 13;
            }
            else
            {
                Speed = 25 - Original_Speed_Level * 2;
            }
            return Speed;
        }

        /// <summary>
        /// Returns the port-open result. Init_Devices calls this without checking the result, so a
        /// failed open does not stop setup.
        /// </summary>
        public bool LOL_SubG_Control_Init()
        {
            if (LED_Control_API.Alririo_Init_LED_Comport())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sends a profile to the SubG controller and applies it. zone1 and zone2 are accepted, but
        /// the call always passes 1 and 0 in their place.
        /// </summary>
        public void LOL_RF_Control_Set_Profile(int light_style, int R, int G, int B, int brightness, int speed, int direction, int zone1, int zone2)
        {

            LED_Control_API.Alririo_Set_SubG_Profile(light_style, R, G, B, brightness, speed, direction, 1, 0);
            LED_Control_API.Apply_to_SubG();
        }

        /// <summary>
        /// Turn-off step for the LOL effects, run on a timer thread. It zeroes the SubG profile,
        /// stops the mouse and keyboard light process, and sets the Logitech devices to black.
        /// Unlike CSGO_Cooling_Callback, it sends nothing to the Lumic zones.
        /// </summary>
        void LOL_Cooling_Callback(Object state)
        {
            LOL_RF_Control_Set_Profile(0, 0, 0, 0, 0,0,0,0,0);
            KB_Mouse_Control.Stop_Light_Proc();
            System.Threading.Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 0, 0);
        }

        /// <summary>
        /// Plays the death effect until repeat_index reaches 2, which takes two passes when the
        /// caller has zeroed it. Each pass arms LOL_Respawn_Callback for Duration seconds later and
        /// then sleeps 14.5 s. With the values from LOL_Event_Death_and_Respawn, respawn fires
        /// about 6 s into a pass and its cooling timer about 5 s after that, leaving roughly 3.5 s
        /// dark before the next pass.
        /// </summary>
        void Start_Death()
        {
            while (repeat_index < 2)
            {
                // Each pass writes in this order: SubG, Lumic zones, mouse, Logitech, with a
                // latency pause after each. The timer is armed only after all writes.
                LOL_RF_Control_Set_Profile(Event_Death.Lighting_style, Event_Death.R, Event_Death.G, Event_Death.B, 255, Lumic_Speed_Level_Mapping(Event_Death.Lighting_style, Event_Death.Speed_Level), 0, 0, 0);
                Thread.Sleep(COMMAND_LATENCY);

                    for (int zones = 0; zones < LED_bar_index; zones++)
                    {
                        // One command per zone index, 0 to LED_bar_index-1, each followed by the
                        // pause. Duration is passed unscaled.
                        LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_Death.Lighting_style, Event_Death.R, Event_Death.G, Event_Death.B, Lumic_Brightness_Level_Mapping(Event_Death.Brightness_Level), Lumic_Speed_Level_Mapping(Event_Death.Lighting_style, Event_Death.Speed_Level), 0, Event_Death.Duration, zones);
                        Thread.Sleep(COMMAND_LATENCY);
                    }

                // The mouse gets colour, brightness, style and speed from the raw UI levels, then
                // Mouse_AYY_Apply. No mapping helper is used on this path.
                KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_Death.R, Event_Death.G, Event_Death.B);
                KB_Mouse_Control.Mouse_AYY_Brightness(Event_Death.Brightness_Level);
                KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_Death.Lighting_style);
                KB_Mouse_Control.Mouse_AYY_Speed(Event_Death.Speed_Level);
                KB_Mouse_Control.Mouse_AYY_Apply();
                Thread.Sleep(COMMAND_LATENCY);
                // LogiLedSetLighting takes percentages, so each 0 to 255 channel is scaled with
                // integer arithmetic: 255 gives 100 and 0 gives 0.
                LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_Death.R * 100 / 255, Event_Death.G * 100 / 255, Event_Death.B * 100 / 255);
                Thread.Sleep(COMMAND_LATENCY);

                // Timeout.Infinite as the period makes the timer fire once. A Duration of 6 gives
                // 6000 ms. The assignment replaces the previous timer reference.
                Timer_Skill_Cooling = new System.Threading.Timer(LOL_Respawn_Callback, null, Event_Death.Duration * 1000, System.Threading.Timeout.Infinite);


                // The pass is counted before the 14.5 s wait, which covers the respawn and cooling
                // timers armed above.
                repeat_index++;
                Thread.Sleep(14500);

            }

        }

        /// <summary>
        /// Timer-thread version of Start_Respawn, armed by Start_Death. It shows Event_Respawn on
        /// every device and arms LOL_Cooling_Callback Duration seconds later, so death, respawn and
        /// cooling follow one another without a blocking thread. It reads Event_Respawn as it
        /// stands when the timer fires. If only LOL_Event_Death has run, that is whatever an
        /// earlier call left, or all zeros, and a zero Duration makes the cooling timer fire at
        /// once.
        /// </summary>
        void LOL_Respawn_Callback(Object state)
        {
            LOL_RF_Control_Set_Profile(Event_Respawn.Lighting_style, Event_Respawn.R, Event_Respawn.G, Event_Respawn.B, 255, Lumic_Speed_Level_Mapping(Event_Respawn.Lighting_style, Event_Respawn.Speed_Level), 0, 0, 0);
            Thread.Sleep(COMMAND_LATENCY);

                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_Respawn.Lighting_style, Event_Respawn.R, Event_Respawn.G, Event_Respawn.B, Lumic_Brightness_Level_Mapping(Event_Respawn.Brightness_Level), Lumic_Speed_Level_Mapping(Event_Respawn.Lighting_style, Event_Respawn.Speed_Level), 0, Event_Respawn.Duration, zones);
                    Thread.Sleep(COMMAND_LATENCY);
                }

            KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_Respawn.R, Event_Respawn.G, Event_Respawn.B);
            KB_Mouse_Control.Mouse_AYY_Brightness(Event_Respawn.Brightness_Level);
            KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_Respawn.Lighting_style);
            KB_Mouse_Control.Mouse_AYY_Speed(Event_Respawn.Speed_Level);
            KB_Mouse_Control.Mouse_AYY_Apply();
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_Respawn.R * 100 / 255, Event_Respawn.G * 100 / 255, Event_Respawn.B * 100 / 255);
            Thread.Sleep(COMMAND_LATENCY);

            Timer_Skill_Cooling = new System.Threading.Timer(LOL_Cooling_Callback, null, Event_Respawn.Duration * 1000, System.Threading.Timeout.Infinite);

        }
        /// <summary>
        /// Same device writes as LOL_Respawn_Callback, but run on the caller's thread. Arming the
        /// cooling timer does not block, so the method returns right after the writes.
        /// </summary>
        void Start_Respawn()
        {
            LOL_RF_Control_Set_Profile(Event_Respawn.Lighting_style, Event_Respawn.R, Event_Respawn.G, Event_Respawn.B, 255, Lumic_Speed_Level_Mapping(Event_Respawn.Lighting_style, Event_Respawn.Speed_Level), 0, 0, 0);
            Thread.Sleep(COMMAND_LATENCY);

                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_Respawn.Lighting_style, Event_Respawn.R, Event_Respawn.G, Event_Respawn.B, Lumic_Brightness_Level_Mapping(Event_Respawn.Brightness_Level), Lumic_Speed_Level_Mapping(Event_Respawn.Lighting_style, Event_Respawn.Speed_Level), 0, Event_Respawn.Duration, zones);
                    Thread.Sleep(COMMAND_LATENCY);
                }

            KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_Respawn.R, Event_Respawn.G, Event_Respawn.B);
            KB_Mouse_Control.Mouse_AYY_Brightness(Event_Respawn.Brightness_Level);
            KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_Respawn.Lighting_style);
            KB_Mouse_Control.Mouse_AYY_Speed(Event_Respawn.Speed_Level);
            KB_Mouse_Control.Mouse_AYY_Apply();
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_Respawn.R * 100 / 255, Event_Respawn.G * 100 / 255, Event_Respawn.B * 100 / 255);
            Thread.Sleep(COMMAND_LATENCY);

            Timer_Skill_Cooling = new System.Threading.Timer(LOL_Cooling_Callback, null, Event_Respawn.Duration*1000, System.Threading.Timeout.Infinite);


        }

        /// <summary>
        /// Same two-pass pattern as Start_Death, but each pass arms LOL_Cooling_Callback directly
        /// and then waits 10 s. With Duration 8 the lights go dark about 8 s into a pass and stay
        /// dark about 2 s before the second pass. Style 6 at speed level 7 maps to 59 for the SubG
        /// and Lumic devices.
        /// </summary>
        void Start_Gangplank_Ability()
        {

            while (repeat_index < 2)
            {
                LOL_RF_Control_Set_Profile(Gangplank_Skill_4.Lighting_style, Gangplank_Skill_4.R, Gangplank_Skill_4.G, Gangplank_Skill_4.B, 255, Lumic_Speed_Level_Mapping(Gangplank_Skill_4.Lighting_style, Gangplank_Skill_4.Speed_Level), 0, 0, 0);
                Thread.Sleep(COMMAND_LATENCY);

                    for (int zones = 0; zones < LED_bar_index; zones++)
                    {

                        LED_Control_API.Alririo_Apply_Lumic_Global_Control(Gangplank_Skill_4.Lighting_style, Gangplank_Skill_4.R, Gangplank_Skill_4.G, Gangplank_Skill_4.B, Lumic_Brightness_Level_Mapping(Gangplank_Skill_4.Brightness_Level), Lumic_Speed_Level_Mapping(Gangplank_Skill_4.Lighting_style, Gangplank_Skill_4.Speed_Level), 0, Gangplank_Skill_4.Duration, zones);
                        Thread.Sleep(COMMAND_LATENCY);
                    }

                KB_Mouse_Control.Mouse_AYY_ColorProfile(Gangplank_Skill_4.R, Gangplank_Skill_4.G, Gangplank_Skill_4.B);
                KB_Mouse_Control.Mouse_AYY_Brightness(Gangplank_Skill_4.Brightness_Level);
                KB_Mouse_Control.Mouse_AYY_StyleEffect(Gangplank_Skill_4.Lighting_style);
                KB_Mouse_Control.Mouse_AYY_Speed(Gangplank_Skill_4.Speed_Level);
                KB_Mouse_Control.Mouse_AYY_Apply();
                Thread.Sleep(COMMAND_LATENCY);
                LedCSharp.LogitechGSDK.LogiLedSetLighting(Gangplank_Skill_4.R * 100 / 255, Gangplank_Skill_4.G * 100 / 255, Gangplank_Skill_4.B * 100 / 255);
                Thread.Sleep(COMMAND_LATENCY);

                Timer_Skill_Cooling = new System.Threading.Timer(LOL_Cooling_Callback, null, Gangplank_Skill_4.Duration * 1000, System.Threading.Timeout.Infinite);


                repeat_index++;
                Thread.Sleep(10000);


            }
        }



        /// <summary>
        /// Fills the first nine slots of the shared RGB arrays from the top down. Index i is lit
        /// only when i &gt;= 9 - target, so target slots are lit, as in the inverse. A target of 3
        /// lights indices 6 to 8, a target of 9 lights 0 to 8, and a target of 0 leaves all nine
        /// dark.
        /// </summary>
        private void Set_GM310_RGB_Array_Half(int Music_LED_target, int R, int G, int B)
        {
            for (int i = 0; i < (GM310_LED_Numbers/2); i++)
            {
                // A target above 9 makes the threshold negative, so all nine slots light. A
                // negative target pushes the threshold past 8, so none light.
                if (i >= ((GM310_LED_Numbers / 2) - Music_LED_target))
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
        /// Lights the first target slots counting up from index 0 and clears the rest of 0 to 8. A
        /// target of 3 lights 0 to 2, a target of 9 or more lights all nine, and a target of 0 or
        /// less lights none. It overwrites the same arrays as Set_GM310_RGB_Array_Half, so each
        /// fill must be sent before the other one runs.
        /// </summary>
        private void Set_GM310_RGB_Array_Half_Inverse(int Music_LED_target, int R, int G, int B)
        {

            for (int i = 0; i < (GM310_LED_Numbers / 2); i++)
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
        /// Runs four passes of a sweep on the caller's thread and blocks for about 1.9 s of sleeps
        /// per pass (200+300+205+1200 ms), roughly 7.6 s in all. Each pass steps the GM310 through
        /// 0, 3, 6 and 9 lit LEDs and walks one lit keyboard row from row 6 up to row 1. It then
        /// flashes the Logitech devices, and pulses every Lumic zone and then the SubG profile for
        /// 600 ms each before turning them off.
        /// </summary>
        void ALL_Device_Shifting()
        {

            for (int shifting_shorter = 0; shifting_shorter < 4; shifting_shorter++)
            {
                for (int CoolLED_1_10_LED_Music_effect = 0; CoolLED_1_10_LED_Music_effect < 4; CoolLED_1_10_LED_Music_effect++)
                {
                    // Multiplying the step by 3 gives targets 0, 3, 6 and 9, so the first step
                    // sends all dark and the last lights all nine.
                    GM310_LED_Target_Music = CoolLED_1_10_LED_Music_effect*3;

                    // Fill, then send at once. The inverse fill below reuses the same arrays, so
                    // this fill-and-send pair cannot be moved after it.
                    Set_GM310_RGB_Array_Half(GM310_LED_Target_Music, ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                   
                    Set_GM310_RGB_Array_Half_Inverse(GM310_LED_Target_Music, ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B);
                    // Both remaining ranges are sent from the same inverse fill. Only the offsets
                    // and lengths differ between the two calls.
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                    Thread.Sleep(50);
                }


                // Keyboard sweep: at each 50 ms step every row is written, one lit and five dark,
                // moving from row 6 up to row 1. Because all six rows are written each time, no
                // row keeps the previous step's colour.
                KB_Mouse_Control.Set_K92_Color_Row_1(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_2(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_3(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_4(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_5(0, 0, 0);

                KB_Mouse_Control.Set_K92_Color_Row_6(ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B);
                Thread.Sleep(50);

                KB_Mouse_Control.Set_K92_Color_Row_1(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_2(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_3(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_4(0, 0, 0);

                KB_Mouse_Control.Set_K92_Color_Row_5(ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B);
                KB_Mouse_Control.Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                KB_Mouse_Control.Set_K92_Color_Row_1(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_2(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_3(0, 0, 0);

                KB_Mouse_Control.Set_K92_Color_Row_4(ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B);
                KB_Mouse_Control.Set_K92_Color_Row_5(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                KB_Mouse_Control.Set_K92_Color_Row_1(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_2(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_3(ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B);
                KB_Mouse_Control.Set_K92_Color_Row_4(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_5(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                KB_Mouse_Control.Set_K92_Color_Row_1(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_2(ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B);
                KB_Mouse_Control.Set_K92_Color_Row_3(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_4(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_5(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                KB_Mouse_Control.Set_K92_Color_Row_1(ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B);
                KB_Mouse_Control.Set_K92_Color_Row_2(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_3(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_4(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_5(0, 0, 0);
                KB_Mouse_Control.Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);


                LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Disable, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                // The percentage here comes from a double division truncated by the cast, not the
                // integer form used elsewhere. For example, 80/2.55 is about 31.4, giving 31, and
                // 225/2.55 is about 88.2, giving 88.
                LedCSharp.LogitechGSDK.LogiLedSetLighting((int)(ALLDevice_Shifting_R / 2.55), (int)(ALLDevice_Shifting_G / 2.55), (int)(ALLDevice_Shifting_B / 2.55));
                Thread.Sleep(COMMAND_LATENCY);

                // The Logitech colour stays on for about 205 ms (the latency pause plus 200 ms)
                // before going black.
                Thread.Sleep(200);
                LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 0, 0);
                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    // The Lumic zones get raw values instead of the mapping helpers: style 4,
                    // brightness 255, speed 4 and duration 1.
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(4, ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B, 255, 4, 0, 1, zones);
                }
                Thread.Sleep(600);

                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    // Style 0 with brightness 0, sent 600 ms later, ends the Lumic pulse.
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B, 0, 4, 0, 1, zones);
                }
                // The SubG profile gets the same 600 ms pulse after the Lumic zones, ending with
                // brightness 0. The next pass starts right after the final send.
                LOL_RF_Control_Set_Profile(4, ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B, 255, 4, 0,0,0);
                Thread.Sleep(600);
                LOL_RF_Control_Set_Profile(0, ALLDevice_Shifting_R, ALLDevice_Shifting_G, ALLDevice_Shifting_B, 0, 4, 0, 0, 0);
            }
        }




        #region LOL



        /// <summary>
        /// Sets the red death and green respawn settings, zeroes repeat_index and runs Start_Death
        /// on a new thread, so the method returns at once while two death, respawn and cooling
        /// cycles play over about 29 s. A new Thread is a foreground thread by default, so it keeps
        /// the process alive until both passes end.
        /// </summary>
        public void LOL_Event_Death_and_Respawn()
        {
            Event_Death.R = 255;
            Event_Death.G = 0;
            Event_Death.B = 0;
            Event_Death.Lighting_style = 1;
            Event_Death.Duration = 6;
            Event_Death.Brightness_Level = 10;
            Event_Death.Speed_Level = 1;

            Event_Respawn.R = 0;
            Event_Respawn.G = 255;
            Event_Respawn.B = 0;
            Event_Respawn.Lighting_style = 0;
            Event_Respawn.Duration = 5;
            Event_Respawn.Brightness_Level = 10;
            Event_Respawn.Speed_Level = 5;

            repeat_index = 0;
            Thread thread = new Thread(new ThreadStart(Start_Death));
            thread.Start();


        }

        /// <summary>
        /// Unlike LOL_Event_Death_and_Respawn, this runs on the caller's thread. Like it, it resets
        /// repeat_index, so the effect plays after an earlier run left the index at 2.
        /// </summary>
        public void LOL_Event_Death()
        {
            Event_Death.R = 255;
            Event_Death.G = 0;
            Event_Death.B = 0;
            Event_Death.Lighting_style = 1;
            // Duration is 5 here, not the 6 that LOL_Event_Death_and_Respawn uses, so respawn
            // comes 5 s into each pass. Event_Respawn is not assigned here.
            Event_Death.Duration = 5;
            Event_Death.Brightness_Level = 10;
            Event_Death.Speed_Level = 1;
           
            repeat_index = 0;
            // Blocks the caller through both 14.5 s passes.
            Start_Death();

        }


        /// <summary>
        /// Sets the green respawn effect and shows it on the caller's thread. Style 0 at speed
        /// level 5 maps to 15, and Duration 6 makes LOL_Cooling_Callback turn the lights off about
        /// 6 s later. repeat_index and Event_Death are left untouched.
        /// </summary>
        public void LOL_Event_Respawn()
        {
            Event_Respawn.R = 0;
            Event_Respawn.G = 255;
            Event_Respawn.B = 0;
            Event_Respawn.Lighting_style = 0;
            // This 6 differs from the 5 that LOL_Event_Death_and_Respawn assigns. Whichever method
            // ran last decides what a later LOL_Respawn_Callback uses.
            Event_Respawn.Duration = 6;
            Event_Respawn.Brightness_Level = 10;
            Event_Respawn.Speed_Level = 5;

            Start_Respawn();

        }

        /// <summary>
        /// Sets the red style-6 setting, zeroes repeat_index and runs Start_Gangplank_Ability on a
        /// new thread. The call returns at once, and two 10 s passes follow.
        /// </summary>
        public void LOL_Event_Ability_Gangplank()
        {
            Gangplank_Skill_4.R = 255;
            Gangplank_Skill_4.G = 0;
            Gangplank_Skill_4.B = 0;
            Gangplank_Skill_4.Lighting_style = 6;
            Gangplank_Skill_4.Duration = 8;
            Gangplank_Skill_4.Brightness_Level = 10;
            Gangplank_Skill_4.Speed_Level = 7;
            

            repeat_index = 0;
            Thread thread = new Thread(new ThreadStart(Start_Gangplank_Ability));
            thread.Start();

        }


        /// <summary>
        /// The sweep reads only the three ALLDevice_Shifting fields, so the colour copied into them
        /// is what it shows. With R 80 and G 225, the Logitech step sets 31 and 88 percent for red
        /// and green. The call blocks for the whole sweep.
        /// </summary>
        public void LOL_Event_Ability_Lucian()
        {
            Lucian_Skill_4.R = 80;
            Lucian_Skill_4.G = 225;
            Lucian_Skill_4.B = 255;
            Lucian_Skill_4.Lighting_style = 4;
            Lucian_Skill_4.Duration = 8;
            Lucian_Skill_4.Brightness_Level = 10;
            Lucian_Skill_4.Speed_Level = 7;

            ALLDevice_Shifting_R = Lucian_Skill_4.R;
            ALLDevice_Shifting_G = Lucian_Skill_4.G;
            ALLDevice_Shifting_B = Lucian_Skill_4.B;

            ALL_Device_Shifting();

        }

        /// <summary>
        /// Cyan sweep on the caller's thread. It blocks for the four passes of ALL_Device_Shifting,
        /// about 7.6 s of sleeps.
        /// </summary>
        public void LOL_Event_Opening()
        {
            Event_Opening.R = 0;
            Event_Opening.G = 255;
            Event_Opening.B = 255;
            Event_Opening.Lighting_style = 1;
            Event_Opening.Duration = 24;
            Event_Opening.Brightness_Level = 10;
            Event_Opening.Speed_Level = 0;

            ALLDevice_Shifting_R = Event_Opening.R;
            ALLDevice_Shifting_G = Event_Opening.G;
            ALLDevice_Shifting_B = Event_Opening.B;

            ALL_Device_Shifting();

        }


        #endregion



        /// <summary>
        /// Setup order: open the SubG port and set it to cyan, connect the Lumic controller and
        /// read its zone count, then set each zone to cyan. Next it registers the two window
        /// messages, connects the K92 and GM310 controllers, and sets the GM310 brightness and
        /// colour. It ends by starting the Logitech SDK. Every effect reads LED_bar_index and sends
        /// through these connections, so this must run before any event method.
        /// </summary>
        public void Init_Devices()
        {
            LOL_SubG_Control_Init();
            Thread.Sleep(COMMAND_LATENCY);
            
            // Raw values that bypass the mapping helpers. Brightness 125 is above the 115 cap that
            // Lumic_Brightness_Level_Mapping would apply, and speed 255 is sent unchanged.
            LOL_RF_Control_Set_Profile(1, 0, 255, 255, 125, 255,0,0,0);
            Thread.Sleep(COMMAND_LATENCY);

            LED_Control_API.Alririo_Connect_to_Lumic_Control();
            // Replaces the default of 2. If the count is 0, every later zone loop sends nothing.
            LED_bar_index = LED_Control_API.Alririo_Get_Connect_Lumic_Count();

            for (int zones = 0; zones < LED_bar_index; zones++)
            {
                LED_Control_API.Alririo_Apply_Lumic_Global_Control(1, 0, 255, 255, 125, 255, 0, 0, zones);
                Thread.Sleep(COMMAND_LATENCY);
            }


            // Each call returns the same number for the same string in every process, so two
            // programs that register the same string agree on the message. The strings serve only
            // as names.
            ALRIRIO_SEND_TO_BRASAZA_MESSAGE = RegisterWindowMessage("{4695579F-999A-41d4-9FAF-EFFCE93EBF17}");
            BRASAZA_SEND_TO_ALRIRIO_MESSAGE = RegisterWindowMessage("{4695579F-999A-41d4-9FAF-EFFCE93EBF16}");

            LED_Control_API.Alririo_Connect_to_K92_Controller();
            Thread.Sleep(COMMAND_LATENCY);
            LED_Control_API.Alririo_Connect_to_GM310_Controller();
            Thread.Sleep(COMMAND_LATENCY);
            Thread.Sleep(COMMAND_LATENCY);
            // Sends GM310 brightness 100 first. The brightness command after the effect and colour
            // commands replaces it with 2.
            Mouse_AYY_Brightness_Control();
            Thread.Sleep(COMMAND_LATENCY);

            LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(0, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
            Thread.Sleep(COMMAND_LATENCY);
            LED_Control_API.Alririo_Apply_GM310_LED_Color_Control(0, 255, 255, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
            Thread.Sleep(COMMAND_LATENCY);
            LED_Control_API.Alririo_Apply_GM310_LED_Brightness_Control(2, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
            Thread.Sleep(COMMAND_LATENCY);




            // The SDK is started before any SetLighting call. Its result is not checked, so setup
            // carries on even if the start fails.
            LedCSharp.LogitechGSDK.LogiLedInitWithName("Alririo Demo for Game");
            LedCSharp.LogitechGSDK.LogiLedSetTargetDevice(7);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 50, 50); // faint light blue

        }


        /// <summary>
        /// Teardown: disposes the timer held at that moment and closes the SubG port. It then
        /// zeroes each Lumic zone and closes the Lumic control, and finally blacks out and shuts
        /// down the Logitech SDK. Disposing a System.Threading.Timer cancels a callback that has
        /// not yet started but does not wait for one already running.
        /// </summary>
        public void Close_Devices()
        {
            if (Timer_Skill_Cooling != null)
                Timer_Skill_Cooling.Dispose();
            // The SubG port is closed without a zero profile being sent first. Only the Lumic
            // zones and Logitech lighting are cleared here.
            LED_Control_API.Alririo_Close_LED_Comport();
            Thread.Sleep(COMMAND_LATENCY);

                // Zones are cleared, with the usual pause, while the Lumic control is still open,
                // before it is closed below.
                for (int i = 0; i < LED_bar_index; i++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, 0, 0, 0, 0, 0, 0, 0, i);
                    Thread.Sleep(COMMAND_LATENCY);
                }

            LED_Control_API.Alririo_Close_Lumic_Control();
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 0, 0);
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedShutdown();
        }

        #region CSGO


        /// <summary>
        /// Turn-off step for every CSGO effect, run on a timer thread. It zeroes the SubG profile
        /// and each Lumic zone, stops the mouse and keyboard light process, and blacks out the
        /// Logitech devices. Each shot arms it 80 ms after the flash.
        /// </summary>
        void CSGO_Cooling_Callback(Object state)
        {

            LOL_RF_Control_Set_Profile(0, 0, 0, 0, 0, 0, 0, 0, 0);

            for (int zones = 0; zones < LED_bar_index; zones++)
            {
                LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, 0, 0, 0, 0, 0, 0, 0, zones);
                System.Threading.Thread.Sleep(COMMAND_LATENCY);
            }
            KB_Mouse_Control.Stop_Light_Proc();
            System.Threading.Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 0, 0);
        }

        /// <summary>
        /// Shows Event_CSGO_Opening, as last assigned, on all devices and arms
        /// CSGO_Cooling_Callback for Duration seconds later. With an all-zero setting the timer
        /// fires at once.
        /// </summary>
        void CSGO_Start_Opening()
        {
            LOL_RF_Control_Set_Profile(Event_CSGO_Opening.Lighting_style, Event_CSGO_Opening.R, Event_CSGO_Opening.G, Event_CSGO_Opening.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_Opening.Lighting_style, Event_CSGO_Opening.Speed_Level), 0, 0, 0);
            Thread.Sleep(COMMAND_LATENCY);

                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_Opening.Lighting_style, Event_CSGO_Opening.R, Event_CSGO_Opening.G, Event_CSGO_Opening.B, Lumic_Brightness_Level_Mapping(Event_CSGO_Opening.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_Opening.Lighting_style, Event_CSGO_Opening.Speed_Level), 0, Event_CSGO_Opening.Duration, zones);
                    Thread.Sleep(COMMAND_LATENCY);
                }
            KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_Opening.R, Event_CSGO_Opening.G, Event_CSGO_Opening.B);
            KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_Opening.Brightness_Level);
            KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_Opening.Lighting_style);
            KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_Opening.Speed_Level);
            KB_Mouse_Control.Mouse_AYY_Apply();
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_Opening.R * 100 / 255, Event_CSGO_Opening.G * 100 / 255, Event_CSGO_Opening.B * 100 / 255);
            Thread.Sleep(COMMAND_LATENCY);

            Timer_Skill_Cooling = new System.Threading.Timer(CSGO_Cooling_Callback, null, Event_CSGO_Opening.Duration * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Plays three bursts on one thread: 10 shots, then 12, then 12, each ended by the green
        /// kill effect. The three if blocks are not exclusive, and each one advances repeat_index,
        /// so the next block runs in the same loop pass. Starting from 0, the while body therefore
        /// runs once. Pauses of 2.3 s and 2 s separate the bursts, and each shot takes about 150 ms
        /// plus the device writes.
        /// </summary>
        void CSGO_Start_Fire_and_Kill_short()
        {
            while (repeat_index < 3)
            {
                if (repeat_index == 0)
                {
                    // Short pause before the first burst only.
                    Thread.Sleep(50);
                    // Relies on the caller having zeroed CSGO_Fire_Count. The later bursts zero it
                    // themselves.
                    while (CSGO_Fire_Count < 10)
                    {
                        LOL_RF_Control_Set_Profile(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.Speed_Level), 0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);

                            for (int zones = 0; zones < LED_bar_index; zones++)
                            {
                                LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B, Lumic_Brightness_Level_Mapping(Event_CSGO_Fire.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.Speed_Level), 0, Event_CSGO_Fire.Duration, zones);
                                Thread.Sleep(COMMAND_LATENCY);
                            }

                        KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B);
                        KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_Fire.Brightness_Level);
                        KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_Fire.Lighting_style);
                        KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_Fire.Speed_Level);
                        KB_Mouse_Control.Mouse_AYY_Apply();
                        Thread.Sleep(COMMAND_LATENCY);
                        LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_Fire.R * 100 / 255, Event_CSGO_Fire.G * 100 / 255, Event_CSGO_Fire.B * 100 / 255);
                        System.Threading.Thread.Sleep(COMMAND_LATENCY);

                        // The 80 ms one-shot cooling timer blacks everything out during the 150 ms
                        // sleep below, so each shot is a brief white flash. Every shot replaces
                        // the reference to the previous shot's timer.
                        Timer_Skill_Cooling = new System.Threading.Timer(CSGO_Cooling_Callback, null, 80, System.Threading.Timeout.Infinite);


                        CSGO_Fire_Count++;
                        Thread.Sleep(150);
                    }
                    // The last shot's 80 ms timer has already fired during the 150 ms wait, so it
                    // does not cut the kill effect short. The kill arms its own 1 s cooling timer.
                    CSGO_Event_Kill();
                    repeat_index++;
                    // The 2.3 s wait covers the kill's 1 s cooling and leaves the devices dark for
                    // the rest before the second burst.
                    Thread.Sleep(2300);
                }
                if (repeat_index == 1)
                {
                    // Reset so the second burst counts from 0 to 12.
                    CSGO_Fire_Count = 0;

                    while (CSGO_Fire_Count < 12)
                    {
                        LOL_RF_Control_Set_Profile(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.Speed_Level), 0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);

                            for (int zones = 0; zones < LED_bar_index; zones++)
                            {
                                LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B, Lumic_Brightness_Level_Mapping(Event_CSGO_Fire.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.Speed_Level), 0, Event_CSGO_Fire.Duration, zones);
                                Thread.Sleep(COMMAND_LATENCY);
                            }

                            KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B);
                        KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_Fire.Brightness_Level);
                        KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_Fire.Lighting_style);
                        KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_Fire.Speed_Level);
                        KB_Mouse_Control.Mouse_AYY_Apply();
                        Thread.Sleep(COMMAND_LATENCY);
                        LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_Fire.R * 100 / 255, Event_CSGO_Fire.G * 100 / 255, Event_CSGO_Fire.B * 100 / 255);
                        System.Threading.Thread.Sleep(COMMAND_LATENCY);

                        Timer_Skill_Cooling = new System.Threading.Timer(CSGO_Cooling_Callback, null, 80, System.Threading.Timeout.Infinite);


                        CSGO_Fire_Count++;
                        Thread.Sleep(150);
                    }
                    CSGO_Event_Kill();
                    repeat_index++;
                    Thread.Sleep(2000);
                }

                if (repeat_index == 2)
                {
                    // Reset so the third burst also counts from 0 to 12.
                    CSGO_Fire_Count = 0;

                    while (CSGO_Fire_Count < 12)
                    {
                        LOL_RF_Control_Set_Profile(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.Speed_Level), 0, 0, 0);
                        Thread.Sleep(COMMAND_LATENCY);

                            for (int zones = 0; zones < LED_bar_index; zones++)
                            {
                                LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B, Lumic_Brightness_Level_Mapping(Event_CSGO_Fire.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.Speed_Level), 0, Event_CSGO_Fire.Duration, zones);
                                Thread.Sleep(COMMAND_LATENCY);
                            }

                        KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B);
                        KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_Fire.Brightness_Level);
                        KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_Fire.Lighting_style);
                        KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_Fire.Speed_Level);
                        KB_Mouse_Control.Mouse_AYY_Apply();
                        Thread.Sleep(COMMAND_LATENCY);
                        LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_Fire.R * 100 / 255, Event_CSGO_Fire.G * 100 / 255, Event_CSGO_Fire.B * 100 / 255);
                        System.Threading.Thread.Sleep(COMMAND_LATENCY);

                        Timer_Skill_Cooling = new System.Threading.Timer(CSGO_Cooling_Callback, null, 80, System.Threading.Timeout.Infinite);


                        CSGO_Fire_Count++;
                        Thread.Sleep(150);
                    }
                    CSGO_Event_Kill();
                    // No pause follows the third kill. The method ends, and the kill's 1 s cooling
                    // timer turns the lights off afterwards.
                    repeat_index++;
                }


            }
        }

        /// <summary>
        /// Single burst that fires until CSGO_Fire_Count reaches 10, without zeroing it first. A
        /// count already at 10 or more skips straight to the kill effect.
        /// </summary>
        void CSGO_Start_Fire_and_Kill_long()
        {
            while (CSGO_Fire_Count < 10)
            {
                LOL_RF_Control_Set_Profile(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.Speed_Level), 0, 0, 0);
                Thread.Sleep(COMMAND_LATENCY);

                    for (int zones = 0; zones < LED_bar_index; zones++)
                    {
                        LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B, Lumic_Brightness_Level_Mapping(Event_CSGO_Fire.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_Fire.Lighting_style, Event_CSGO_Fire.Speed_Level), 0, Event_CSGO_Fire.Duration, zones);
                        Thread.Sleep(COMMAND_LATENCY);
                    }

                KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_Fire.R, Event_CSGO_Fire.G, Event_CSGO_Fire.B);
                KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_Fire.Brightness_Level);
                KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_Fire.Lighting_style);
                KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_Fire.Speed_Level);
                KB_Mouse_Control.Mouse_AYY_Apply();
                Thread.Sleep(COMMAND_LATENCY);
                LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_Fire.R * 100 / 255, Event_CSGO_Fire.G * 100 / 255, Event_CSGO_Fire.B * 100 / 255);
                System.Threading.Thread.Sleep(COMMAND_LATENCY);

                Timer_Skill_Cooling = new System.Threading.Timer(CSGO_Cooling_Callback, null, 80, System.Threading.Timeout.Infinite);


                CSGO_Fire_Count++;
                Thread.Sleep(150);
            }

            CSGO_Event_Kill();
        }

        /// <summary>
        /// Shows Event_CSGO_Kill on all devices and arms CSGO_Cooling_Callback. With the values
        /// CSGO_Event_Kill assigns, style 8 at speed level 10 maps to 25-2*10 = 5, and Duration 1
        /// turns the effect off after 1 s. It runs on whichever thread calls it, including the
        /// burst thread.
        /// </summary>
        void CSGO_Start_Kill()
        {
            LOL_RF_Control_Set_Profile(Event_CSGO_Kill.Lighting_style, Event_CSGO_Kill.R, Event_CSGO_Kill.G, Event_CSGO_Kill.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_Kill.Lighting_style, Event_CSGO_Kill.Speed_Level), 0, 0, 0);
            Thread.Sleep(COMMAND_LATENCY);

                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_Kill.Lighting_style, Event_CSGO_Kill.R, Event_CSGO_Kill.G, Event_CSGO_Kill.B, Lumic_Brightness_Level_Mapping(Event_CSGO_Kill.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_Kill.Lighting_style, Event_CSGO_Kill.Speed_Level), 0, Event_CSGO_Kill.Duration, zones);
                    Thread.Sleep(COMMAND_LATENCY);
                }

            KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_Kill.R, Event_CSGO_Kill.G, Event_CSGO_Kill.B);
            KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_Kill.Brightness_Level);
            KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_Kill.Lighting_style);
            KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_Kill.Speed_Level);
            KB_Mouse_Control.Mouse_AYY_Apply();
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_Kill.R * 100 / 255, Event_CSGO_Kill.G * 100 / 255, Event_CSGO_Kill.B * 100 / 255);
            Thread.Sleep(COMMAND_LATENCY);

            Timer_Skill_Cooling = new System.Threading.Timer(CSGO_Cooling_Callback, null, Event_CSGO_Kill.Duration * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Second link of the bomb chain. When the planted effect's timer expires, it starts the
        /// first explosion effect on the timer thread.
        /// </summary>
        void CSGO_BombPlanted_Callback(Object state)
        {
            CSGO_Start_BombExploded_1st_Effect();
        }

        /// <summary>
        /// First link: shows Event_CSGO_BombPlanted and arms CSGO_BombPlanted_Callback instead of a
        /// cooling callback, so the lights go from planted straight to exploded with no dark gap.
        /// Style 1 at speed level 10 maps to 75, and Duration 7 starts the explosion about 7 s
        /// later.
        /// </summary>
        void CSGO_Start_BombPlanted()
        {
            LOL_RF_Control_Set_Profile(Event_CSGO_BombPlanted.Lighting_style, Event_CSGO_BombPlanted.R, Event_CSGO_BombPlanted.G, Event_CSGO_BombPlanted.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_BombPlanted.Lighting_style, Event_CSGO_BombPlanted.Speed_Level), 0, 0, 0);
            Thread.Sleep(COMMAND_LATENCY);
                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_BombPlanted.Lighting_style, Event_CSGO_BombPlanted.R, Event_CSGO_BombPlanted.G, Event_CSGO_BombPlanted.B, Lumic_Brightness_Level_Mapping(Event_CSGO_BombPlanted.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_BombPlanted.Lighting_style, Event_CSGO_BombPlanted.Speed_Level), 0, Event_CSGO_BombPlanted.Duration, zones);
                    Thread.Sleep(COMMAND_LATENCY);
                }

            KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_BombPlanted.R, Event_CSGO_BombPlanted.G, Event_CSGO_BombPlanted.B);
            KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_BombPlanted.Brightness_Level);
            KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_BombPlanted.Lighting_style);
            KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_BombPlanted.Speed_Level);
            KB_Mouse_Control.Mouse_AYY_Apply();
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_BombPlanted.R * 100 / 255, Event_CSGO_BombPlanted.G * 100 / 255, Event_CSGO_BombPlanted.B * 100 / 255);
            Thread.Sleep(COMMAND_LATENCY);

            Timer_Skill_Cooling = new System.Threading.Timer(CSGO_BombPlanted_Callback, null, Event_CSGO_BombPlanted.Duration * 1000, System.Threading.Timeout.Infinite);

        }

        /// <summary>
        /// Third link: switches the explosion style to 0 and replays the explosion through the
        /// second effect, which arms the final cooling timer. The second effect reads Duration
        /// before the assignment below, so it still lasts the 2 s set by the event method. The 1 is
        /// seen only by a later read of the field.
        /// </summary>
        void CSGO_BombExploded_Callback(Object state)
        {

            // This changes the shared setting, so Lighting_style stays 0 until
            // CSGO_Event_BombPlanted_and_Exploded sets it back to 6 on its next call.
            Event_CSGO_BombExploded.Lighting_style = 0;
            CSGO_Start_BombExploded_2nd_Effect();
            Event_CSGO_BombExploded.Duration = 1;
        }

        /// <summary>
        /// Shows Event_CSGO_BombExploded and arms CSGO_BombExploded_Callback. Style 6 at speed
        /// level 9 gives a SubG and Lumic speed of 150-13*9 = 33, and Duration 2 fires the callback
        /// 2000 ms later.
        /// </summary>
        void CSGO_Start_BombExploded_1st_Effect()
        {
            LOL_RF_Control_Set_Profile(Event_CSGO_BombExploded.Lighting_style, Event_CSGO_BombExploded.R, Event_CSGO_BombExploded.G, Event_CSGO_BombExploded.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_BombExploded.Lighting_style, Event_CSGO_BombExploded.Speed_Level), 0, 0, 0);
            Thread.Sleep(COMMAND_LATENCY);

                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_BombExploded.Lighting_style, Event_CSGO_BombExploded.R, Event_CSGO_BombExploded.G, Event_CSGO_BombExploded.B, Lumic_Brightness_Level_Mapping(Event_CSGO_BombExploded.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_BombExploded.Lighting_style, Event_CSGO_BombExploded.Speed_Level), 0, Event_CSGO_BombExploded.Duration, zones);
                    Thread.Sleep(COMMAND_LATENCY);
                }


            KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_BombExploded.R, Event_CSGO_BombExploded.G, Event_CSGO_BombExploded.B);
            KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_BombExploded.Brightness_Level);
            KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_BombExploded.Lighting_style);
            KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_BombExploded.Speed_Level);
            KB_Mouse_Control.Mouse_AYY_Apply();
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_BombExploded.R * 100 / 255, Event_CSGO_BombExploded.G * 100 / 255, Event_CSGO_BombExploded.B * 100 / 255);
            Thread.Sleep(COMMAND_LATENCY);

            Timer_Skill_Cooling = new System.Threading.Timer(CSGO_BombExploded_Callback, null, Event_CSGO_BombExploded.Duration * 1000, System.Threading.Timeout.Infinite);

        }


        /// <summary>
        /// Makes the same writes as the first explosion effect but ends the chain with
        /// CSGO_Cooling_Callback. It is called after the style has been set to 0, so the speed
        /// becomes 25-2*9 = 7.
        /// </summary>
        void CSGO_Start_BombExploded_2nd_Effect()
        {
            LOL_RF_Control_Set_Profile(Event_CSGO_BombExploded.Lighting_style, Event_CSGO_BombExploded.R, Event_CSGO_BombExploded.G, Event_CSGO_BombExploded.B, 255, Lumic_Speed_Level_Mapping(Event_CSGO_BombExploded.Lighting_style, Event_CSGO_BombExploded.Speed_Level), 0, 0, 0);
            Thread.Sleep(COMMAND_LATENCY);
                for (int zones = 0; zones < LED_bar_index; zones++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(Event_CSGO_BombExploded.Lighting_style, Event_CSGO_BombExploded.R, Event_CSGO_BombExploded.G, Event_CSGO_BombExploded.B, Lumic_Brightness_Level_Mapping(Event_CSGO_BombExploded.Brightness_Level), Lumic_Speed_Level_Mapping(Event_CSGO_BombExploded.Lighting_style, Event_CSGO_BombExploded.Speed_Level), 0, Event_CSGO_BombExploded.Duration, zones);
                    Thread.Sleep(COMMAND_LATENCY);
                }

            KB_Mouse_Control.Mouse_AYY_ColorProfile(Event_CSGO_BombExploded.R, Event_CSGO_BombExploded.G, Event_CSGO_BombExploded.B);
            KB_Mouse_Control.Mouse_AYY_Brightness(Event_CSGO_BombExploded.Brightness_Level);
            KB_Mouse_Control.Mouse_AYY_StyleEffect(Event_CSGO_BombExploded.Lighting_style);
            KB_Mouse_Control.Mouse_AYY_Speed(Event_CSGO_BombExploded.Speed_Level);
            KB_Mouse_Control.Mouse_AYY_Apply();
            Thread.Sleep(COMMAND_LATENCY);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Event_CSGO_BombExploded.R * 100 / 255, Event_CSGO_BombExploded.G * 100 / 255, Event_CSGO_BombExploded.B * 100 / 255);
            Thread.Sleep(COMMAND_LATENCY);

            Timer_Skill_Cooling = new System.Threading.Timer(CSGO_Cooling_Callback, null, Event_CSGO_BombExploded.Duration * 1000, System.Threading.Timeout.Infinite);
        }
        #endregion


        #region CSGO

        /// <summary>
        /// Amber colour through ALL_Device_Shifting on the caller's thread, as in
        /// LOL_Event_Opening. The truncated Logitech step gets 88, 60 and 14 percent from 226, 154
        /// and 38.
        /// </summary>
        public void CSGO_Event_Opening()
        {
            Event_CSGO_Opening.R = 226;
            Event_CSGO_Opening.G = 154;
            Event_CSGO_Opening.B = 38;
            Event_CSGO_Opening.Lighting_style = 1;
            Event_CSGO_Opening.Duration = 8;
            Event_CSGO_Opening.Brightness_Level = 10;
            Event_CSGO_Opening.Speed_Level = 0;

            ALLDevice_Shifting_R = Event_CSGO_Opening.R;
            ALLDevice_Shifting_G = Event_CSGO_Opening.G;
            ALLDevice_Shifting_B = Event_CSGO_Opening.B;

            ALL_Device_Shifting();

        }

        /// <summary>
        /// Sets white full-brightness shots, zeroes both counters and starts the three-burst
        /// routine on a new thread, returning at once. White at 255 becomes 100 percent on the
        /// Logitech devices. Style 0 at speed level 0 maps to 25, and brightness 10 maps to 115.
        /// </summary>
        public void CSGO_Event_Shoot_and_Kill()
        {
            Event_CSGO_Fire.R = 255;
            Event_CSGO_Fire.G = 255;
            Event_CSGO_Fire.B = 255;
            Event_CSGO_Fire.Lighting_style = 0;
            Event_CSGO_Fire.Duration = 1;
            Event_CSGO_Fire.Brightness_Level = 10;
            Event_CSGO_Fire.Speed_Level = 0;

            repeat_index = 0;
            CSGO_Fire_Count = 0;
            Thread thread = new Thread(new ThreadStart(CSGO_Start_Fire_and_Kill_short));
            thread.Start();


        }

        /// <summary>
        /// Public, and also called from both burst routines, where it runs on the burst thread. It
        /// rewrites Event_CSGO_Kill before every kill effect.
        /// </summary>
        public void CSGO_Event_Kill()
        {

            Event_CSGO_Kill.R = 0;
            Event_CSGO_Kill.G = 255;
            Event_CSGO_Kill.B = 0;
            Event_CSGO_Kill.Lighting_style = 8;
            Event_CSGO_Kill.Duration = 1;
            Event_CSGO_Kill.Brightness_Level = 10;
            Event_CSGO_Kill.Speed_Level = 10;
            CSGO_Start_Kill();
        }

        /// <summary>
        /// Assigns both settings and starts the planted effect on the caller's thread. The rest of
        /// the chain runs on timer threads, so the method returns after the planted writes. The
        /// explosion follows about 7 s and 9 s after the start, and cooling at about 11 s.
        /// </summary>
        public void CSGO_Event_BombPlanted_and_Exploded()
        {

            Event_CSGO_BombPlanted.R = 255;
            Event_CSGO_BombPlanted.G = 102;
            Event_CSGO_BombPlanted.B = 0;
            Event_CSGO_BombPlanted.Lighting_style = 1;
            Event_CSGO_BombPlanted.Duration = 7;
            Event_CSGO_BombPlanted.Brightness_Level = 10;
            Event_CSGO_BombPlanted.Speed_Level = 10;

            Event_CSGO_BombExploded.R = 255;
            Event_CSGO_BombExploded.G = 0;
            Event_CSGO_BombExploded.B = 0;
            Event_CSGO_BombExploded.Lighting_style = 6;
            // Assigning style 6 and Duration 2 here restores the values CSGO_BombExploded_Callback
            // changed during an earlier run.
            Event_CSGO_BombExploded.Duration = 2;
            Event_CSGO_BombExploded.Brightness_Level = 10;
            Event_CSGO_BombExploded.Speed_Level = 9;

            CSGO_Start_BombPlanted();
        }
        #endregion
    }
}
