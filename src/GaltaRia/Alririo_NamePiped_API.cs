/*
 * Receives screen color data from another process over a named pipe and keeps turning it into
 * colors for lighting devices placed left, right and top of the display. A background server
 * thread serves one client at a time and keeps reading its bytes into a shared static buffer. A
 * second background thread is restarted for each connection; about every 30 ms it averages the
 * buffer's zones for each side and sends the result to the device named for that side.
 * Init_NamePiped_Server must run before Start_NamePiped_Server, because the receive loop uses the
 * stream it creates. Registry settings choose the profile, device names and LED counts, and pause,
 * resume and stop go through two shared events.
 */
using System;
using System.Linq;
using System.IO.Pipes;
using System.Threading;
using System.Windows;
using System.Management;
using CaldeVan;

namespace GaltaRia
{
    /// <summary>
    /// Almost everything lives in static fields, so all callers share one pipe, one receive thread,
    /// one lighting thread and one set of color buffers. The lighting thread reads the byte buffer
    /// as it stands at each tick while the pipe thread keeps overwriting it. Only the two instance
    /// fields are set when an instance is created.
    /// </summary>
    class Alririo_NamePiped_API
    {
        /// <summary>
        /// Length of the 24-character frame parsed by Set_Histogram_RGB_for_Lighting: four sides
        /// times three channels times two characters.
        /// </summary>
        const int NAMEPIPE_BUFFER_SIZE = 24;
        /// <summary>
        /// 10 zones × 3 sides × 3 channels × 2 = 180 sizes the byte buffer, but only its first 90
        /// bytes are filled by the pipe read and parsed.
        /// </summary>
        const int NAMEPIPE_BUFFER_SIZE_MULTI_ZONE = 10 * 3 * 3 * 2;
        /// <summary>
        /// 10 zones × 3 sides (left, right, top) × 3 channels = 90. It is the count passed to each
        /// pipe Read and the number of bytes one parse consumes.
        /// </summary>
        const int NAMEPIPE_BUFFER_SIZE_MULTI_ZONE_BYTE = 10 * 3 * 3;
		/// <summary>
		/// Milliseconds slept between writes to different devices in one update, and inside the
		/// GK300 branch. GH300 ports get the longer 10 ms pause after each write.
		/// </summary>
		const int USB_COMMAND_LATENCY = 2;
		const int USB_COMMAND_LATENCY_GH300 = 10;
		/// <summary>
		/// Upper bound returned by Lumic_Brightness_Level_Mapping; the hub mapping caps at 128
		/// instead.
		/// </summary>
		const int MAX_USB_BRIGHTNESS = 115;
		const int MAX_HUB_BRIGHTNESS = 128;
		/// <summary>
		/// Caps for the external and internal ENE brightness mappings.
		/// </summary>
		public const int MAX_ENE_EX_BRIGHTNESS = 87;
		public const int MAX_ENE_IN_BRIGHTNESS = 115;
		public const int MAX_BRIGHTNESS = 255;
		/// <summary>
		/// Zone count per side in the 90-byte frame, and also the divisor that turns ten zone sums
		/// into one average per channel.
		/// </summary>
		const int MAX_ZONE_NUMBER = 10;
		/// <summary>
		/// These counts match the lengths of the per-LED arrays below: 30 across the top and 15 on
		/// each side.
		/// </summary>
		const int TOP_ZONE_LED_NUMBER = 30;
		const int LEFT_ZONE_LED_NUMBER = 15;
		const int RIGHT_ZONE_LED_NUMBER = 15;
		/// <summary>
		/// LED counts for the GB300 arrays. The GB300 parser spreads five zones over each 20 LEDs,
		/// four LEDs per zone.
		/// </summary>
		const int TOP_ZONE_LED_NUMBER_GB300 = 20;
		const int TOP_LEFT_ZONE_LED_NUMBER_GB300 = 20;
		const int TOP_RIGHT_ZONE_LED_NUMBER_GB300 = 20;
		/// <summary>
		/// Set_Mouse_Color_ALL fills this many entries per channel; 18 × 3 channels = 54, the value
		/// of MOUSE_BUFFER_SIZE.
		/// </summary>
		const int MOUSE_ARRAY_SIZE = 18;
		const int MOUSE_ADDRESS_HIGH_BYTE = 0;
		const int MOUSE_ADDRESS_LOW_BYTE = 0;
		const int MOUSE_BUFFER_SIZE = 54;

		/// <summary>
		/// Values compared with Current_profile. Profile 1 drives only the top device; 2 drives
		/// left and right; 3 drives left plus a combined right-and-top strip when the right device
		/// is a hub port; 4 drives all three separately. Any other value sends nothing.
		/// </summary>
		public const int HISTOGRAM_PROFILE_1 = 0;
		public const int HISTOGRAM_PROFILE_2 = 1;
		public const int HISTOGRAM_PROFILE_3 = 2;
		public const int HISTOGRAM_PROFILE_4 = 3;

		/// <summary>
		/// Milliseconds slept at the end of each lighting tick, so one update runs at most about
		/// every 30 ms plus the device pauses inside it.
		/// </summary>
		const int LIGHTING_CONTROL_EVENT_RATE = 30;

		/// <summary>
		/// Registry value names that Restore_Previous_Setting hands to AlririoReadWriteRegistry.
		/// The strings are used exactly as written, so changing them reads different registry
		/// values.
		/// </summary>
		public const string POSITION_LEFT_NUM = "POSTION_LEFT_NUM";
		public const string POSITION_RIGHT_NUM = "POSTION_RIGHT_NUM";
		public const string POSITION_TOP_NUM = "POSTION_TOP_NUM";
		public const string POSITION_LEFT_DEVICE = "POSTION_LEFT_DEVICE";
		public const string POSITION_RIGHT_DEVICE = "POSTION_RIGHT_DEVICE";
		public const string POSITION_TOP_DEVICE = "POSTION_TOP_DEVICE";

