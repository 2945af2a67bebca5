/*
 * Drives timed lighting demo sequences across the GM310, K92, GB100, SubG and Logitech lighting
 * calls. A caller attaches the worker handlers once with Init_Demo_Backgroundworker. After that,
 * Demo_Lighting_Proc stores a colour and a mode and starts a BackgroundWorker, which stops the
 * other effects and dispatches to one sequence method. Every sequence reads the shared Demo colour
 * fields and the GM310 scratch arrays, and paints the K92 row by row through the Set_K92_Color_Row
 * helpers, with Thread.Sleep calls setting the timing. The start and end sequences hand the K92 to
 * a static background thread that repaints all six rows in one colour every 600 ms until
 * Stop_Light_Demo_Proc aborts it.
 */
using System;
using System.ComponentModel;
using GaltaRia;
using CaldeVan;
using System.Threading;


namespace CalleVik
{
   class Alririo_Lighting_Demo_Effect
    {
        Alririo_ColorSpace_Convert ColorSpace_Convert = new Alririo_ColorSpace_Convert();
        /// <summary>
        /// Shared helper whose Set_Lighting_Global_Control is called once per GB100 index and whose
        /// SubG_Control_Set_Profile sends the SubG profile steps in most sequences.
        /// </summary>
        Alririo_Basic_Lighting_Control Basic_Lighting_Control = new Alririo_Basic_Lighting_Control();
        /// <summary>
        /// The music sync, spectrum analyser and KB/mouse effect objects are only stopped in this
        /// class, at the start of each worker run, so their output does not mix with the demo
        /// frames.
        /// </summary>
        Alririo_Music_Sync _Alririo_Music_Sync = new Alririo_Music_Sync();
        Alririo_Audio_Spectrum_Analyzer_API _Alririo_Audio_Spectrum_Analyzer_API = new Alririo_Audio_Spectrum_Analyzer_API();
        Alririo_KB_Mouse_LightEffect _Alririo_KB_Mouse_LightEffect = new Alririo_KB_Mouse_LightEffect();

        //Thread setting; static, so Stop_Light_Demo_Proc on any instance stops the keep-static thread
        static Thread Lighting_Demo_Thread;

        //Max level setting
        private const int Max_GM310_Brightness_Level = 3;
        private const int Max_GM310_Speed_Level = 0;

        //Common array
        private int[] R_GM310 = new int[GM310_LED_Numbers];
        /// <summary>
        /// R_GM310, G_GM310 and B_GM310 are shared scratch buffers. The two Half helpers rewrite
        /// entries 0 to 8, and each sweep step sends the buffers right after filling them, so a
        /// fill must not be moved away from the send that follows it.
        /// </summary>
        private int[] G_GM310 = new int[GM310_LED_Numbers];
        private int[] B_GM310 = new int[GM310_LED_Numbers];
        /// <summary>
        /// The Mouse arrays are written only by Set_Mouse_Color_ALL. The R1/G1/B1 set has only
        /// entry 0 assigned there, so its entries 1 to 17 keep their initial zero.
        /// </summary>
        private int[] Mouse_R = new int[GM310_LED_Numbers];
        private int[] Mouse_G = new int[GM310_LED_Numbers];
        private int[] Mouse_B = new int[GM310_LED_Numbers];
        private int[] Mouse_R1 = new int[GM310_LED_Numbers];
        private int[] Mouse_G1 = new int[GM310_LED_Numbers];
        private int[] Mouse_B1 = new int[GM310_LED_Numbers];

        //Demo
        private BackgroundWorker background_Demo_Lighting = new BackgroundWorker();
        /// <summary>
        /// Latest 0-255 colour passed to Demo_Lighting_Proc. Sequences on the worker thread read
        /// these fields at every step, so a later call made while a demo runs changes the colour
        /// partway through that demo.
        /// </summary>
        private int Demo_R;
        private int Demo_G;
        private int Demo_B;
        //Logitech range converter
        private int Logitech_R = 0;
        /// <summary>
        /// Logitech_R, G and B hold the demo colour rescaled from 0-255 to a 0-100 range for
        /// LogiLedSetLighting. They are recomputed on every Demo_Lighting_Proc call.
        /// </summary>
        private int Logitech_G = 0;
        private int Logitech_B = 0;

        //GM310 setting:
        private const int GM310_LED_Numbers = 18;
        private const int COMMAND_LATENCY = 5;

        /// <summary>
        /// Number of GM310 LEDs the Half helpers light in the current sweep step. The sweeps step
        /// it through multiples of 3: 0, 3, 6 and 9.
        /// </summary>
        private int GM310_LED_Target_Music;

        /// <summary>
        /// Each GM310 write names a byte window by a high and low offset byte plus a byte length,
        /// at 3 bytes per LED. Together the three windows are bytes 0-26 (LEDs 0-8), 27-29 (LED 9)
        /// and 30-56 (LEDs 10-18).
        /// </summary>
        private const int GM310_LED_0_to_8_Hi_Byte = 0x00;
        private const int GM310_LED_0_to_8_Low_Byte = 0x00;
        /// <summary>
        /// 9 LEDs × 3 colour bytes = 27 bytes.
        /// </summary>
        private const int GM310_LED_0_to_8_Length = (9 * 3);

        private const int GM310_LED_9_to_9_Hi_Byte = 0x00;
        /// <summary>
        /// Low byte 27 starts the window right after the 27 bytes of LEDs 0 to 8, and the length of
        /// 3 covers one LED.
        /// </summary>
        private const int GM310_LED_9_to_9_Low_Byte = (9 * 3);
        private const int GM310_LED_9_to_9_Length = (1 * 3);

        private const int GM310_LED_10_to_18_Hi_Byte = 0x00;
        /// <summary>
        /// Low byte 30 = 10 × 3 is where LED 10 starts. The length of 27 bytes covers nine LEDs, so
        /// the window runs through byte 56.
        /// </summary>
        private const int GM310_LED_10_to_18_Low_Byte = (10 * 3);
        private const int GM310_LED_10_to_18_Length = (9 * 3);


