/*
 * Carries per-device settings as auto-properties with no logic; unset strings stay null and unset
 * flags false.
 */
namespace GaltaRia
{
    class Alririo_Lighting_Device_Information
    {
        public string Device_Name { get; set; }
        public bool IsChecked { get; set; }
        public string GUI_Style { get; set; }
        public bool IsNotSupported { get; set; }
    }
}