		/// <summary>
		/// Per-side averages from the latest parse, passed on to the device writers. The multi-zone
		/// parser zeroes and refills the left, right and top ones on every tick.
		/// </summary>
		private static int Left_R = 0;
		private static int Left_G = 0;
		private static int Left_B = 0;
		private static int Right_R = 0;
		private static int Right_G = 0;
		private static int Right_B = 0;
		private static int Top_R = 0;
		private static int Top_G = 0;
		private static int Top_B = 0;
		private static int Bottom_R = 0;
		private static int Bottom_G = 0;
		private static int Bottom_B = 0;

		/// <summary>
		/// Per-zone channel values copied from the frame, indexed 0–9 in frame order. Each parser
		/// overwrites all ten entries on every call.
		/// </summary>
		static int[] Left_R_Zone = new int[10];
		static int[] Left_G_Zone = new int[10];
		static int[] Left_B_Zone = new int[10];
		static int[] Right_R_Zone = new int[10];
		static int[] Right_G_Zone = new int[10];
		static int[] Right_B_Zone = new int[10];
		static int[] Top_R_Zone = new int[10];
		static int[] Top_G_Zone = new int[10];
		static int[] Top_B_Zone = new int[10];

		static int[] Top_R_Zone_Lighting = new int[30];
		static int[] Top_G_Zone_Lighting = new int[30];
		static int[] Top_B_Zone_Lighting = new int[30];
		static int[] Left_R_Zone_Lighting = new int[15];
		static int[] Left_G_Zone_Lighting = new int[15];
		static int[] Left_B_Zone_Lighting = new int[15];
		static int[] Right_R_Zone_Lighting = new int[15];
		static int[] Right_G_Zone_Lighting = new int[15];
		static int[] Right_B_Zone_Lighting = new int[15];

		static int[] Top_R_Zone_Lighting_GB300 = new int[20];
		static int[] Top_G_Zone_Lighting_GB300 = new int[20];
		static int[] Top_B_Zone_Lighting_GB300 = new int[20];

		/// <summary>
		/// Filled by Set_Histogram_RGB_for_Lighting_MultiZone_GB300 from top zones 5 up to 9, four
		/// LEDs per zone.
		/// </summary>
		static int[] Top_Left_R_Zone_Lighting_GB300 = new int[20];
		static int[] Top_Left_G_Zone_Lighting_GB300 = new int[20];
		static int[] Top_Left_B_Zone_Lighting_GB300 = new int[20];

		/// <summary>
		/// Filled by Set_Histogram_RGB_for_Lighting_MultiZone_GB300 from top zones 4 down to 0,
		/// four LEDs per zone.
		/// </summary>
		static int[] Top_Right_R_Zone_Lighting_GB300 = new int[20];
		static int[] Top_Right_G_Zone_Lighting_GB300 = new int[20];
		static int[] Top_Right_B_Zone_Lighting_GB300 = new int[20];

		/// <summary>
		/// Scratch arrays for the GM310 write; every entry is set to one color before sending.
		/// </summary>
		static int[] Mouse_R = new int[MOUSE_ARRAY_SIZE];
		static int[] Mouse_G = new int[MOUSE_ARRAY_SIZE];
		static int[] Mouse_B = new int[MOUSE_ARRAY_SIZE];

		/// <summary>
		/// Frame for the 24-character format parsed by Set_Histogram_RGB_for_Lighting; each channel
		/// takes two entries.
		/// </summary>
		static char[] RGB_Data = new char[NAMEPIPE_BUFFER_SIZE];
		static char[] RGB_Data_MultiZone = new char[NAMEPIPE_BUFFER_SIZE_MULTI_ZONE];
		/// <summary>
		/// Shared by the two threads: Server_Receive_Proc writes the first 90 bytes from the pipe,
		/// and Set_Histogram_RGB_for_Lighting_MultiZone_Byte reads them on every tick. It starts
		/// all zero and keeps the last bytes read across reconnects.
		/// </summary>
		static byte[] RGB_Data_MultiZone_Byte = new byte[NAMEPIPE_BUFFER_SIZE_MULTI_ZONE];

		/// <summary>
		/// Byte count returned by the most recent pipe Read; 0 means the client closed its end.
		/// </summary>
		static int Receive_Length = 0;

		/// <summary>
		/// Cast with as, so it is null when the first open window is not a MainWindow.
		/// </summary>
		private MainWindow Form = System.Windows.Application.Current.Windows[0] as MainWindow;
		private Alririo_Basic_Lighting_Control _Alririo_Basic_Lighting_Control = new Alririo_Basic_Lighting_Control();
		/// <summary>
		/// Stored so that Start_NamePiped_Server starts at most one receive thread and the
		/// Is_*_Running methods can report. Both threads are background threads and do not keep the
		/// process alive.
		/// </summary>
		private static Thread NamePipe_Server_Thread;
		private static Thread Lighting_Control_Thread;

		/// <summary>
		/// Created by Init_NamePiped_Server and reused for every connection: the receive loop
		/// disconnects it and waits again rather than creating a new one.
		/// </summary>
		private static NamedPipeServerStream pipeStream;

        ////////
        // Function name : Init_NamePiped_Server
        // Description : Initial the namepiped server.
        // Date : 2019/12/5
        ////////

        public static void Init_NamePiped_Server()
        {
            // The single-argument constructor gives a two-way pipe with one server instance, so
            // only one client is served at a time.
            pipeStream = new NamedPipeServerStream("Alririo_Monitor_NamePipe");
        }

        ////////
        // Function name : Start_NamePiped_Server
        // Description : Adopt NamePiped to pass RGB data from application.
        // Date : 2019/12/5
        ////////

        public static void Start_NamePiped_Server()
        {
            // A second call while a thread is stored does nothing, so repeated starts never put
            // two readers on the one pipe.
            if (NamePipe_Server_Thread == null)
            {
                NamePipe_Server_Thread = new Thread(new ThreadStart(Server_Receive_Proc));
                NamePipe_Server_Thread.IsBackground = true;
                NamePipe_Server_Thread.Start();
            }
        }

