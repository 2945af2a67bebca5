// Stand-in for the Logitech LED SDK wrapper (LedCSharp.LogitechGSDK), a device SDK that cannot be
// had here. It keeps whether it was initialised, the target device and the last lighting
// percentages it was given, and reports success only after LogiLedInitWithName.
namespace LedCSharp
{
    public static class LogitechGSDK
    {
        public static bool Is_Initialized { get; private set; }
        public static int Target_Device { get; private set; }
        public static int Red_Percentage { get; private set; }
        public static int Green_Percentage { get; private set; }
        public static int Blue_Percentage { get; private set; }

        public static bool LogiLedInitWithName(string name)
        {
            Is_Initialized = true;
            return true;
        }

        public static bool LogiLedSetTargetDevice(int targetDevice)
        {
            if (!Is_Initialized)
                return false;
            Target_Device = targetDevice;
            return true;
        }

        public static bool LogiLedSetLighting(int redPercentage, int greenPercentage, int bluePercentage)
        {
            if (!Is_Initialized)
                return false;
            Red_Percentage = redPercentage;
            Green_Percentage = greenPercentage;
            Blue_Percentage = bluePercentage;
            return true;
        }

        public static void LogiLedShutdown()
        {
            Is_Initialized = false;
        }
    }
}
