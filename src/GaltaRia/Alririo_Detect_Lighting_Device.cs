namespace GaltaRia
{
    /// <summary>
    /// Asks the driver which models are attached. A hub counts once, so Connected_Device_Number
    /// is the number of true flags.
    /// </summary>
    static class Alririo_Detect_Lighting_Device
    {
        public static bool IsConnected_GB100;
        public static bool IsConnected_GM300;
        public static bool IsConnected_X35;
        public static bool IsConnected_GH300;
        public static bool IsConnected_GM310;
        public static bool IsConnected_GK300;
        public static bool IsConnected_GB300;
        public static bool IsConnected_CG437K;
        public static bool IsConnected_ENE6K7752UA0;
        public static int Connected_Device_Number;

        public static void Do_All_Lighting_Device_Detection()
        {
            // The driver is queried by model name; CG437K here has no " P", unlike its slot label.
            // Each run overwrites every flag.
            IsConnected_GB100 = LED_Control_API.Alririo_Is_Device_Connected("GB100");
            IsConnected_GM300 = LED_Control_API.Alririo_Is_Device_Connected("GM300");
            IsConnected_X35 = LED_Control_API.Alririo_Is_Device_Connected("X35");
            IsConnected_GH300 = LED_Control_API.Alririo_Is_Device_Connected("GH300");
            IsConnected_GM310 = LED_Control_API.Alririo_Is_Device_Connected("GM310");
            IsConnected_GK300 = LED_Control_API.Alririo_Is_Device_Connected("GK300");
            IsConnected_GB300 = LED_Control_API.Alririo_Is_Device_Connected("GB300");
            IsConnected_CG437K = LED_Control_API.Alririo_Is_Device_Connected("CG437K");
            IsConnected_ENE6K7752UA0 = LED_Control_API.Alririo_Is_Device_Connected("ENE6K7752UA0");

            // The count is built in a local and published once, so Connected_Device_Number never
            // holds a partial count. For example, with GB100 and GM300 attached it is 2.
            int number = 0;
            foreach (bool connected in new[] { IsConnected_GB100, IsConnected_GM300, IsConnected_X35, IsConnected_GH300, IsConnected_GM310,
                                               IsConnected_GK300, IsConnected_GB300, IsConnected_CG437K, IsConnected_ENE6K7752UA0 })
            {
                if (connected)
                    number++;
            }
            Connected_Device_Number = number;
        }
    }
}
