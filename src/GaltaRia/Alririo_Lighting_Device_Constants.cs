namespace GaltaRia
{
    /// <summary>
    /// Device codes passed to Enable_Basic_Lighting_Control and Disable_Basic_Lighting_Control.
    /// </summary>
    static class AlririoMainLightingApplication
    {
        public const int LIGHTING_DEVICE_LUMIC = 0;
        public const int LIGHTING_DEVICE_X35 = 1;
        public const int LIGHTING_DEVICE_GH300 = 2;
        public const int LIGHTING_DEVICE_GM310 = 3;
        public const int LIGHTING_DEVICE_K92 = 4;
        public const int LIGHTING_DEVICE_GB300 = 5;
        public const int LIGHTING_DEVICE_GM300 = 8;
        public const int LIGHTING_DEVICE_CG437K = 9;
        public const int LIGHTING_DEVICE_XV273U = 10;
    }

    /// <summary>
    /// Names of the XB/XV273U monitor: the label and registry name of the device, and its two
    /// screen-lighting ports in the "model: PortN" form of the other hub ports.
    /// </summary>
    static class Alririo_Lighting_Device_Table
    {
        public const string Model_Name_ENE6K7752UA0 = "XB/XV273U S";
        public const string Model_Name_ENE6K7752UA0_Port2 = "XB/XV273U S: Port2";
        public const string Model_Name_ENE6K7752UA0_Port3 = "XB/XV273U S: Port3";
    }

    /// <summary>
    /// Device codes of Set_Lighting_Global_Control: the GB100 (Lumic) and the X35.
    /// </summary>
    enum Lighting_Control_Mode
    {
        KB_LED = AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC,
        HUB_LED = AlririoMainLightingApplication.LIGHTING_DEVICE_X35
    }

    /// <summary>
    /// Indices 0 to 6 of the basic effect list; 7 and 8 are tested as literals.
    /// </summary>
    enum Light_Effect_Mode
    {
        Static,
        Breathing,
        Neon,
        Wave,
        Raindrop,
        FireFlyGaming,
        FireFlyProductive
    }

    /// <summary>
    /// Effect codes of the GK300 keyboard and GM310 mouse commands. With these values the effect
    /// table in MainWindow sends each basic effect its Lighting_Effect_GK300_* code.
    /// </summary>
    enum GK300_310_LED_Mode
    {
        Static = 0,
        Breath = 1,
        Reactive = 3,
        Wave = 4,
        Off = 5
    }

    enum GK300_310_LED_Color_Control_Mode
    {
        Auto_Change = Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Enable_Color_Control,
        Custom_Color = Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Disable_Color_Control
    }

    /// <summary>
    /// Port masks of the GH300 and CG437K hubs (bars 1 to 4) and of the XB/XV273U monitor.
    /// </summary>
    enum HUB_Control_Mode_Port
    {
        Erda_HUB_LED_Bottom = Alririo_Basic_Lighting_Control.HUB_LIGHT_BAR_1,
        Erda_HUB_LED_Front = Alririo_Basic_Lighting_Control.HUB_LIGHT_BAR_2,
        Erda_HUB_LED_Left = Alririo_Basic_Lighting_Control.HUB_LIGHT_BAR_3,
        Erda_HUB_LED_RIGHT = Alririo_Basic_Lighting_Control.HUB_LIGHT_BAR_4,
        ENE6K77_BOTTOM = Alririo_Basic_Lighting_Control.XBXV273U_LIGHT_BAR_1,
        ENE6K77_HDMI = Alririo_Basic_Lighting_Control.XBXV273U_LIGHT_BAR_2,
        ENE6K77_HDC = Alririo_Basic_Lighting_Control.XBXV273U_LIGHT_BAR_3
    }
}