        ////////
        // Function name : Is_NamePiped_Server_Running
        // Description : Querry current server state is working or not.
        // Date : 2019/12/5
        ////////

        public static bool Is_NamePiped_Server_Running()
        {
            // Reports only whether a thread is stored, not whether it is alive or has a client.
            if (NamePipe_Server_Thread != null)
                return true;
            else
                return false;
        }

        ////////
        // Function name : Close_NamePiped_Server
        // Description : Close the namepiped server and dispose the port.
        // Date : 2019/12/9
        ////////

        public static void Close_NamePiped_Server()
        {
            // The thread is stopped before the stream is closed. After this, Init_NamePiped_Server
            // must run again before a later start.
            Stop_Name_Pipe_Proc();
            if (pipeStream != null)
                pipeStream.Close();
        }

        ////////
        // Function name : Stop_Name_Pipe_Proc
        // Description : Stop namepiped server
        // Date : 2019/12/9
        ////////

        public static void Stop_Name_Pipe_Proc()
        {
            if (NamePipe_Server_Thread != null)
            {
                NamePipe_Server_Thread.Abort();
                // Clearing the field lets a later Start_NamePiped_Server create a fresh thread.
                NamePipe_Server_Thread = null;
            }
        }

        ////////
        // Function name : Server_Receive_Proc
        // Description : Recieve RGB lighting data from an application.
        // Date : 2019/12/5
        ////////

        static void Server_Receive_Proc()
        {
            while (true)
            {
                // Blocks until a client connects; nothing is read or sent to devices before then.
                pipeStream.WaitForConnection();
                // A new lighting thread is started for every connection; when a client reconnects,
                // Start_Lighting_Control_Proc stops the earlier one first.
                Start_Lighting_Control_Proc();
                while (pipeStream.IsConnected)
                {
                    // Each Read blocks until data arrives and writes at most 90 bytes from offset
                    // 0, so the lighting thread always parses from the start of the buffer. A
                    // short read overwrites only the leading bytes and leaves the rest from
                    // earlier frames. Once the client has gone, IsConnected becomes false and the
                    // loop ends.
                    Receive_Length = pipeStream.Read(RGB_Data_MultiZone_Byte, 0, NAMEPIPE_BUFFER_SIZE_MULTI_ZONE_BYTE);
                }
                // Disconnect lets WaitForConnection accept the next client on the same stream.
                // Meanwhile the lighting thread keeps running on the last bytes received.
                pipeStream.Disconnect();
            }
        }

        ////////
        // Function name : Start_Lighting_Control_Proc
        // Description : Start histogram lighting control.
        // Date : 2019/12/5
        ////////

        public static void Start_Lighting_Control_Proc()
        {
            // A thread left from an earlier connection is stopped, so only one loop drives the
            // devices.
            Stop_Lighting_Control_Proc();
            // Registry settings are reloaded before each start, so a profile, device names or LED
            // counts changed between connections take effect on the next one.
            Restore_Previous_Setting();
            Lighting_Control_Thread = new Thread(new ThreadStart(Lighting_Control_Proc));
            // Background, so the process can exit without stopping this loop first.
            Lighting_Control_Thread.IsBackground = true;
            // The flag is set and the shutdown event cleared before Start, because the loop exits
            // at once if the flag is false or the event is set.
            IsEnable_Histogram_Lighting = true;
            _shutdownEvent.Reset();
            Lighting_Control_Thread.Start();
        }

        ////////
        // Function name : Is_Histogram_Lighting_Control_Running
        // Description : Querry histogram lighting control state is running or not.
        // Date : 2019/12/5
        ////////