        //LED demo
        public const int Demo_mode_3D_Shifting = 0;
        /// <summary>
        /// Mode values 0 to 6 are matched in the worker's if-chain. CS_Opening runs the same
        /// Opening_LOL sequence as LOL_Opening, and any other value runs no sequence after the
        /// clearing steps.
        /// </summary>
        public const int Demo_mode_LOL_Opening = 1;
        public const int Demo_mode_CS_Opening = 2;
        public const int Demo_mode_Zoom = 3;
        public const int Demo_mode_End = 4;
        public const int Demo_mode_START = 5;
        public const int Demo_mode_LOL_Skill_2 = 6;
        /// <summary>
        /// Read once, when the worker dispatches. A Demo_Lighting_Proc call made while the worker
        /// is busy updates this field, but the running sequence does not change.
        /// </summary>
        private int Current_Demo_Mode;


        //Initialize background;
        public void Init_Demo_Backgroundworker()
        {
            // Must run once before the first Demo_Lighting_Proc. Each extra call adds the handlers
            // again, so one RunWorkerAsync would then run the demo once per registration.
            background_Demo_Lighting.DoWork += new DoWorkEventHandler(background_Demo_Lighting_working);
            background_Demo_Lighting.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_Demo_Lighting_WorkerCompleted);
            // Lets Stop_background_Demo_Lighting call CancelAsync without an
            // InvalidOperationException. The flag is checked only at the top of the DoWork
            // handler.
            background_Demo_Lighting.WorkerSupportsCancellation = true;
        }

        //Public function
        public void Demo_Lighting_Proc(int R, int G, int B, int Demo_mode)
        {
            // Stores the colour and mode, then starts the worker only when it is idle. While a
            // demo runs, the new colour is picked up by its later steps and the new mode is
            // dropped.
            Demo_R = R;
            Demo_G = G;
            Demo_B = B;
            // Dividing by 2.55 maps 0-255 onto roughly 0-100, with truncation by the int cast. For
            // example, 128 / 2.55 = 50.19, which becomes 50.
            Logitech_R = (int)(Demo_R / 2.55);
            Logitech_G = (int)(Demo_G / 2.55);
            Logitech_B = (int)(Demo_B / 2.55);
            Current_Demo_Mode = Demo_mode;
            // RunWorkerAsync throws if the worker is already running, so the check avoids starting
            // a second run.
            if (background_Demo_Lighting.IsBusy == false)
            {
                background_Demo_Lighting.RunWorkerAsync();
            }
        }

        //Demo
        private void background_Demo_Lighting_working(object sender, DoWorkEventArgs e)
        {
            // Cancellation is honoured only here. Once a sequence method has started, CancelAsync
            // has no effect until that method returns.
            if (background_Demo_Lighting.CancellationPending == true)
            {
                e.Cancel = true;
                return;
            }

            //Clear before; this also stops a keep-static thread left by a start or end demo, so it
            //neither paints over this demo nor is orphaned when End_Demo starts a new one.
            Stop_Light_Demo_Proc();
            _Alririo_Audio_Spectrum_Analyzer_API.Alririo_Stop_Audio_Spectrum_Capture();
            _Alririo_Music_Sync.All_Sync_Music_Control_Thread_Stop();
            _Alririo_KB_Mouse_LightEffect.Stop_Light_Proc();

            //Mouse
            for (int i = 0; i < MainWindow.Num_of_GB100; i++)
            {
                // Sets every GB100 index from 0 to Num_of_GB100 - 1 to the demo colour before the
                // sequence. When Num_of_GB100 is 0 the loop sends nothing.
                Basic_Lighting_Control.Set_Lighting_Global_Control(0, 0, Demo_R, Demo_G, Demo_B, 0, 8, 0x00, 1, i);
            }
            // Switches the GM310 to its Disable effect value before the sequences write per-LED
            // windows to it. Start_Demo and End_Demo later switch it to the Static effect.
            LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Disable, MainWindow.HID_Index_of_GM310);

