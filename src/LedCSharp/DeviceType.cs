/*
 * Device categories with fixed, non-contiguous codes, where default value 0 means Keyboard.
 */
namespace LedCSharp
{
    public enum DeviceType
    {
        Keyboard = 0,
        Mouse = 3,
        Mousemat = 4,
        Headset = 8,
        Speaker = 14
    }
}