        public static bool Is_Histogram_Lighting_Control_Running()
        {
            // Like Is_NamePiped_Server_Running, this checks only the stored field. A thread that
            // has already exited stays stored until Start_Lighting_Control_Proc replaces it.
            if (Lighting_Control_Thread != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checked before every tick; clearing it ends the loop after the update in progress.
        /// </summary>
        public static bool IsEnable_Histogram_Lighting = true;

        /// <summary>
        /// Set by Stop_Lighting_Control to end the loop and reset by Start_Lighting_Control_Proc.
        /// The loop polls it with a zero timeout, so the check never blocks.
        /// </summary>
        private static ManualResetEvent _shutdownEvent = new ManualResetEvent(false);
        /// <summary>
        /// Starts signaled, meaning not paused. While reset, the loop blocks before its next update
        /// until Resume_Lighting_Control or Stop_Lighting_Control sets it.
        /// Start_Lighting_Control_Proc does not set it, so a pause stays in force across restarts.
        /// </summary>
        private static ManualResetEvent _pauseEvent = new ManualResetEvent(true);

        /////////////////////////// controlling parmeters
        public static string Left_Lighting_Device = "null";
        /// <summary>
        /// The default "null" matches no device name in Set_Target_Lighting_Device, so a side sends
        /// nothing until the registry supplies a real name.
        /// </summary>
        public static string Right_Lighting_Device = "null";
        public static string Top_Lighting_Device = "null";
        /// <summary>
        /// Compared with the HISTOGRAM_PROFILE_ values, so 0 selects profile 1.
        /// </summary>
        public static int Current_profile = 0;
        /// <summary>
        /// LED counts per side, used by the hub branches. Each count must not exceed
        /// CG437K_LED_MAX_Num. In profile 3 the right and top counts together must not exceed it
        /// either, because they index the shared HUB arrays.
        /// </summary>
        public static int Left_LED_Num = 15;
        public static int Right_LED_Num = 15;
        public static int Top_LED_Num = 15;

        /// <summary>
        /// Shared scratch arrays for every hub write. Each call clears them and fills only the
        /// first LED-count entries before sending.
        /// </summary>
        static int[] HUB_R = new int[Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num];
        static int[] HUB_G = new int[Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num];
        static int[] HUB_B = new int[Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num];

        ////////
        // Function name : Pause_Lighting_Control
        // Description : Pause the histogram lighting control.
        // Date : 2019/12/5
        ////////

        public static void Pause_Lighting_Control()
        {
            // Takes effect at the next tick; an update already running finishes first.
            _pauseEvent.Reset();
        }

        ////////
        // Function name : Resume_Lighting_Control
        // Description : Resume the histogram lighting control.
        // Date : 2019/12/5
        ////////

        public static void Resume_Lighting_Control()
        {
            _pauseEvent.Set();
        }

        ////////
        // Function name : Stop_Lighting_Control
        // Description : Stop the histogram lighting control.
        // Date : 2019/12/5
        ////////

        public void Stop_Lighting_Control()
        {
            // Setting the pause event as well wakes a loop that is blocked while paused. That loop
            // then finishes one more update and exits at its next check of the shutdown event.
            _shutdownEvent.Set();
            _pauseEvent.Set();
            // Waits for the loop to exit, which can take one tick plus the device pauses.
            // Lighting_Control_Thread must be non-null here.
            Lighting_Control_Thread.Join();
        }

        ////////
        // Function name : Stop_Lighting_Control_Proc
        // Description : Stop the histogram lighting control.
        // Date : 2019/12/5
        ////////

        public static void Stop_Lighting_Control_Proc()
        {
            // Only a live thread is aborted; a finished one is left in the field until the next
            // start replaces it.
            if ((Lighting_Control_Thread != null) && (Lighting_Control_Thread.IsAlive == true))
            {
                // The flag is cleared first, so the loop condition also fails at its next check;
                // Start_Lighting_Control_Proc sets it again.
                IsEnable_Histogram_Lighting = false;
                Lighting_Control_Thread.Abort();
                Lighting_Control_Thread = null;
            }
        }

        ////////
        // Function name : Lighting_Control_Proc
        // Description : Control process
        // Date : 2019/12/5
        ////////

        private static void Lighting_Control_Proc()
        {
            // Both stop conditions are checked before each tick: the flag from
            // Stop_Lighting_Control_Proc and the event from Stop_Lighting_Control.
            while (IsEnable_Histogram_Lighting == true && !_shutdownEvent.WaitOne(0))
            {
                // Blocks with no timeout while paused and returns at once when the event is set.
                _pauseEvent.WaitOne(System.Threading.Timeout.Infinite);
                Set_Histogram_RGB_for_Lighting_MultiZone_Byte();
                // The sleep comes after the update, so the first update runs as soon as the thread
                // starts.
                Thread.Sleep(LIGHTING_CONTROL_EVENT_RATE);
            }
        }

        ////////
        // Function name : Restore_Previous_Setting
        // Description : Resrote previous LED number and device setting from registry.
        // Date : 2019/12/5
        ////////

        public static void Restore_Previous_Setting()
        {
            // Each value is read by ref into the shared static fields that the lighting loop uses.
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_LED_Num_from_Registry(POSITION_LEFT_NUM, ref Left_LED_Num);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_LED_Num_from_Registry(POSITION_RIGHT_NUM, ref Right_LED_Num);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_LED_Num_from_Registry(POSITION_TOP_NUM, ref Top_LED_Num);
            // A stored profile outside 0–3 leaves the loop running while sending nothing.
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_Profile_from_Registry(ref Current_profile);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_Device_from_Registry(POSITION_LEFT_DEVICE, ref Left_Lighting_Device);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_Device_from_Registry(POSITION_RIGHT_DEVICE, ref Right_Lighting_Device);
            AlririoReadWriteRegistry.Alririo_Get_ScreenLighting_Device_from_Registry(POSITION_TOP_DEVICE, ref Top_Lighting_Device);
        }

        ////////
        // Function name : Set_Target_Lighting_Device
        // Description : Update LED current value to LED driver IC and APIs.
        // Date : 2019/12/5
        ////////

        static void Set_Target_Lighting_Device(string device_name, int R, int G, int B, int HUB_LED_Num)
        {
            int i = 0;
            // Scales each channel by the current UI brightness over its maximum and truncates with
            // the int cast: R 200 at level 5 of 10 gives 100. Only the hub, GM310, GK300 and X35
            // branches use the scaled values. GB100 and GB300 get the raw color plus a brightness
            // from Lumic_Brightness_Level_Mapping.
            int set_color_R = (int)(R * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);
            int set_color_G = (int)(G * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);
            int set_color_B = (int)(B * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);

            // Clears every hub entry, so entries past HUB_LED_Num hold zero rather than colors
            // left from an earlier write.
            Reset_Light_Hub_Array();

            // Branches are tried in order with case-insensitive name matches. A branch runs only
            // if its port is enabled and the device family is enabled in MainWindow. An unmatched
            // name or a disabled device sends nothing.
            if ((string.Compare("CG437K P: Port1", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled == true)
                            && (MainWindow.IsEnable_CG437K == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;

                }
                // The port argument is 1, 2, 4 and 8 for ports 1 to 4, one bit per port. The
                // XV273US branches follow the same pattern and pass 2 and 4 for ports 2 and 3.
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(1, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if ((string.Compare("CG437K P: Port2", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled == true)
                            && (MainWindow.IsEnable_CG437K == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;

                }
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(2, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if ((string.Compare("CG437K P: Port3", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled == true)
                            && (MainWindow.IsEnable_CG437K == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;

                }
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(4, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if ((string.Compare("CG437K P: Port4", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled == true)
                            && (MainWindow.IsEnable_CG437K == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;

                }
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(8, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if ((string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, device_name, true) == 0) && (Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled == true) 
                            && (MainWindow.IsEnable_XBXV273U == true))
            {              
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;
                }
                LED_Control_API.Alririo_Apply_XV273US_Individual_Control(2, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if ((string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, device_name, true) == 0) && (Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled == true)
                            && (MainWindow.IsEnable_XBXV273U == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;
                }
                LED_Control_API.Alririo_Apply_XV273US_Individual_Control(4, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if ((string.Compare("GH300: Port1", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled == true)
                            && (MainWindow.IsEnable_GH300 == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;
                }
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(1, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00);
                // Each GH300 write is followed by a 10 ms pause before anything else is sent.
                Thread.Sleep(USB_COMMAND_LATENCY_GH300);
            }
            else if ((string.Compare("GH300: Port2", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled == true)
                            && (MainWindow.IsEnable_GH300 == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;
                }
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(2, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00);
                Thread.Sleep(USB_COMMAND_LATENCY_GH300);
            }
            else if ((string.Compare("GH300: Port3", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled == true)
                            && (MainWindow.IsEnable_GH300 == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;
                }
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(4, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00);
                Thread.Sleep(USB_COMMAND_LATENCY_GH300);
            }
            else if ((string.Compare("GH300: Port4", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled == true)
                            && (MainWindow.IsEnable_GH300 == true))
            {
                for (i = 0; i < HUB_LED_Num; i++)
                {
                    HUB_R[i] = set_color_R;
                    HUB_G[i] = set_color_G;
                    HUB_B[i] = set_color_B;
                }
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(8, HUB_LED_Num, HUB_R, HUB_G, HUB_B, 0x00);
                Thread.Sleep(USB_COMMAND_LATENCY_GH300);
            }
            else if ((string.Compare("GB100", device_name, true) == 0) && (MainWindow.IsEnable_GB100 == true))
            {
                // Writes the same color to every GB100 unit, indexed 0 to Num_of_GB100 − 1; with
                // none, nothing is sent.
                for (i = 0; i < MainWindow.Num_of_GB100; i++)
                {
                    // The unscaled R, G and B go out with a separately mapped brightness: UI level
                    // 5 gives 5 × 10 + 15 = 65.
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, R, G, B, Lumic_Brightness_Level_Mapping((int)MainWindow.Current_Apply_brightness_level), 0x00, 0x00, 0x00, i);
                }
            }
            else if ((string.Compare("GB300", device_name, true) == 0) && (MainWindow.IsEnable_GB300 == true))
            {
                // One write covers all GB300 light bars, with the same raw color and mapped
                // brightness as GB100.
                LED_Control_API.Alririo_Apply_GB300_Global_Control(0, Alririo_Basic_Lighting_Control.GB300_ALL_LIGHT_BAR,
                R, G, B, Lumic_Brightness_Level_Mapping((int)MainWindow.Current_Apply_brightness_level),
                0x00, 0x00, 0x00, 0x00);
            }
            else if ((string.Compare("GM310", device_name, true) == 0) && (MainWindow.IsEnable_GM310 == true))
            {
                Set_Mouse_Color_ALL(set_color_R, set_color_G, set_color_B);
            }
            else if ((string.Compare("GK300", device_name, true) == 0) && (MainWindow.IsEnable_GK300 == true))
            {
                // GK300 takes two writes: the K92 sequence first, then the light bar after a 2 ms
                // pause.
                Set_K92_Color(set_color_R, set_color_G, set_color_B);
                Thread.Sleep(USB_COMMAND_LATENCY);
                LED_Control_API.Alririo_Apply_GK300_Light_Bar_Color(set_color_R, set_color_G, set_color_B, MainWindow.HID_Index_of_GK300);
            }
            else if ((string.Compare("X35", device_name, true) == 0) && (MainWindow.IsEnable_X35 == true))
            {
                // The same scaled color is given for both regions.
                LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(set_color_R, set_color_G, set_color_B, set_color_R, set_color_G, set_color_B, 0);
            }
        }

        /// <summary>
        /// Called only in profile 3 when the right device is a hub port. It builds one strip of
        /// HUB_LED_Num_Right + HUB_LED_Num_Top LEDs, right color first, and sends it in one write.
        /// With 15 and 15, entries 0–14 get the scaled right color, entries 15–29 the scaled top
        /// color, and 30 LEDs are sent.
        /// </summary>
        static void Set_Target_Lighting_Device_Profile_3(string device_name, int Right_R, int Right_G, int Right_B, int HUB_LED_Num_Right, int Top_R, int Top_G, int Top_B, int HUB_LED_Num_Top)
        {
            int i = 0;
            int set_color_R = 0;
            int set_color_G = 0;
            int set_color_B = 0;

            set_color_R = (int)(Right_R * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);
            set_color_G = (int)(Right_G * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);
            set_color_B = (int)(Right_B * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);

            Array.Clear(HUB_R, 0, HUB_R.Length);
            Array.Clear(HUB_G, 0, HUB_R.Length);
            Array.Clear(HUB_B, 0, HUB_R.Length);

            for (i = 0; i< HUB_LED_Num_Right; i++)
            {
                HUB_R[i] = set_color_R;
                HUB_G[i] = set_color_G;
                HUB_B[i] = set_color_B;
            }

            set_color_R = (int)(Top_R * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);
            set_color_G = (int)(Top_G * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);
            set_color_B = (int)(Top_B * MainWindow.Current_Apply_brightness_level / MainWindow.Max_brightness_level);

            // Starts where the right loop stopped, so the top LEDs follow the right ones with no
            // gap or overlap.
            for (i = HUB_LED_Num_Right; i < (HUB_LED_Num_Right + HUB_LED_Num_Top); i++)
            {
                HUB_R[i] = set_color_R;
                HUB_G[i] = set_color_G;
                HUB_B[i] = set_color_B;
            }

            // Same port selection as in Set_Target_Lighting_Device, but every branch sends the
            // combined count. There are no GB, mouse, keyboard or X35 branches, so other names
            // send nothing.
            if ((string.Compare("CG437K P: Port1", device_name, true) == 0) && (Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled == true)
                            && (MainWindow.IsEnable_CG437K == true))
            {
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(1, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if (((string.Compare("CG437K P: Port2", device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled == true)
                            && (MainWindow.IsEnable_CG437K == true))
            {
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(2, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if (((string.Compare("CG437K P: Port3", device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled == true)
                            && (MainWindow.IsEnable_CG437K == true))
            {
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(4, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if (((string.Compare("CG437K P: Port4", device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled == true)
                            && (MainWindow.IsEnable_CG437K == true))
            {
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(8, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if (((string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled == true) && (MainWindow.IsEnable_XBXV273U == true))
            {
                LED_Control_API.Alririo_Apply_XV273US_Individual_Control(2, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if (((string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled == true) && (MainWindow.IsEnable_XBXV273U == true))
            {
                LED_Control_API.Alririo_Apply_XV273US_Individual_Control(4, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00, true);
            }
            else if (((string.Compare("GH300: Port1", device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled == true)
                            && (MainWindow.IsEnable_GH300 == true))
            {
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(1, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00);
                Thread.Sleep(USB_COMMAND_LATENCY_GH300);
            }
            else if (((string.Compare("GH300: Port2", device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled == true)
                            && (MainWindow.IsEnable_GH300 == true))
            {
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(2, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00);
                Thread.Sleep(USB_COMMAND_LATENCY_GH300);
            }
            else if (((string.Compare("GH300: Port3", device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled == true)
                            && (MainWindow.IsEnable_GH300 == true))
            {
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(4, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00);
                Thread.Sleep(USB_COMMAND_LATENCY_GH300);
            }
            else if (((string.Compare("GH300: Port4", device_name, true) == 0)) && (Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled == true)
                            && (MainWindow.IsEnable_GH300 == true))
            {
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(8, (HUB_LED_Num_Right + HUB_LED_Num_Top), HUB_R, HUB_G, HUB_B, 0x00);
                Thread.Sleep(USB_COMMAND_LATENCY_GH300);
            }
        }

        /// <summary>
        /// Runs once per lighting tick. It parses the 90-byte frame into per-zone values, averages
        /// each side's ten zones per channel, and sends the averages to devices according to the
        /// profile.
        /// </summary>
        static void Set_Histogram_RGB_for_Lighting_MultiZone_Byte()
        {
            int i = 0;
            Top_R = 0;
            Top_G = 0;
            Top_B = 0;
            Left_R = 0;
            Left_G = 0;
            Left_B = 0;
            Right_R = 0;
            Right_G = 0;
            Right_B = 0;

            // The frame is zone-major: each zone has nine bytes, left R, G, B, then right R, G, B,
            // then top R, G, B. Zone 0 uses bytes 0–8 and zone 9 uses bytes 81–89.
            for (int Zone = 0; Zone < MAX_ZONE_NUMBER; Zone++)
            {
                Left_R_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Left_G_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Left_B_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Right_R_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Right_G_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Right_B_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Top_R_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Top_G_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Top_B_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];

                // The sums stay small: ten bytes of at most 255 add up to at most 2550.
                Top_R += Top_R_Zone[Zone];
                Top_G += Top_G_Zone[Zone];
                Top_B += Top_B_Zone[Zone];

                Left_R += Left_R_Zone[Zone];
                Left_G += Left_G_Zone[Zone];
                Left_B += Left_B_Zone[Zone];

                Right_R += Right_R_Zone[Zone];
                Right_G += Right_G_Zone[Zone];
                Right_B += Right_B_Zone[Zone];

            }

            // Integer division truncates. Five top red zones of 100 and five of 0 sum to 500 and
            // average 50; a sum of 509 also gives 50.
            Top_R = Top_R / MAX_ZONE_NUMBER;
            Top_G = Top_G / MAX_ZONE_NUMBER;
            Top_B = Top_B / MAX_ZONE_NUMBER;

            Left_R = Left_R / MAX_ZONE_NUMBER;
            Left_G = Left_G / MAX_ZONE_NUMBER;
            Left_B = Left_B / MAX_ZONE_NUMBER;

            Right_R = Right_R / MAX_ZONE_NUMBER;
            Right_G = Right_G / MAX_ZONE_NUMBER;
            Right_B = Right_B / MAX_ZONE_NUMBER;

            if (Current_profile == HISTOGRAM_PROFILE_1)
            {
                Set_Target_Lighting_Device(Top_Lighting_Device, Top_R, Top_G, Top_B, Top_LED_Num);
            }
            else if (Current_profile == HISTOGRAM_PROFILE_2)
            {
                Set_Target_Lighting_Device(Left_Lighting_Device, Left_R, Left_G, Left_B, Left_LED_Num);
                // A 2 ms gap separates writes to two devices; each device branch may add its own
                // pauses.
                Thread.Sleep(USB_COMMAND_LATENCY);
                Set_Target_Lighting_Device(Right_Lighting_Device, Right_R, Right_G, Right_B, Right_LED_Num);
            }
            else if (Current_profile == HISTOGRAM_PROFILE_3)
            {
                Set_Target_Lighting_Device(Left_Lighting_Device, Left_R, Left_G, Left_B, Left_LED_Num);
                Thread.Sleep(USB_COMMAND_LATENCY);

                // If the right device is a hub port, the right and top colors are sent together to
                // it as one strip. The right LEDs come first and the top LEDs follow. Any other
                // right device gets only the right color.
                if ((string.Compare("CG437K P: Port1", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("CG437K P: Port2", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("CG437K P: Port3", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("CG437K P: Port4", Right_Lighting_Device, true) == 0) ||
                    (string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, Right_Lighting_Device, true) == 0) ||
                    (string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, Right_Lighting_Device, true) == 0) ||
                    (string.Compare("GH300: Port1", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("GH300: Port2", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("GH300: Port3", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("GH300: Port4", Right_Lighting_Device, true) == 0))
                {
                    Set_Target_Lighting_Device_Profile_3(Right_Lighting_Device, Right_R, Right_G, Right_B, Right_LED_Num, Top_R, Top_G, Top_B, Top_LED_Num);
                }
                else
                {
                    Set_Target_Lighting_Device(Right_Lighting_Device, Right_R, Right_G, Right_B, Right_LED_Num);
                }

            }
            else if (Current_profile == HISTOGRAM_PROFILE_4)
            {
                Set_Target_Lighting_Device(Left_Lighting_Device, Left_R, Left_G, Left_B, Left_LED_Num);
                Thread.Sleep(USB_COMMAND_LATENCY);
                Set_Target_Lighting_Device(Right_Lighting_Device, Right_R, Right_G, Right_B, Right_LED_Num);
                Thread.Sleep(USB_COMMAND_LATENCY);
                Set_Target_Lighting_Device(Top_Lighting_Device, Top_R, Top_G, Top_B, Top_LED_Num);
            }
        }

        /// <summary>
        /// Parses the same 90-byte layout but neither averages nor sends. Instead it expands the
        /// ten top zones into the two 20-LED GB300 arrays.
        /// </summary>
        static void Set_Histogram_RGB_for_Lighting_MultiZone_GB300()
        {
            int i = 0;

            for (int Zone = 0; Zone < MAX_ZONE_NUMBER; Zone++)
            {
                Left_R_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Left_G_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Left_B_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Right_R_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Right_G_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Right_B_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Top_R_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Top_G_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
                Top_B_Zone[Zone] = RGB_Data_MultiZone_Byte[i++];
            }

            for (int LED_Number = 0; LED_Number < TOP_ZONE_LED_NUMBER_GB300; LED_Number++)
            {
                // LED_Number / 2.0 / 2.0, truncated, equals LED_Number / 4. So LEDs 0–3 take zone
                // 4, LEDs 4–7 zone 3, and LEDs 16–19 zone 0. The index stays within 0–4 because
                // the loop stops at 20.
                Top_Right_R_Zone_Lighting_GB300[LED_Number] = Top_R_Zone[4 - (int)(LED_Number / 2.0 / 2.0)];
                Top_Right_G_Zone_Lighting_GB300[LED_Number] = Top_G_Zone[4 - (int)(LED_Number / 2.0 / 2.0)];
                Top_Right_B_Zone_Lighting_GB300[LED_Number] = Top_B_Zone[4 - (int)(LED_Number / 2.0 / 2.0)];
            }

            for (int LED_Number = 0; LED_Number < TOP_LEFT_ZONE_LED_NUMBER_GB300; LED_Number++)
            {
                // Mirrors the loop above: LEDs 0–3 take zone 5 and LEDs 16–19 zone 9, so both
                // arrays start at the middle zones and run outward.
                Top_Left_R_Zone_Lighting_GB300[LED_Number] = Top_R_Zone[5 + (int)(LED_Number / 2.0 / 2.0)];
                Top_Left_G_Zone_Lighting_GB300[LED_Number] = Top_G_Zone[5 + (int)(LED_Number / 2.0 / 2.0)];
                Top_Left_B_Zone_Lighting_GB300[LED_Number] = Top_B_Zone[5 + (int)(LED_Number / 2.0 / 2.0)];
            }

        }

        /// <summary>
        /// Parses the 24-character RGB_Data frame instead of the byte buffer and sends with the
        /// same profile rules as the multi-zone path, without averaging.
        /// </summary>
        static void Set_Histogram_RGB_for_Lighting()
        {
            // Each channel is a high part times 128 plus a low part: characters 1 and 72 give 1 ×
            // 128 + 72 = 200. The result is not limited to 255.
            Left_R = RGB_Data[0] * 128 + RGB_Data[1];
            Left_G = RGB_Data[2] * 128 + RGB_Data[3];
            Left_B = RGB_Data[4] * 128 + RGB_Data[5];
            Right_R = RGB_Data[6] * 128 + RGB_Data[7];
            Right_G = RGB_Data[8] * 128 + RGB_Data[9];
            Right_B = RGB_Data[10] * 128 + RGB_Data[11];
            Top_R = RGB_Data[12] * 128 + RGB_Data[13];
            Top_G = RGB_Data[14] * 128 + RGB_Data[15];
            Top_B = RGB_Data[16] * 128 + RGB_Data[17];
            Bottom_R = RGB_Data[18] * 128 + RGB_Data[19];
            Bottom_G = RGB_Data[20] * 128 + RGB_Data[21];
            Bottom_B = RGB_Data[22] * 128 + RGB_Data[23];

            if (Current_profile == HISTOGRAM_PROFILE_1)
            {
                Set_Target_Lighting_Device(Top_Lighting_Device, Top_R, Top_G, Top_B, Top_LED_Num);
            }
            else if (Current_profile == HISTOGRAM_PROFILE_2)
            {
                Set_Target_Lighting_Device(Left_Lighting_Device, Left_R, Left_G, Left_B, Left_LED_Num);
                Thread.Sleep(USB_COMMAND_LATENCY);
                Set_Target_Lighting_Device(Right_Lighting_Device, Right_R, Right_G, Right_B, Right_LED_Num);
            }
            else if (Current_profile == HISTOGRAM_PROFILE_3)
            {
                Set_Target_Lighting_Device(Left_Lighting_Device, Left_R, Left_G, Left_B, Left_LED_Num);
                Thread.Sleep(USB_COMMAND_LATENCY);

                if ((string.Compare("CG437K P: Port1", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("CG437K P: Port2", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("CG437K P: Port3", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("CG437K P: Port4", Right_Lighting_Device, true) == 0) ||
                    (string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, Right_Lighting_Device, true) == 0) ||
                    (string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, Right_Lighting_Device, true) == 0) ||
                    (string.Compare("GH300: Port1", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("GH300: Port2", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("GH300: Port3", Right_Lighting_Device, true) == 0) ||
                    (string.Compare("GH300: Port4", Right_Lighting_Device, true) == 0))
                {
                    Set_Target_Lighting_Device_Profile_3(Right_Lighting_Device, Right_R, Right_G, Right_B, Right_LED_Num, Top_R, Top_G, Top_B, Top_LED_Num);
                }
                else
                {
                    Set_Target_Lighting_Device(Right_Lighting_Device, Right_R, Right_G, Right_B, Right_LED_Num);
                }

            }
            else if (Current_profile == HISTOGRAM_PROFILE_4)
            {
                Set_Target_Lighting_Device(Left_Lighting_Device, Left_R, Left_G, Left_B, Left_LED_Num);
                Thread.Sleep(USB_COMMAND_LATENCY);
                Set_Target_Lighting_Device(Right_Lighting_Device, Right_R, Right_G, Right_B, Right_LED_Num);
                Thread.Sleep(USB_COMMAND_LATENCY);
                Set_Target_Lighting_Device(Top_Lighting_Device, Top_R, Top_G, Top_B, Top_LED_Num);
            }
        }

        /// <summary>
        /// Each Array.Clear covers HUB_R.Length entries, the length all three arrays share.
        /// </summary>
        static void Reset_Light_Hub_Array()
        {
            Array.Clear(HUB_R, 0, HUB_R.Length);
            Array.Clear(HUB_G, 0, HUB_R.Length);
            Array.Clear(HUB_B, 0, HUB_R.Length);
        }

        /// <summary>
        /// Maps a UI level linearly and caps it at MAX_USB_BRIGHTNESS: level 0 gives 15, 5 gives
        /// 65, 10 gives 115, and 11 gives 125, capped to 115. Negative levels are not raised.
        /// </summary>
        static int Lumic_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int Lumic_Brightness_Value;

            Lumic_Brightness_Value = (UI_Brightness_Level * 10) + 15;

            if (Lumic_Brightness_Value > MAX_USB_BRIGHTNESS)
                return MAX_USB_BRIGHTNESS;
            else
                return Lumic_Brightness_Value;
        }

        /// <summary>
        /// Same shape with step 12 and offset 8, capped at 128: level 5 gives 68 and level 10 gives
        /// 128.
        /// </summary>
        static int HUB_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int HUB_Brightness_Value;

            HUB_Brightness_Value = (UI_Brightness_Level * 12) + 8;

            if (HUB_Brightness_Value > MAX_HUB_BRIGHTNESS)
                return MAX_HUB_BRIGHTNESS;
            else
                return HUB_Brightness_Value;
        }

        /// <summary>
        /// Same arithmetic as Lumic_Brightness_Level_Mapping, capped at MAX_ENE_IN_BRIGHTNESS.
        /// </summary>
        static int ENE_Internal_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int ENE_Brightness_Value;

            ENE_Brightness_Value = (UI_Brightness_Level * 10) + 15;

            if (ENE_Brightness_Value > MAX_ENE_IN_BRIGHTNESS)
                return MAX_ENE_IN_BRIGHTNESS;
            else
                return ENE_Brightness_Value;
        }

        /// <summary>
        /// Step 8 and offset 7, capped at 87: level 5 gives 47, level 10 gives 87, and level 11
        /// gives 95, capped to 87.
        /// </summary>
        static int ENE_External_Brightness_Level_Mapping(int UI_Brightness_Level)
        {
            int ENE_Brightness_Value;

            ENE_Brightness_Value = (UI_Brightness_Level * 8) + 7;

            if (ENE_Brightness_Value > MAX_ENE_EX_BRIGHTNESS)
                return MAX_ENE_EX_BRIGHTNESS;
            else
                return ENE_Brightness_Value;
        }

        /// <summary>
        /// Sends one color to the keyboard in seven writes with a 1 ms pause between them, each at
        /// an address given as a high and a low byte. From 0x75 on, the addresses are 54 (0x36)
        /// apart: 0x75, 0xAB and 0xE1, then 0x117 and 0x14D, written as high byte 0x01 with low
        /// bytes 0x17 and 0x4D. The HID index is fetched again for each write.
        /// </summary>
        static void Set_K92_Color(int set_color_R, int set_color_G, int set_color_B)
        {
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, MOUSE_ADDRESS_HIGH_BYTE, 0x00, MOUSE_BUFFER_SIZE, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, MOUSE_ADDRESS_HIGH_BYTE, 0x3F, MOUSE_BUFFER_SIZE, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, MOUSE_ADDRESS_HIGH_BYTE, 0x75, MOUSE_BUFFER_SIZE, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, MOUSE_ADDRESS_HIGH_BYTE, 0xAB, MOUSE_BUFFER_SIZE, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, MOUSE_ADDRESS_HIGH_BYTE, 0xE1, 0x36, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x17, MOUSE_BUFFER_SIZE, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            Thread.Sleep(1);
            // The last write gives length 45 instead of 54.
            LED_Control_API.Alririo_Apply_K92_Lighting_Control(set_color_R, set_color_G, set_color_B, 0x01, 0x4D, 45, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
        }

        /// <summary>
        /// Fills all 18 entries per channel with one color and writes them to the GM310 at address
        /// 0 with length 54, which is 18 × 3. A second write follows.
        /// </summary>
        static void Set_Mouse_Color_ALL(int set_color_R, int set_color_G, int set_color_B)
        {
            for (int i = 0; i < MOUSE_ARRAY_SIZE; i++)
            {
                Mouse_R[i] = set_color_R;
                Mouse_G[i] = set_color_G;
                Mouse_B[i] = set_color_B;
            }

            LED_Control_API.Alririo_Apply_GM310_Lighting_Control(Mouse_R, Mouse_G, Mouse_B, MOUSE_ADDRESS_HIGH_BYTE, MOUSE_ADDRESS_LOW_BYTE, MOUSE_BUFFER_SIZE, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());

            Mouse_R[0] = set_color_R;
            Mouse_G[0] = set_color_G;
            Mouse_B[0] = set_color_B;

            // This call passes MOUSE_BUFFER_SIZE where the first passed the low address byte, and
            // 3 where it passed the length. The arrays still hold the same color in every entry.
            LED_Control_API.Alririo_Apply_GM310_Lighting_Control(Mouse_R, Mouse_G, Mouse_B, MOUSE_ADDRESS_HIGH_BYTE, MOUSE_BUFFER_SIZE, 3, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());

        }
    }
}