            // Plain if-chain on Current_Demo_Mode. Exactly one sequence runs per worker run, on
            // the worker thread, and the completed handler runs when it returns.
            if (Current_Demo_Mode == Demo_mode_3D_Shifting)
            {
                Shifting_3D();
            }
            else if (Current_Demo_Mode == Demo_mode_LOL_Opening)
            {
                Opening_LOL();
            }
            else if (Current_Demo_Mode == Demo_mode_CS_Opening)
            {
                // Same call as the LOL_Opening branch, so both mode values give the same sequence.
                Opening_LOL();
            }
            else if (Current_Demo_Mode == Demo_mode_Zoom)
            {
                Demo_Zoom();
            }
            else if (Current_Demo_Mode == Demo_mode_End)
            {
                End_Demo();
            }
            else if (Current_Demo_Mode == Demo_mode_START)
            {
                Start_Demo();
            }
            else if (Current_Demo_Mode == Demo_mode_LOL_Skill_2)
            {
                Demo_LOL_Skill2();
            }
        }
        /// <summary>
        /// Runs in order: a GM310 fill sweep, a single lit K92 row walking from row 6 to row 1, two
        /// Logitech flashes around GB100 and SubG profile steps, a walk from row 1 back to row 6,
        /// and a GM310 sweep going back down. It takes several seconds because of the fixed Sleep
        /// calls.
        /// </summary>
        private void Shifting_3D()
        {
            //GM 310
            for (int i = 0; i <= Max_GM310_Brightness_Level; i++)
            {
                // The loop runs i = 0..Max_GM310_Brightness_Level (3), so the target steps 0, 3,
                // 6, 9. The last step lights all nine LEDs in each half.
                GM310_LED_Target_Music = (i) * 3;
                Set_GM310_RGB_Array_Half(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                // The 0-8 window must be sent before the Inverse helper overwrites the same
                // scratch entries. The 9 and 10-18 windows are then both sent from the inverse
                // pattern.
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                Set_GM310_RGB_Array_Half_Inverse(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);
                Thread.Sleep(100);
            }

            //K92
            //current key is right;
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            // Every step rewrites all six rows, so the row lit in the previous step is blanked in
            // the same pass. Each row call adds at least 1 ms per write on top of the 100 ms
            // pause.
            Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);
            Thread.Sleep(100);

            //current key is middle;
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            //current key is left;
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_5(0, 0, 0);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            //enent key is right;
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            //enent key is middle;
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            //enent key is left;
            Set_K92_Color_Row_1(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            Set_K92_Color_Row_6(0, 0, 0);
            // The last step, with only row 1 lit, is held for 500 ms instead of 100 ms before the
            // flash.
            Thread.Sleep(500);

            //Mouse
            LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Disable, MainWindow.HID_Index_of_GM310);
            // The Logitech lights show the rescaled demo colour for about 1005 ms (5 + 1000), then
            // go to 0,0,0.
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
            Thread.Sleep(5);
            Thread.Sleep(1000);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 0, 0);
             //config K92 enable key color
            for (int i = 0; i < MainWindow.Num_of_GB100; i++)
            {
                // Same GB100 call with the 8th argument 0 here and 1 later, each followed by a 1 s
                // pause. The SubG profile is switched between first arguments 4 and 0 between
                // these two GB100 calls.
                Basic_Lighting_Control.Set_Lighting_Global_Control(0, 4, Demo_R, Demo_G, Demo_B, 0xff, 0x08, 0, 1, i);
            }
            Thread.Sleep(1000);
            // The SubG steps alternate profile argument 4 (0xff) with 0 (0x00), with 1000 ms and
            // 500 ms pauses between them. The third argument from the end is 0 in the first pair
            // and 1 in the second.
            Basic_Lighting_Control.SubG_Control_Set_Profile(4, Demo_R, Demo_G, Demo_B, 0xff, 8, 0, 0, 0);
            Thread.Sleep(1000);
            Basic_Lighting_Control.SubG_Control_Set_Profile(0, Demo_R, Demo_G, Demo_B, 0x00, 8, 0, 0, 0);
            Thread.Sleep(500);
            Basic_Lighting_Control.SubG_Control_Set_Profile(4, Demo_R, Demo_G, Demo_B, 0xff, 8, 1, 0, 0);
            Thread.Sleep(1000);
            Basic_Lighting_Control.SubG_Control_Set_Profile(0, Demo_R, Demo_G, Demo_B, 0x00, 8, 0, 0, 0);
            for (int i = 0; i < MainWindow.Num_of_GB100; i++)
            {
                Basic_Lighting_Control.Set_Lighting_Global_Control(0, 4, Demo_R, Demo_G, Demo_B, 0xff, 8, 1, 1, i);
            }
            Thread.Sleep(1000);
   
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
            Thread.Sleep(5);
            Thread.Sleep(1000);
            LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 0, 0);


            //K92
            Set_K92_Color_Row_1(Demo_R, Demo_G, Demo_B);
            // Reverse walk: the single lit row moves from row 1 to row 6 at 100 ms per step,
            // mirroring the earlier walk.
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            //current key is left;
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_5(0, 0, 0);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            //enent key is left;
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_6(0, 0, 0);
            Thread.Sleep(100);

            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            // There is no pause and no clearing after this step, so row 6 stays lit while the
            // GM310 sweep runs and after the method returns.
            Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);

            //GM310
            for (int i = (Max_GM310_Brightness_Level); i < (Max_GM310_Brightness_Level * 2); i++)
            {
                // i runs 3, 4, 5, so (6 - i) * 3 gives targets 9, 6, 3. Target 0 is never sent, so
                // three LEDs in each half stay lit at the end.
                GM310_LED_Target_Music = (6 - i) * 3;
                Set_GM310_RGB_Array_Half(GM310_LED_Target_Music, Demo_R , Demo_G, Demo_B);
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                Set_GM310_RGB_Array_Half_Inverse(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                Thread.Sleep(100);
            }

        }
        /// <summary>
        /// Runs 35 frames 60 ms apart. count cycles 0 to 6, so the K92 grows from no rows to all
        /// six and shrinks back, the GM310 fills and empties, and the Logitech lights are on for
        /// counts 0 to 3. GB100 and SubG profile steps follow.
        /// </summary>
        private void Demo_Zoom()
        {
            // The local Logitech_R/G/B shadow the fields of the same name, so this method's
            // conversions do not change the values used by other sequences.
            int count = 0;
            int i = 0;
            int Logitech_R = 0;
            int Logitech_G = 0;
            int Logitech_B = 0;
            // Stays 0, so every Thread.Sleep(sleep_time) between row writes is Sleep(0), which
            // only yields the rest of the time slice.
            int sleep_time = 0;
            int backward_loop = 0;
            // 35 frames is exactly five passes of the 7-value count cycle, so the last frame is
            // count 6, with all rows and the mouse off.
            while (backward_loop < 35)
            {
                // Frame pattern by count: 0 = no rows, 1 = rows 3-4, 2 = rows 2-5, 3 = all rows, 4
                // = rows 2-5, 5 = rows 3-4, 6 = no rows.
                if (count == 0)
                {
                    //K95
                    //Current right is 1
                    Set_K92_Color_Row_1(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_3(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_4(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_6(0, 0, 0);

                    //GM310;
                    i = (count) * 3;
                    // For counts 0 to 3 the target is count * 3, so 0, 3, 6, 9. The GM310 halves
                    // fill in step with the K92 rows growing.
                    Set_GM310_RGB_Array_Half(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                    Set_GM310_RGB_Array_Half_Inverse(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                    //Mouse;
                    Logitech_R = (int)((double)Demo_R / 255 * 100);
                    Logitech_G = (int)((double)Demo_G / 255 * 100);
                    Logitech_B = (int)((double)Demo_B / 255 * 100);
                    LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
                }
                else if (count == 1)
                {
                    //K95
                    //Current Right is 2
                    Set_K92_Color_Row_1(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    // Count 1 lights the two middle rows, 3 and 4. Count 2 widens this to rows 2-5
                    // and count 3 to all six.
                    Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_6(0, 0, 0);

                    //GM310
                    i = (count) * 3;
                    Set_GM310_RGB_Array_Half(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                    Set_GM310_RGB_Array_Half_Inverse(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                    //Mouse;
                    Logitech_R = (int)((double)Demo_R / 255 * 100);
                    Logitech_G = (int)((double)Demo_G / 255 * 100);
                    Logitech_B = (int)((double)Demo_B / 255 * 100);
                    LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
                }
                else if (count == 2)
                {
                    //K95
                    //Current Right is 3
                    Set_K92_Color_Row_1(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_6(0, 0, 0);

                    //GM310
                    i = (count) * 3;
                    Set_GM310_RGB_Array_Half(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                    Set_GM310_RGB_Array_Half_Inverse(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                    //Mouse;
                    Logitech_R = (int)((double)Demo_R / 255 * 100);
                    Logitech_G = (int)((double)Demo_G / 255 * 100);
                    Logitech_B = (int)((double)Demo_B / 255 * 100);
                    LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
                }
                else if (count == 3)
                {
                    //K95
                    //Current Right is 3
                    Set_K92_Color_Row_1(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);

                    //GM310
                    i = (count) * 3;
                    Set_GM310_RGB_Array_Half(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                    Set_GM310_RGB_Array_Half_Inverse(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                    //Mouse;
                    Logitech_R = (int)((double)Demo_R / 255 * 100);
                    Logitech_G = (int)((double)Demo_G / 255 * 100);
                    Logitech_B = (int)((double)Demo_B / 255 * 100);
                    LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
                }
                else if (count == 4)
                {
                    //K95
                    //Current Right is 4
                    Set_K92_Color_Row_1(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_6(0, 0, 0);

                    //GM310
                    i = (6 - count) * 3;
                    // For counts 4 to 6 the target is (6 - count) * 3, so 6, 3, 0. The GM310
                    // empties back to no LEDs lit as the rows shrink.
                    Set_GM310_RGB_Array_Half(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                    Set_GM310_RGB_Array_Half_Inverse(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                    //Mouse;
                    Logitech_R = 0;
                    // Counts 4 to 6 turn the Logitech lights off. They are on only during the
                    // growing half of each cycle.
                    Logitech_G = 0;
                    Logitech_B = 0;
                    LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
                }
                else if (count == 5)
                {
                    //K95
                    //Current Right is 5
                    Set_K92_Color_Row_1(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_6(0, 0, 0);

                    //GM310
                    i = (6 - count) * 3;
                    Set_GM310_RGB_Array_Half(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                    Set_GM310_RGB_Array_Half_Inverse(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                    //Mouse;
                    Logitech_R = 0;
                    Logitech_G = 0;
                    Logitech_B = 0;
                    LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
                }
                else if (count == 6)
                {
                    //K95
                    //Current Right is 6
                    Set_K92_Color_Row_1(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_3(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_4(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Thread.Sleep(sleep_time);
                    Set_K92_Color_Row_6(0, 0, 0);

                    //GM310
                    i = (6 - count) * 3;
                    Set_GM310_RGB_Array_Half(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                    Set_GM310_RGB_Array_Half_Inverse(i, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                    //Mouse;
                    Logitech_R = 0;
                    Logitech_G = 0;
                    Logitech_B = 0;
                    LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
                }


                // count wraps from 6 back to 0. Without the wrap, counts above 6 would match no
                // branch, and those frames would send nothing.
                count++;
                if (count > 6)
                {
                    count = 0;
                }

                backward_loop++;
                // The 60 ms pause per frame sets the animation speed. The total loop time is about
                // 35 × 60 = 2100 ms plus the write times.
                Thread.Sleep(60);

            }
            //Mouse
            Logitech_R = 0;
            // Turns the Logitech lights off after the loop ends.
            Logitech_G = 0;
            Logitech_B = 0;
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
            //K95
             //config K95  controlkey color
            Thread.Sleep(500);
            // Each GB100 index gets first argument 8, the 0xff value and the trailing 9, 0, 3. A 3
            // s pause follows before the SubG profile steps.
            for (int k = 0; k < MainWindow.Num_of_GB100; k++)
            {
                Basic_Lighting_Control.Set_Lighting_Global_Control(0, 8, Demo_R, Demo_G, Demo_B, 0xff, 9, 0, 3, k);
            }
            Thread.Sleep(3000);
            // The SubG profile is sent with 0xff, held for 3 s, then sent with 0x00. Both sends
            // use first argument 8 and no further pause.
            Basic_Lighting_Control.SubG_Control_Set_Profile(8, Demo_R, Demo_G, Demo_B, 0xff, 9, 0, 0, 0);
            Thread.Sleep(3000);
            Basic_Lighting_Control.SubG_Control_Set_Profile(8, Demo_R, Demo_G, Demo_B, 0x00, 8, 0, 0, 0);
        }
        /// <summary>
        /// Plays a GM310 fill sweep, then sets the GM310 Static effect. It fills the K92 rows
        /// upward from row 6 until all are lit, starts the keep-static thread, lights the Logitech
        /// lights, and sends the GB100 and SubG profile steps.
        /// </summary>
        private void Start_Demo()
        {
            //Clear background thread
            Stop_Light_Demo_Proc();
  
            //GM310
            for (int i = 0; i <= Max_GM310_Brightness_Level; i++)
            {
                // Targets 0, 3, 6, 9 at 100 ms each, the same fill as the start of Shifting_3D.
                GM310_LED_Target_Music = (i) * 3;
                Set_GM310_RGB_Array_Half(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                Set_GM310_RGB_Array_Half_Inverse(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                Thread.Sleep(100);
            }

            // After the sweep, the GM310 is handed to its own static effect at full brightness,
            // using the demo colour.
            LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Static, MainWindow.HID_Index_of_GM310);
            // Sends the GM310's maximum brightness level and then the demo colour after the Static
            // effect. From then on the GM310 shows one steady colour and no per-LED windows are
            // sent.
            LED_Control_API.Alririo_Apply_GM310_LED_Brightness_Control(Alririo_Basic_Lighting_Control.GM310_MAX_BRIGHTNESS_LEVEL, MainWindow.HID_Index_of_GM310);
            LED_Control_API.Alririo_Apply_GM310_LED_Color_Control(Demo_R, Demo_G, Demo_B, MainWindow.HID_Index_of_GM310);
            //K95
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(0, 0, 0);
            // Unlike the single-row walks, lit rows accumulate here: row 6, then rows 5-6, and so
            // on up to all six, 100 ms apart. The full keyboard is held for 700 ms.
            Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);

           //K92
            Thread.Sleep(100);
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(0, 0, 0);
            Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);

            Thread.Sleep(100);
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(0, 0, 0);
            Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);

            Thread.Sleep(100);
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(0, 0, 0);
            Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);

            Thread.Sleep(100);
            Set_K92_Color_Row_1(0, 0, 0);
            Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);

            Thread.Sleep(100);
            Set_K92_Color_Row_1(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
            Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);
            Thread.Sleep(700);




            // Hands the K92 to the background thread, which repaints all six rows in the demo
            // colour every 600 ms. Index 0 and any other index start the same procedure.
            Start_Light_Demo_Thread(Demo_R, Demo_G, Demo_B, 0);

            //Mouse
            LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);

             //config K95 color
            for (int i = 0; i < MainWindow.Num_of_GB100 ; i++)
            {
                // Each GB100 index is sent mode 4 with 0xff and trailing 10, 0, 2. An 800 ms pause
                // follows before the second GB100 loop.
                Basic_Lighting_Control.Set_Lighting_Global_Control(0, 4, Demo_R, Demo_G, Demo_B, 0xff, 10, 0, 2, i);
            }
            // up profile
            Thread.Sleep(800);
            //config H1N brightness
            for (int i = 0; i < MainWindow.Num_of_GB100; i++)
            {
                Basic_Lighting_Control.Set_Lighting_Global_Control(0, 0, Demo_R, Demo_G, Demo_B, 0xff, 0x09, 0, 0, i);
            }

            Basic_Lighting_Control.SubG_Control_Set_Profile(4, Demo_R, Demo_G, Demo_B, 0xff, 10, 0, 0, 0);
            Thread.Sleep(800);
            // The SubG profile is sent with first argument 4, then after 800 ms with first
            // argument 0. The second send has 0xff and argument 16.
            Basic_Lighting_Control.SubG_Control_Set_Profile(0, Demo_R, Demo_G, Demo_B, 0xff, 16, 0, 0, 0);
        }
        /// <summary>
        /// Sets the GB100 devices, the SubG profile, the Logitech lights and the GM310 to a steady
        /// demo colour. It then starts the keep-static thread; any earlier one was stopped before
        /// the demo began.
        /// </summary>
        private void End_Demo()
        {
            // Runs straight through with no Sleep calls: SubG profile, GB100 indices, Logitech
            // lights, GM310 Static settings, then the keep-static thread.
            Basic_Lighting_Control.SubG_Control_Set_Profile(0, Demo_R, Demo_G, Demo_B, 0xff, 8, 0, 0, 0);

            for (int i = 0; i < MainWindow.Num_of_GB100; i++)
            {
                //config H1N brightness
                Basic_Lighting_Control.Set_Lighting_Global_Control(0, 0, Demo_R, Demo_G, Demo_B, 0xff, 0x08, 0, 0, i);
            }

            LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);

            //GM310
            LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Static, MainWindow.HID_Index_of_GM310);
            LED_Control_API.Alririo_Apply_GM310_LED_Brightness_Control(Alririo_Basic_Lighting_Control.GM310_MAX_BRIGHTNESS_LEVEL, MainWindow.HID_Index_of_GM310);
            LED_Control_API.Alririo_Apply_GM310_LED_Enable_Color_Control(0, MainWindow.HID_Index_of_GM310);
            // Colour is sent after the Static effect, the maximum brightness and the enable-colour
            // call with 0.
            LED_Control_API.Alririo_Apply_GM310_LED_Color_Control(Demo_R, Demo_G, Demo_B, MainWindow.HID_Index_of_GM310);
            
            //K95

            Start_Light_Demo_Thread(Demo_R, Demo_G, Demo_B, 0);
        }
        /// <summary>
        /// Repeats one pass four times (i2 = 0..3). Each pass has a 50 ms-step GM310 fill, a single
        /// lit row walking from row 6 to row 1, a Logitech flash of about 205 ms, a GB100 key
        /// colour and minimum brightness step, and SubG profile steps. Each pass takes at least 1.6
        /// s.
        /// </summary>
        private void Opening_LOL()
        {
            for (int i2 = 0; i2 <= 3; i2++)
            {
                for (int i = 0; i <= Max_GM310_Brightness_Level; i++)
                {
                    GM310_LED_Target_Music = (i) * 3;
                    Set_GM310_RGB_Array_Half(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, MainWindow.HID_Index_of_GM310);
                    Set_GM310_RGB_Array_Half_Inverse(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, MainWindow.HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, MainWindow.HID_Index_of_GM310);

                    // The 50 ms steps make the fill twice as fast as the 100 ms sweep in
                    // Shifting_3D. Every pass ends at target 9, with all LEDs lit.
                    Thread.Sleep(50);
                }

                //K95
                //current key is right;
                Set_K92_Color_Row_1(0, 0, 0);
                Set_K92_Color_Row_2(0, 0, 0);
                Set_K92_Color_Row_3(0, 0, 0);
                Set_K92_Color_Row_4(0, 0, 0);
                Set_K92_Color_Row_5(0, 0, 0);
                Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);
                Thread.Sleep(50);

                //current key is middle;
                Set_K92_Color_Row_1(0, 0, 0);
                Set_K92_Color_Row_2(0, 0, 0);
                Set_K92_Color_Row_3(0, 0, 0);
                Set_K92_Color_Row_4(0, 0, 0);
                Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
                Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                //current key is left;
                Set_K92_Color_Row_1(0, 0, 0);
                Set_K92_Color_Row_2(0, 0, 0);
                Set_K92_Color_Row_3(0, 0, 0);
                Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
                Set_K92_Color_Row_5(0, 0, 0);
                Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                //enent key is right;
                Set_K92_Color_Row_1(0, 0, 0);
                Set_K92_Color_Row_2(0, 0, 0);
                Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
                Set_K92_Color_Row_4(0, 0, 0);
                Set_K92_Color_Row_5(0, 0, 0);
                Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                //enent key is middle;
                Set_K92_Color_Row_1(0, 0, 0);
                Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
                Set_K92_Color_Row_3(0, 0, 0);
                Set_K92_Color_Row_4(0, 0, 0);
                Set_K92_Color_Row_5(0, 0, 0);
                Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                //enent key is left;
                Set_K92_Color_Row_1(Demo_R, Demo_G, Demo_B);
                Set_K92_Color_Row_2(0, 0, 0);
                Set_K92_Color_Row_3(0, 0, 0);
                Set_K92_Color_Row_4(0, 0, 0);
                Set_K92_Color_Row_5(0, 0, 0);
                Set_K92_Color_Row_6(0, 0, 0);
                Thread.Sleep(50);

                //Mouse
                LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Disable, MainWindow.HID_Index_of_GM310);
                // The Logitech lights flash the demo colour for about 205 ms (5 + 200) in each
                // pass, then go back to 0,0,0.
                LedCSharp.LogitechGSDK.LogiLedSetLighting(Logitech_R, Logitech_G, Logitech_B);
                Thread.Sleep(5);
                Thread.Sleep(200);
                LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 0, 0);
                //config key color
                for (int i = 0; i < MainWindow.Num_of_GB100; i++)
                {
                    // GB100 indices get mode 4 with 0xff and trailing 4, 0, 1. After 600 ms the
                    // second loop sends mode 0 with 0x00 and the same trailing values.
                    Basic_Lighting_Control.Set_Lighting_Global_Control(0, 4, Demo_R, Demo_G, Demo_B, 0xff, 4, 0, 1, i);
                }
                Thread.Sleep(600);
                //config key minimum Brightness
                for (int i = 0; i < MainWindow.Num_of_GB100; i++)
                {
                    Basic_Lighting_Control.Set_Lighting_Global_Control(0, 0, Demo_R, Demo_G, Demo_B, 0x00, 4, 0, 1, i);
                }

                // The SubG profile is sent with 4 and 0xff, held for 600 ms, then sent with 0 and
                // 0x00. All the GB100 and SubG calls in each pass use the same 4 argument.
                Basic_Lighting_Control.SubG_Control_Set_Profile(4, Demo_R, Demo_G, Demo_B, 0xff, 4, 0, 0, 0);
                Thread.Sleep(600);
                Basic_Lighting_Control.SubG_Control_Set_Profile(0, Demo_R, Demo_G, Demo_B, 0x00, 4, 0, 0, 0);
            }
        }
        /// <summary>
        /// Runs two passes of four rapid bursts, each followed by 3400 ms of rest. Each burst is a
        /// 10 ms-step GM310 fill, a 10 ms-step row walk, a 50 ms Logitech flash and 250 ms Lumic
        /// and SubG on/off steps.
        /// </summary>
        private void Demo_LOL_Skill2()
        {
            // Fixed at 2 and reset to 2 at the start of each pass, so the Lumic on-command below
            // goes to indices 0 and 1 whatever Num_of_GB100 is.
            int Loop_KBKeep_LL_Count = 2;
            for (int i2 = 0; i2 < 2; i2++)
            {
                Loop_KBKeep_LL_Count = 2;
                for (int row = 0; row < 4; row++)
                {
                    for (int i = 0; i <= 3; i++)
                    {
                        GM310_LED_Target_Music = (i) * 3;
                        Set_GM310_RGB_Array_Half(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                        // Every call here takes the GM310 index from
                        // Alririo_Get_GM310_Target_HID_Index(), where the other sequences use
                        // MainWindow.HID_Index_of_GM310.
                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_0_to_8_Hi_Byte, GM310_LED_0_to_8_Low_Byte, GM310_LED_0_to_8_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                        Set_GM310_RGB_Array_Half_Inverse(GM310_LED_Target_Music, Demo_R, Demo_G, Demo_B);
                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_9_to_9_Hi_Byte, GM310_LED_9_to_9_Low_Byte, GM310_LED_9_to_9_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                        LED_Control_API.Alririo_Apply_GM310_Lighting_Control(R_GM310, G_GM310, B_GM310, GM310_LED_10_to_18_Hi_Byte, GM310_LED_10_to_18_Low_Byte, GM310_LED_10_to_18_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                        Thread.Sleep(10);
                    }
                    
                    Set_K92_Color_Row_1(0, 0, 0);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Set_K92_Color_Row_3(0, 0, 0);
                    Set_K92_Color_Row_4(0, 0, 0);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Set_K92_Color_Row_6(Demo_R, Demo_G, Demo_B);
                    Thread.Sleep(10);

                    //current key is middle;
                    Set_K92_Color_Row_1(0, 0, 0);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Set_K92_Color_Row_3(0, 0, 0);
                    Set_K92_Color_Row_4(0, 0, 0);
                    Set_K92_Color_Row_5(Demo_R, Demo_G, Demo_B);
                    Set_K92_Color_Row_6(0, 0, 0);
                    Thread.Sleep(10);

                    //current key is left;
                    Set_K92_Color_Row_1(0, 0, 0);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Set_K92_Color_Row_3(0, 0, 0);
                    Set_K92_Color_Row_4(Demo_R, Demo_G, Demo_B);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Set_K92_Color_Row_6(0, 0, 0);
                    Thread.Sleep(10);

                    //enent key is right;
                    Set_K92_Color_Row_1(0, 0, 0);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Set_K92_Color_Row_3(Demo_R, Demo_G, Demo_B);
                    Set_K92_Color_Row_4(0, 0, 0);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Set_K92_Color_Row_6(0, 0, 0);
                    Thread.Sleep(10);

                    //enent key is middle;
                    Set_K92_Color_Row_1(0, 0, 0);
                    Set_K92_Color_Row_2(Demo_R, Demo_G, Demo_B);
                    Set_K92_Color_Row_3(0, 0, 0);
                    Set_K92_Color_Row_4(0, 0, 0);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Set_K92_Color_Row_6(0, 0, 0);
                    Thread.Sleep(10);

                    //enent key is left;
                    Set_K92_Color_Row_1(Demo_R, Demo_G, Demo_B);
                    Set_K92_Color_Row_2(0, 0, 0);
                    Set_K92_Color_Row_3(0, 0, 0);
                    Set_K92_Color_Row_4(0, 0, 0);
                    Set_K92_Color_Row_5(0, 0, 0);
                    Set_K92_Color_Row_6(0, 0, 0);
                    Thread.Sleep(10);

                    //Mouse
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Disable, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
                    // Rescales inline with the same / 2.55 as Demo_Lighting_Proc and gets the same
                    // values as the Logitech fields, for example 255 → 100. The flash lasts 50 ms.
                    LedCSharp.LogitechGSDK.LogiLedSetLighting((int)(Demo_R / 2.55), (int)(Demo_G / 2.55), (int)(Demo_B / 2.55));
                    Thread.Sleep(50);
                    LedCSharp.LogitechGSDK.LogiLedSetLighting(0, 0, 0);
                    // Lumic on-command: first argument 4 with 0xff, sent to indices 0 and 1, then
                    // 250 ms later before the off-command.
                    for (int i = 0; i < Loop_KBKeep_LL_Count; i++)
                    {
                        LED_Control_API.Alririo_Apply_Lumic_Global_Control(4, Demo_R, Demo_G, Demo_B, 0xff, 1, 0, 1, i);
                    }
                    Thread.Sleep(250);
                    // Lumic off-command: first argument 0 with 0x00, sent to every index from 0 to
                    // Num_of_GB100 - 1. It can reach more or fewer indices than the on-command
                    // loop.
                    for (int i = 0; i < MainWindow.Num_of_GB100; i++)
                    {
                        LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, Demo_R, Demo_G, Demo_B, 0x00, 1, 0, 1, i);
                    }
                    Basic_Lighting_Control.SubG_Control_Set_Profile(4, Demo_R, Demo_G, Demo_B, 0xff, 1, 0, 0, 0);
                    Thread.Sleep(250);
                    Basic_Lighting_Control.SubG_Control_Set_Profile(0, Demo_R, Demo_G, Demo_B, 0x00, 2, 0, 0, 0);
                }
                // A 3400 ms rest after each group of four bursts. The whole sequence is about two
                // bursts-groups plus 6.8 s of rest.
                Thread.Sleep(3400);
            }
        }
        void background_Demo_Lighting_WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// CancelAsync only sets CancellationPending, which the worker checks before it starts a
        /// sequence. A sequence already playing runs to its end, and this method does not wait for
        /// it.
        /// </summary>
        public void Stop_background_Demo_Lighting()
        {
            if (background_Demo_Lighting.IsBusy == true)
            {
                background_Demo_Lighting.CancelAsync();
            };
            // Disposes the worker right after requesting cancellation, without waiting for the
            // current run.
            background_Demo_Lighting.Dispose();
        }

        //Main Public function

        public void Start_Light_Demo_Thread(int R, int G, int B, int light_demo_effect_index)
        {
            // The colour is stored in instance fields before the thread starts, so the first
            // repaint already uses it. Assigning the static field replaces the reference to any
            // earlier thread without stopping that thread.
            Thread_R = R;
            Thread_G = G;
            Thread_B = B;

            // Both branches build the same KB_Keep_Static_Proc thread. The index currently makes
            // no difference.
            if (light_demo_effect_index == 0)
            {
                Lighting_Demo_Thread = new Thread(KB_Keep_Static_Proc);
            }
            else
            {
                Lighting_Demo_Thread = new Thread(KB_Keep_Static_Proc);
            }
            // As a background thread it does not keep the process alive at exit. Because its loop
            // never ends, it otherwise stops only through Stop_Light_Demo_Proc.
            Lighting_Demo_Thread.IsBackground = true;
            Lighting_Demo_Thread.Start();
        }
        /// <summary>
        /// Aborts the thread held in the static field only if it is alive. Because the field is
        /// static, calling this on any instance stops the thread started by any instance.
        /// </summary>
        public void Stop_Light_Demo_Proc()
        {
            if (Lighting_Demo_Thread != null)
            {
                if (Lighting_Demo_Thread.IsAlive == true)
                {
                    // Thread.Abort raises ThreadAbortException inside the repaint loop. The field
                    // is cleared only on this path, so a thread that has already ended stays
                    // referenced.
                    Lighting_Demo_Thread.Abort();
                    Lighting_Demo_Thread = null;
                }
            }
        }
        /// <summary>
        /// True only when a thread has been started, not cleared, and is still running.
        /// </summary>
        public bool Is_Light_Demo_Alive()
        {
            if (Lighting_Demo_Thread != null)
            {
                if (Lighting_Demo_Thread.IsAlive == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        //5 modes;
        const int DEMO_THREAD_KB_KEEP_STATIC_INDEX = 0;
        /// <summary>
        /// Colour that the keep-static thread reads on each 600 ms pass. Writing new values here
        /// changes what the running thread paints on its next pass.
        /// </summary>
        int Thread_R;
        int Thread_G;
        int Thread_B;
        #region "Overall LED Control Function"
        /// <summary>
        /// Endless loop that repaints all six K92 rows in the Thread colour and then sleeps 600 ms.
        /// The loop has no exit condition, so it ends only by abort or process exit.
        /// </summary>
        public void KB_Keep_Static_Proc()
        {
            do
            {
                Set_K92_Color_Row_1(Thread_R, Thread_G, Thread_B);
                Set_K92_Color_Row_2(Thread_R, Thread_G, Thread_B);
                Set_K92_Color_Row_3(Thread_R, Thread_G, Thread_B);
                Set_K92_Color_Row_4(Thread_R, Thread_G, Thread_B);
                Set_K92_Color_Row_5(Thread_R, Thread_G, Thread_B);
                Set_K92_Color_Row_6(Thread_R, Thread_G, Thread_B);
                // Each pass is the six row calls (at least 11 ms of 1 ms sleeps) plus 600 ms. The
                // thread rewrites the rows about 1.6 times per second.
                Thread.Sleep(600);
            } while (true);
        }
        #endregion

        /// <summary>
        /// Paints the K92 in eight windows. The start offset is high byte × 256 + low byte: 0, 66,
        /// 120, 174, 228, 282, 336 and 390. The first seven are 54 bytes (18 keys × 3) and the last
        /// is 3 bytes.
        /// </summary>
        private void Set_K92_Color(int set_color_R, int set_color_G, int set_color_B)
        {
            //Modify K92 
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x00, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x42, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x78, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xAE, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xE4, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x1A, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x50, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x86, 0x01 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
        }

        /// <summary>
        /// Writes control_keys_num keys starting at the byte offset start_HI_byte × 256 +
        /// start_LO_byte, at 3 bytes per key. For example, hi 0x00, lo 0x42 and 4 keys write bytes
        /// 66 to 77.
        /// </summary>
        private void Set_K92_Color_Individual(int set_color_R, int set_color_G, int set_color_B, int start_HI_byte, int start_LO_byte, int control_keys_num)
        {
            //Modify K92 
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, start_HI_byte, start_LO_byte, control_keys_num * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
        }

        #region "singalr K92_control"

        /// <summary>
        /// Row 1 is a single 54-byte write (18 keys) at offset 0, so it covers bytes 0-53. Rows 2
        /// to 6 each cover 66 bytes.
        /// </summary>
        private void Set_K92_Color_Row_1(int set_color_R, int set_color_G, int set_color_B)
        {
            //Modify K92 
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);

        }

        /// <summary>
        /// Row 2 is bytes 66-119 (18 keys) plus 120-131 (4 keys), so 22 keys in two writes. The 1
        /// ms sleeps space each write from the next.
        /// </summary>
        private void Set_K92_Color_Row_2(int set_color_R, int set_color_G, int set_color_B)
        {
            //Modify K92 
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x42, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x78, 0x04 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }

        /// <summary>
        /// Row 3 starts at 0x84 = 132. It writes 132-185 and then 186-197.
        /// </summary>
        private void Set_K92_Color_Row_3(int set_color_R, int set_color_G, int set_color_B)
        {
            //Modify K92 
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0x84, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xba, 0x04 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }

        /// <summary>
        /// Row 4 starts at 0xC6 = 198. It writes 198-251 and then 0xFC = 252 through 263.
        /// </summary>
        private void Set_K92_Color_Row_4(int set_color_R, int set_color_G, int set_color_B)
        {
            //Modify K92
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xC6, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x00, 0xFC, 0x04 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }

        /// <summary>
        /// Row 5 starts at 0x0108 = 264. It writes 264-317 and then 0x013E = 318 through 329.
        /// </summary>
        private void Set_K92_Color_Row_5(int set_color_R, int set_color_G, int set_color_B)
        {
            //Modify K92 
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x08, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x3E, 0x04 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }

        /// <summary>
        /// Row 6 starts at 0x014A = 330. It writes 330-383 and then 0x0180 = 384 through 395.
        /// </summary>
        private void Set_K92_Color_Row_6(int set_color_R, int set_color_G, int set_color_B)
        {
            //Modify K92 
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x4A, 0x12 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x80, 0x04 * 3, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
        }
        #endregion

        /// <summary>
        /// Colours LEDs 0 to 8 whose index is at least 9 - target and blanks the rest. For target
        /// 0 no LEDs are lit; for 3, LEDs 6 to 8; for 6, LEDs 3 to 8; for 9, all nine.
        /// Only entries 0 to 8 are written, and the other entries keep whatever they held before.
        /// </summary>
        private void Set_GM310_RGB_Array_Half(int Music_LED_target, int R, int G, int B)
        {
            for (int i = 0; i < 9; i++)
            {
                // Comparing with 9 - target puts the lit LEDs at the high-index end of the nine,
                // the mirror of the Inverse helper.
                if (i >= (9 - (Music_LED_target)))
                {
                    //Color
                    R_GM310[i] = R;
                    G_GM310[i] = G;
                    B_GM310[i] = B;
                }
                else
                {
                    //Black;
                    R_GM310[i] = 0x00;
                    G_GM310[i] = 0x00;
                    B_GM310[i] = 0x00;
                }
            }
        }
        /// <summary>
        /// Colours the first target entries of 0 to 8 and blanks the rest. Target 3 lights entries
        /// 0-2, 9 lights all nine, and 0 lights none. For the same target it lights as many entries
        /// as Set_GM310_RGB_Array_Half, but from the low end.
        /// </summary>
        private void Set_GM310_RGB_Array_Half_Inverse(int Music_LED_target, int R, int G, int B)
        {
            for (int i = 0; i < 9; i++)
            {
                if (i < (Music_LED_target))
                {
                    //Color;
                    R_GM310[i] = R;
                    G_GM310[i] = G;
                    B_GM310[i] = B;
                }
                else
                {
                    //Black
                    R_GM310[i] = 0x00;
                    G_GM310[i] = 0x00;
                    B_GM310[i] = 0x00;
                }
            }
        }

        #region "Mouse Control Command"
        //Length
        //18 LED
        int Mouse_Length = (GM310_LED_Numbers * 3);
        /// <summary>
        /// Never assigned in this class, so they keep the int default 0, and the first write in
        /// Set_Mouse_Color_ALL starts at byte offset 0.
        /// </summary>
        int Mouse_High_byte;
        int Mouse_Low_byte;

        /// <summary>
        /// Fills all 18 entries of the Mouse arrays with one colour and sends them as one 54-byte
        /// GM310 window. It then sends a second 54-byte window at offset 0x36. The entries are
        /// written one by one with literal indices 0 to 17, so changing GM310_LED_Numbers requires
        /// changing these lines too.
        /// </summary>
        public void Set_Mouse_Color_ALL(int set_color_R, int set_color_G, int set_color_B)
        {
            //Color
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


            // Mouse_Length is 18 × 3 = 54 bytes, so this one write covers bytes 0-53 with the
            // colour.
            LED_Control_API.Alririo_Apply_GM310_Lighting_Control(Mouse_R, Mouse_G, Mouse_B, Mouse_High_byte, Mouse_Low_byte, Mouse_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
            Thread.Sleep(1);

            //Modify brightness
            Mouse_R1[0] = set_color_R;
            Mouse_G1[0] = set_color_G;
            Mouse_B1[0] = set_color_B;
            // The second window starts at 0x36 = 54, right after the first. Only entry 0 of the R1
            // arrays holds the colour and the rest are zero.
            LED_Control_API.Alririo_Apply_GM310_Lighting_Control(Mouse_R1, Mouse_G1, Mouse_B1, 0x00, 0x36, Mouse_Length, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
            Thread.Sleep(1);

        }
        #endregion
    }
}
