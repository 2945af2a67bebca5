/*
 * Sends the window's current lighting choice (effect index, colour, brightness, speed and
 * direction) to each enabled lighting device, then restarts the keyboard and mouse effect and
 * saves the choice to the registry. One method runs the device sections in a fixed order, and each
 * section reads the same UI controls and the shared Current_R/G/B fields. Hub-style sections first
 * record per-port restore values. They then either write the new settings or, for effect index 1
 * or 5, replay saved settings to ports that are switched off. A device that is not enabled but is
 * still connected gets its saved index 1 or 5 settings replayed, and its loss-control flag is
 * cleared.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using NamedPipeWrapper;
using GaltaRia;

namespace CaldeVan
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    /// 
    public partial class MainWindow 
    {       
        /// <summary>
        /// Reads WPF controls directly, so it must run on the thread that owns them. Its
        /// Thread.Sleep pauses also block that thread, for up to a few hundred milliseconds when
        /// hubs have several enabled ports. Sections run in the order GB100, X35, GK300, GM310,
        /// GB300, GH300, CG437K, XBXV273U, then keyboard/mouse and registry. A section whose flag
        /// is off does not return early, so later sections still run. No exception is caught here,
        /// so a throwing device call stops the remaining sections and the registry save.
        /// </summary>
        private void Set_Basic_Control_Parameters_to_Device()
        {

            // Must run first because it fills Current_R, Current_G and Current_B, which every
            // later section and the registry save read; moving it down would send the previous
            // colour.
            Get_Current_Color_Setting_from_UI();

            // These starting values are overwritten by the out arguments of the two conversions
            // below before any read.
            double h = 0, s = 1, v = 1;
            int R = 0, G = 0, B = 0;
            const int GB300_Region = Alririo_Basic_Lighting_Control.GB300_ALL_LIGHT_BAR;
            // Stays 0 for the whole method and is passed as the region argument to the GB300 call
            // and to every hub port call.
            int region = 0;

            // Dims the colour through HSV: only the value channel is scaled, so hue and saturation
            // stay as chosen. For example, with the slider at 50 of a maximum of 100, v is halved
            // before converting back. The dimmed R, G, B go only to GK300, GM310 and the
            // keyboard/mouse effect. The other devices get the undimmed Current_R/G/B and receive
            // brightness as a separate mapped argument.
            Color_Space_Convert.RgbToHsv(Current_R, Current_G, Current_B, out h, out s, out v);
            // At the slider's maximum the factor is 1, so v is unchanged; at 0 the factor is 0,
            // and v of 0 is black in HSV, so the dimmed colour becomes 0,0,0.
            v = v * (slider_Brightness.Value / slider_Brightness.Maximum);
            Color_Space_Convert.HsvToRgb(h, s, v, out R, out G, out B);

            int direction = 0;
            int speed = 0;
            int brightness = 0;
           
            // The speed level depends on both the selected effect and the slider, so changing the
            // effect can change the level sent even when the slider has not moved. This one value
            // goes to GB100, X35 and GB300; GK300, GM310 and the hubs map the raw slider again
            // with their own functions.
            speed = Basic_Lighting_Control.Lumic_Speed_Level_Mapping(LightingEffect_combobox.SelectedIndex, (int)slider_Speed.Value);
            // Used by GB100 and GB300 and saved into the GB100 restore values. X35, GK300, GM310
            // and the hub ports use their own brightness mappings of the raw slider value.
            brightness = Basic_Lighting_Control.Lumic_Brightness_Level_Mapping((int)slider_Brightness.Value);
            // IsChecked is a nullable bool. An indeterminate (null) toggle fails this test and
            // selects direction 1, the same as checked.
            if (Toggle_Direction.IsChecked == false)
            {
                direction = 0;
            }
            else
            {
                direction = 1;
            }

            if (IsEnable_GB100)
            {             
                // Effect indices 1 and 5 skip the write to GB100. The restore values below are
                // still overwritten, so the saved index becomes 1 or 5, which is exactly what a
                // later replay tests for.
                if ((LightingEffect_combobox.SelectedIndex != 1) && (LightingEffect_combobox.SelectedIndex != 5))  //TC3_Luci
                {
                    // One call per unit, with the loop counter as the last argument; if
                    // Num_of_GB100 is 0 nothing is sent.
                    for (int i1 = 0; i1 < Num_of_GB100; i1++)
                    {
                        // Mode KB_LED selects the GB100 path; the colour is undimmed, while
                        // brightness and speed are already mapped.
                        Basic_Lighting_Control.Set_Lighting_Global_Control((int)Lighting_Control_Mode.KB_LED,LightingEffect_combobox.SelectedIndex, Current_R, Current_G, Current_B, brightness, speed, direction, 0, i1);
                    }
                }

                // Saves the mapped brightness and speed rather than the raw slider values, so the
                // replay below passes them on without mapping again. Direction is not saved.
                Restore_GB100_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                Restore_GB100_R = Current_R;
                Restore_GB100_G = Current_G;
                Restore_GB100_B = Current_B;
                Restore_GB100_Brightness = brightness;
                Restore_GB100_Speed = speed;

                
            }
            else
            {
                // A replay needs both a connected device and Is_GB100_Loss_Control set elsewhere.
                // The flag is cleared below whether or not anything is sent.
                if ((GaltaRia.Alririo_Detect_Lighting_Device.IsConnected_GB100 == true) && (Is_GB100_Loss_Control == true))
                {
                    if ((Restore_GB100_Light_Effect_Index == 1) || (Restore_GB100_Light_Effect_Index == 5))
                    {
                        for (int i1 = 0; i1 < Num_of_GB100; i1++)
                        {
                            // The saved effect, colour, brightness and speed are sent, but
                            // direction comes from the current toggle.
                            Basic_Lighting_Control.Set_Lighting_Global_Control((int)Lighting_Control_Mode.KB_LED, Restore_GB100_Light_Effect_Index, Restore_GB100_R, Restore_GB100_G, Restore_GB100_B, Restore_GB100_Brightness, Restore_GB100_Speed, direction, 0, i1);
                        }
                    }
                }
                // Cleared on every pass through the not-enabled branch, so one setting of the flag
                // allows at most one replay.
                Is_GB100_Loss_Control = false;
            }

            // X35 takes the undimmed colour and the shared speed, but its brightness goes through
            // the hub mapping. No restore values are kept for it. The region-enable call runs
            // before the global call on each pass.
            if (IsEnable_X35)
            {
                Basic_Lighting_Control.X35_Enabled_Region_Control();
                Basic_Lighting_Control.Set_Lighting_Global_Control((int)Lighting_Control_Mode.HUB_LED, LightingEffect_combobox.SelectedIndex, Current_R, Current_G, Current_B,
                    Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), speed, direction, 0, 0);
            }

           

            // GK300 receives a chain of HID writes: effect mode, colour mode, colour, brightness,
            // speed and light-bar colour. An index that matches no branch below, such as -1 when
            // nothing is selected, sends no mode command, but the later writes still go out.
            if (IsEnable_GK300)
            {
                // In this chain Static, Raindrop, both FireFly effects and index 8 select Breath,
                // Breathing selects Static, Neon selects the filling constant, Wave selects Wave
                // and index 7 selects Off.
                if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Static)
                {
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Breath, HID_Index_of_GK300);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Breathing)
                {
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Static, HID_Index_of_GK300);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Neon) // Neon
                {
                    // Neon uses a constant from Alririo_Basic_Lighting_Control rather than a
                    // GK300_310_LED_Mode member.
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GK300_Filling, HID_Index_of_GK300);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Wave) // Wave
                {
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Wave, HID_Index_of_GK300);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Raindrop)
                {
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Breath, HID_Index_of_GK300);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.FireFlyGaming)
                {
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Breath, HID_Index_of_GK300);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.FireFlyProductive)
                {
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Breath, HID_Index_of_GK300);
                }
                else if (LightingEffect_combobox.SelectedIndex == 8)
                {
                    // Index 8 is compared as a bare number and reaches the same device mode as the
                    // three branches above.
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Breath, HID_Index_of_GK300);
                }
                else if (LightingEffect_combobox.SelectedIndex == 7) // OFF
                {
                    // Index 7 is the only UI effect that this chain maps to the device's Off mode.
                    LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Off, HID_Index_of_GK300);
                }

                
                // Pauses of 2 ms separate consecutive GK300 writes. There are five pauses, about
                // 10 ms, on the non-OFF path and four on the OFF path.
                Thread.Sleep(2);

                // For OFF (index 7) the colour mode is set to Custom_Color and no colour write
                // follows. For other effects Auto_Change is selected first, and then the dimmed R,
                // G, B are written.
                if (LightingEffect_combobox.SelectedIndex == 7) // OFF
                {
                    LED_Control_API.Alririo_Apply_GK300_LED_Enable_Color_Control((int)GK300_310_LED_Color_Control_Mode.Custom_Color, HID_Index_of_GK300);
                } else {
                    LED_Control_API.Alririo_Apply_GK300_LED_Enable_Color_Control((int)GK300_310_LED_Color_Control_Mode.Auto_Change, HID_Index_of_GK300);
                    Thread.Sleep(2);
                    LED_Control_API.Alririo_Apply_K92_LED_Color_Control(R, G, B, HID_Index_of_GK300);
                }
         
                Thread.Sleep(2);
                // Brightness uses the GK300 mapping, while speed uses the GM310 speed mapping that
                // the GM310 section below also uses.
                LED_Control_API.Alririo_Apply_K92_LED_Brightness_Control(Basic_Lighting_Control.GK300_Brightness_Level_Mapping((int)slider_Brightness.Value), HID_Index_of_GK300);
                Thread.Sleep(2);
                LED_Control_API.Alririo_Apply_K92_LED_Speed_Control(Basic_Lighting_Control.GM310_Speed_Level_Mapping((int)slider_Speed.Value), HID_Index_of_GK300);

                Thread.Sleep(2);
                // The light-bar colour is written last with the dimmed R, G, B, including when OFF
                // is selected.
                LED_Control_API.Alririo_Apply_GK300_Light_Bar_Color(R, G, B, HID_Index_of_GK300); //Photon 700 Special
            }

            // GM310 follows the same pattern as GK300 with its own table, but there are no pauses
            // between its writes. Brightness and speed also go out before the colour mode and
            // colour. An unmatched index sends no mode command.
            if (IsEnable_GM310)
            {
                if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Static)
                {
                    // This chain maps Static, Breathing, FireFlyProductive and index 8 to
                    // Reactive, Neon, FireFlyGaming and index 7 to Static, and Wave and Raindrop
                    // to Wave.
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Reactive, HID_Index_of_GM310);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Breathing)
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Reactive, HID_Index_of_GM310);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Neon)
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Static, HID_Index_of_GM310);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Wave) // Wave
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Wave, HID_Index_of_GM310);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.Raindrop)
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Wave, HID_Index_of_GM310);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.FireFlyGaming)
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Static, HID_Index_of_GM310);
                }
                else if (LightingEffect_combobox.SelectedIndex == (int)Light_Effect_Mode.FireFlyProductive)
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Reactive, HID_Index_of_GM310);
                }
                else if (LightingEffect_combobox.SelectedIndex == 8)
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Reactive, HID_Index_of_GM310);
                }
                else if (LightingEffect_combobox.SelectedIndex == 7) // OFF
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control((int)GK300_310_LED_Mode.Static, HID_Index_of_GM310);
                }

                // Brightness and speed use the GM310 mappings of the raw slider values.
                LED_Control_API.Alririo_Apply_GM310_LED_Brightness_Control(Basic_Lighting_Control.GM310_Brightness_Level_Mapping((int)slider_Brightness.Value), HID_Index_of_GM310);
                LED_Control_API.Alririo_Apply_GM310_LED_Speed_Control(Basic_Lighting_Control.GM310_Speed_Level_Mapping((int)slider_Speed.Value), HID_Index_of_GM310);

                // Same colour-mode rule as GK300: OFF gets Custom_Color with no colour write, and
                // other effects get Auto_Change followed by the dimmed colour.
                if (LightingEffect_combobox.SelectedIndex == 7) // OFF
                {
                    LED_Control_API.Alririo_Apply_GM310_LED_Enable_Color_Control((int)GK300_310_LED_Color_Control_Mode.Custom_Color, HID_Index_of_GM310);
                } else {
                    LED_Control_API.Alririo_Apply_GM310_LED_Enable_Color_Control((int)GK300_310_LED_Color_Control_Mode.Auto_Change, HID_Index_of_GM310);
                    LED_Control_API.Alririo_Apply_GM310_LED_Color_Control(R, G, B, HID_Index_of_GM310);
                }
            }
           

            // GB300 gets one call with the undimmed colour and the shared brightness and speed.
            // Indices 1 and 5 send nothing, and GB300 has no restore values and no replay path.
            if (IsEnable_GB300)
            {                
                if ((LightingEffect_combobox.SelectedIndex != 1) && (LightingEffect_combobox.SelectedIndex != 5))  //TC3_Luci
                {

                    // GB300 always receives both bars as its region, while the region argument
                    // stays 0.
                    LED_Control_API.Alririo_Apply_GB300_Global_Control(LightingEffect_combobox.SelectedIndex, GB300_Region, Current_R, Current_G, Current_B, brightness, speed, direction, region, 0);
                }
            }            


            // The two registry reads refresh the static port-enable flags and LED counts that
            // every test and call below reads. Placed later, the section would act on values from
            // an earlier read.
            if (IsEnable_GH300  )
            {
                Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry("GH300");
                // The per-port LED counts from this read are passed with each port write.
                Basic_Lighting_Control.Get_Hub_LED_Num_From_Registry("GH300");
                //
                // Save restore parameters
                //
                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled == true)
                {
                    // Only enabled ports get new restore values, and they store the raw slider
                    // values; the mapping is applied again when they are replayed. Disabled ports
                    // keep whatever an earlier pass saved.
                    GH300_Port1_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    GH300_Port1_Restore_Info.Restore_R = Current_R;
                    GH300_Port1_Restore_Info.Restore_G = Current_G;
                    GH300_Port1_Restore_Info.Restore_B = Current_B;
                    GH300_Port1_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    GH300_Port1_Restore_Info.Restore_Speed = (int)slider_Speed.Value;                
                }

                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled == true)
                {
                    GH300_Port2_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    GH300_Port2_Restore_Info.Restore_R = Current_R;
                    GH300_Port2_Restore_Info.Restore_G = Current_G;
                    GH300_Port2_Restore_Info.Restore_B = Current_B;
                    GH300_Port2_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    GH300_Port2_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }

                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled == true)
                {
                    GH300_Port3_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    GH300_Port3_Restore_Info.Restore_R = Current_R;
                    GH300_Port3_Restore_Info.Restore_G = Current_G;
                    GH300_Port3_Restore_Info.Restore_B = Current_B;
                    GH300_Port3_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    GH300_Port3_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }

                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled == true)
                {
                    GH300_Port4_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    GH300_Port4_Restore_Info.Restore_R = Current_R;
                    GH300_Port4_Restore_Info.Restore_G = Current_G;
                    GH300_Port4_Restore_Info.Restore_B = Current_B;
                    GH300_Port4_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    GH300_Port4_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }
                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsLOGO_Enabled == true)
                {
                    GH300_LOGO_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    GH300_LOGO_Restore_Info.Restore_R = Current_R;
                    GH300_LOGO_Restore_Info.Restore_G = Current_G;
                    GH300_LOGO_Restore_Info.Restore_B = Current_B;
                    GH300_LOGO_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    GH300_LOGO_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }
                // Effects other than 1 and 5 are written to each enabled port. Index 1 or 5
                // instead triggers replay on disabled ports, and enabled ports receive nothing on
                // that pass.
                if ((LightingEffect_combobox.SelectedIndex != 1) && (LightingEffect_combobox.SelectedIndex != 5))  //TC3_Luci
                {
            
                    // Each enabled port is written separately, with 30 ms between writes.
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled == true)
                    {
                        // Port 1 is addressed as Erda_HUB_LED_Bottom, port 2 as Front, port 3 as
                        // Left, port 4 as RIGHT and the logo as HUB_LIGHT_LOGO. The replay calls
                        // below keep the same pairing.
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Bottom,GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port1, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        // With all four ports and the logo enabled, this branch waits 150 ms in
                        // total.
                        Thread.Sleep(30);
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled == true)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Front,GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port2, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled == true)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Left, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port3, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled == true)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_RIGHT, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port4, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsLOGO_Enabled == true)
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control(GaltaRia.Alririo_Basic_Lighting_Control.HUB_LIGHT_LOGO, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_LOGO, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        Thread.Sleep(30);
                    }
                }
                else
                {
                    //
                    // Check Power saving mode.
                    //
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled == false)
                    {
                        // A disabled port is replayed only if its own saved index is 1 or 5, using
                        // its saved colour, brightness and speed with the current direction.
                        // Example: port 2 is disabled with saved index 5 and the user now picks
                        // index 1. Port 2 then gets its saved index 5 settings, while the enabled
                        // ports are only re-saved with index 1.
                        if ((GH300_Port1_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_Port1_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Bottom, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port1, GH300_Port1_Restore_Info.Restore_Light_Effect_Index,
                            GH300_Port1_Restore_Info.Restore_R, GH300_Port1_Restore_Info.Restore_G, GH300_Port1_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_Port1_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_Port1_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                        
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled == false)
                    {
                        if ((GH300_Port2_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_Port2_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Front, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port2, GH300_Port2_Restore_Info.Restore_Light_Effect_Index,
                             GH300_Port2_Restore_Info.Restore_R, GH300_Port2_Restore_Info.Restore_G, GH300_Port2_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_Port2_Restore_Info.Restore_Brightness),
                             Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_Port2_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled == false)
                    {
                        if ((GH300_Port3_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_Port3_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Left, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port3, GH300_Port3_Restore_Info.Restore_Light_Effect_Index,
                            GH300_Port3_Restore_Info.Restore_R, GH300_Port3_Restore_Info.Restore_G, GH300_Port3_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_Port3_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_Port3_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled == false)
                    {
                        if ((GH300_Port4_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_Port4_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_RIGHT, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port4, GH300_Port4_Restore_Info.Restore_Light_Effect_Index,
                            GH300_Port4_Restore_Info.Restore_R, GH300_Port4_Restore_Info.Restore_G, GH300_Port4_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_Port4_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_Port4_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsLOGO_Enabled == false)
                    {
                        if ((GH300_LOGO_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_LOGO_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_GH300_Globa_Control(GaltaRia.Alririo_Basic_Lighting_Control.HUB_LIGHT_LOGO, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_LOGO, GH300_LOGO_Restore_Info.Restore_Light_Effect_Index,
                            GH300_LOGO_Restore_Info.Restore_R, GH300_LOGO_Restore_Info.Restore_G, GH300_LOGO_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_LOGO_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_LOGO_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                }
            }
            else
            {
                //
                // Check Power saving mode.
                //
                if (GaltaRia.Alririo_Detect_Lighting_Device.IsConnected_GH300 == true)
                {                    
                    // Replay here depends only on the connection and the saved indices: all four
                    // ports and the logo are checked without reading the port-enable flags.
                    // Is_GH300_Loss_Control is not tested, only cleared below.
                    if ((GH300_Port1_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_Port1_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Bottom, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port1, GH300_Port1_Restore_Info.Restore_Light_Effect_Index,
                        GH300_Port1_Restore_Info.Restore_R, GH300_Port1_Restore_Info.Restore_G, GH300_Port1_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_Port1_Restore_Info.Restore_Brightness),
                        Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_Port1_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((GH300_Port2_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_Port2_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Front, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port2, GH300_Port2_Restore_Info.Restore_Light_Effect_Index,
                         GH300_Port2_Restore_Info.Restore_R, GH300_Port2_Restore_Info.Restore_G, GH300_Port2_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_Port2_Restore_Info.Restore_Brightness),
                         Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_Port2_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((GH300_Port3_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_Port3_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Left, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port3, GH300_Port3_Restore_Info.Restore_Light_Effect_Index,
                        GH300_Port3_Restore_Info.Restore_R, GH300_Port3_Restore_Info.Restore_G, GH300_Port3_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_Port3_Restore_Info.Restore_Brightness),
                        Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_Port3_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((GH300_Port4_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_Port4_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_RIGHT, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_Port4, GH300_Port4_Restore_Info.Restore_Light_Effect_Index,
                        GH300_Port4_Restore_Info.Restore_R, GH300_Port4_Restore_Info.Restore_G, GH300_Port4_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_Port4_Restore_Info.Restore_Brightness),
                        Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_Port4_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((GH300_LOGO_Restore_Info.Restore_Light_Effect_Index == 1) || (GH300_LOGO_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_GH300_Globa_Control(GaltaRia.Alririo_Basic_Lighting_Control.HUB_LIGHT_LOGO, GaltaRia.Alririo_Basic_Lighting_Control.GH300_LED_Num_LOGO, GH300_LOGO_Restore_Info.Restore_Light_Effect_Index,
                        GH300_LOGO_Restore_Info.Restore_R, GH300_LOGO_Restore_Info.Restore_G, GH300_LOGO_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(GH300_LOGO_Restore_Info.Restore_Brightness),
                        Basic_Lighting_Control.HUB_Speed_Level_Mapping(GH300_LOGO_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                }
                // Cleared on each pass through this branch, whether or not the hub is connected.
                Is_GH300_Loss_Control = false;
            }

            ///
            ///CG437K
            ///
            if (IsEnable_CG437K)
            {
                // CG437K settings are read under the key "CG437K P".
                Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry("CG437K P");
                // Refreshes the CG437K port flags and LED counts read below. This hub is handled
                // with four ports and no logo.
                Basic_Lighting_Control.Get_Hub_LED_Num_From_Registry("CG437K P");
                

                // Same restore rule as GH300: only enabled ports are updated, with raw slider
                // values.
                if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled == true)
                {
                    CG437K_Port1_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    CG437K_Port1_Restore_Info.Restore_R = Current_R;
                    CG437K_Port1_Restore_Info.Restore_G = Current_G;
                    CG437K_Port1_Restore_Info.Restore_B = Current_B;
                    CG437K_Port1_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    CG437K_Port1_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }

                if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled == true)
                {
                    CG437K_Port2_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    CG437K_Port2_Restore_Info.Restore_R = Current_R;
                    CG437K_Port2_Restore_Info.Restore_G = Current_G;
                    CG437K_Port2_Restore_Info.Restore_B = Current_B;
                    CG437K_Port2_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    CG437K_Port2_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }

                if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled == true)
                {
                    CG437K_Port3_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    CG437K_Port3_Restore_Info.Restore_R = Current_R;
                    CG437K_Port3_Restore_Info.Restore_G = Current_G;
                    CG437K_Port3_Restore_Info.Restore_B = Current_B;
                    CG437K_Port3_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    CG437K_Port3_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }

                if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled == true)
                {
                    CG437K_Port4_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    CG437K_Port4_Restore_Info.Restore_R = Current_R;
                    CG437K_Port4_Restore_Info.Restore_G = Current_G;
                    CG437K_Port4_Restore_Info.Restore_B = Current_B;
                    CG437K_Port4_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    CG437K_Port4_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }

                // Same split as GH300: other effects go to enabled ports, and indices 1 and 5
                // replay saved 1 or 5 settings on disabled ports.
                if ((LightingEffect_combobox.SelectedIndex != 1) && (LightingEffect_combobox.SelectedIndex != 5))  //TC3_Luci
                {
                    if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled == true)
                    {
                        
                        // Uses the same port-to-position pairing as the GH300 section.
                        LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Bottom, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled == true)
                    {
                        
                        LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Front, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port2, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        Thread.Sleep(30);                        
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled == true)
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Left, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port3, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled == true)
                    {
                        // No pause follows the port 4 write, so the next section's first write can
                        // follow it at once.
                        LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_RIGHT, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4, LightingEffect_combobox.SelectedIndex,
                            Current_R, Current_G, Current_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.HUB_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                    }
                }
                else
                {
                    //
                    // Check Power saving mode.
                    //
                    if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled == false)
                    {
                        // Replayed with the saved values mapped through the hub brightness and
                        // speed functions and the current direction, as in the GH300 replay.
                        if ((CG437K_Port1_Restore_Info.Restore_Light_Effect_Index == 1) || (CG437K_Port1_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Bottom, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1, CG437K_Port1_Restore_Info.Restore_Light_Effect_Index,
                            CG437K_Port1_Restore_Info.Restore_R, CG437K_Port1_Restore_Info.Restore_G, CG437K_Port1_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(CG437K_Port1_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(CG437K_Port1_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled == false)
                    {
                        if ((CG437K_Port2_Restore_Info.Restore_Light_Effect_Index == 1) || (CG437K_Port2_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Front, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port2, CG437K_Port2_Restore_Info.Restore_Light_Effect_Index,
                             CG437K_Port2_Restore_Info.Restore_R, CG437K_Port2_Restore_Info.Restore_G, CG437K_Port2_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(CG437K_Port2_Restore_Info.Restore_Brightness),
                             Basic_Lighting_Control.HUB_Speed_Level_Mapping(CG437K_Port2_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled == false)
                    {
                        if ((CG437K_Port3_Restore_Info.Restore_Light_Effect_Index == 1) || (CG437K_Port3_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Left, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port3, CG437K_Port3_Restore_Info.Restore_Light_Effect_Index,
                            CG437K_Port3_Restore_Info.Restore_R, CG437K_Port3_Restore_Info.Restore_G, CG437K_Port3_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(CG437K_Port3_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(CG437K_Port3_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled == false)
                    {
                        if ((CG437K_Port4_Restore_Info.Restore_Light_Effect_Index == 1) || (CG437K_Port4_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_RIGHT, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4, CG437K_Port4_Restore_Info.Restore_Light_Effect_Index,
                            CG437K_Port4_Restore_Info.Restore_R, CG437K_Port4_Restore_Info.Restore_G, CG437K_Port4_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(CG437K_Port4_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(CG437K_Port4_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                }

            }
            else
            {                

                // Connected but not enabled: each port whose saved index is 1 or 5 is replayed
                // without checking the port flags.
                if (GaltaRia.Alririo_Detect_Lighting_Device.IsConnected_CG437K == true)
                {
                    if ((CG437K_Port1_Restore_Info.Restore_Light_Effect_Index == 1) || (CG437K_Port1_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Bottom, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port1, CG437K_Port1_Restore_Info.Restore_Light_Effect_Index,
                        CG437K_Port1_Restore_Info.Restore_R, CG437K_Port1_Restore_Info.Restore_G, CG437K_Port1_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(CG437K_Port1_Restore_Info.Restore_Brightness),
                        Basic_Lighting_Control.HUB_Speed_Level_Mapping(CG437K_Port1_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((CG437K_Port2_Restore_Info.Restore_Light_Effect_Index == 1) || (CG437K_Port2_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Front, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port2, CG437K_Port2_Restore_Info.Restore_Light_Effect_Index,
                            CG437K_Port2_Restore_Info.Restore_R, CG437K_Port2_Restore_Info.Restore_G, CG437K_Port2_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(CG437K_Port2_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(CG437K_Port2_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((CG437K_Port3_Restore_Info.Restore_Light_Effect_Index == 1) || (CG437K_Port3_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_Left, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port3, CG437K_Port3_Restore_Info.Restore_Light_Effect_Index,
                            CG437K_Port3_Restore_Info.Restore_R, CG437K_Port3_Restore_Info.Restore_G, CG437K_Port3_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(CG437K_Port3_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(CG437K_Port3_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((CG437K_Port4_Restore_Info.Restore_Light_Effect_Index == 1) || (CG437K_Port4_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_CG437K_Globa_Control((int)HUB_Control_Mode_Port.Erda_HUB_LED_RIGHT, GaltaRia.Alririo_Basic_Lighting_Control.CG437K_LED_Num_Port4, CG437K_Port4_Restore_Info.Restore_Light_Effect_Index,
                            CG437K_Port4_Restore_Info.Restore_R, CG437K_Port4_Restore_Info.Restore_G, CG437K_Port4_Restore_Info.Restore_B, Basic_Lighting_Control.HUB_Brightness_Level_Mapping(CG437K_Port4_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.HUB_Speed_Level_Mapping(CG437K_Port4_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                }
                // Cleared whether or not the device is connected.
                Is_CG437K_Loss_Control = false;
            }

            ///
            ///XBXV273U
            ///

            if (IsEnable_XBXV273U)
            {
                // The registry key here is the device-table model name, and the connection test
                // further down uses the same ENE6K7752UA0 name. The XBXV273U flags and LED counts
                // for three ports come from these calls.
                Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry(GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0);
                Basic_Lighting_Control.Get_Hub_LED_Num_From_Registry(GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0);

                // Saved before the write, so the restore values hold the user's colour and raw
                // slider values, not port 1's scaled red.
                if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort1_Enabled == true)
                {
                    XBXV273U_Port1_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    XBXV273U_Port1_Restore_Info.Restore_R = Current_R;
                    XBXV273U_Port1_Restore_Info.Restore_G = Current_G;
                    XBXV273U_Port1_Restore_Info.Restore_B = Current_B;
                    XBXV273U_Port1_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    XBXV273U_Port1_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }

                if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled == true)
                {
                    XBXV273U_Port2_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    XBXV273U_Port2_Restore_Info.Restore_R = Current_R;
                    XBXV273U_Port2_Restore_Info.Restore_G = Current_G;
                    XBXV273U_Port2_Restore_Info.Restore_B = Current_B;
                    XBXV273U_Port2_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    XBXV273U_Port2_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }

                if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled == true)
                {
                    XBXV273U_Port3_Restore_Info.Restore_Light_Effect_Index = LightingEffect_combobox.SelectedIndex;
                    XBXV273U_Port3_Restore_Info.Restore_R = Current_R;
                    XBXV273U_Port3_Restore_Info.Restore_G = Current_G;
                    XBXV273U_Port3_Restore_Info.Restore_B = Current_B;
                    XBXV273U_Port3_Restore_Info.Restore_Brightness = (int)slider_Brightness.Value;
                    XBXV273U_Port3_Restore_Info.Restore_Speed = (int)slider_Speed.Value;
                }
               

                // Ports map to ENE6K77_BOTTOM, ENE6K77_HDMI and ENE6K77_HDC. Port 1 uses the
                // internal brightness mapping, ports 2 and 3 the external one, and all three share
                // the ENE6K7752UA0 speed mapping.
                if ((LightingEffect_combobox.SelectedIndex != 1) && (LightingEffect_combobox.SelectedIndex != 5))  //TC3_Luci
                {
                    if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort1_Enabled == true)
                    {
                        // A neutral grey on port 1 (R == G == B, all above zero) has its red
                        // scaled down before sending. For example, 200,200,200 becomes
                        // 117,200,200. Only port 1's copy is scaled, so ports 2 and 3 and the
                        // later registry save keep the user's colour.
                        int Port1_R = Current_R;
                        // A colour with any channel at zero, or with any two channels differing,
                        // is sent unchanged; for example 200,200,0 or 200,100,100 keeps its red.
                        if( Current_R > 0 && Current_G > 0 && Current_B > 0 && Current_R == Current_G && Current_G == Current_B && Current_B == Current_R)
                        {
                            // Truncating cast: 255 * 0.588 gives 149.94, which is sent as 149.
                            Port1_R = (int)(Current_R * 0.5879999995231628);
                        }
                        
                        // Only the red argument differs from the other ports; green and blue are
                        // the user's values.
                        LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_BOTTOM, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1, LightingEffect_combobox.SelectedIndex,
                        Port1_R, Current_G, Current_B, Basic_Lighting_Control.ENE_Internal_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        
                        Thread.Sleep(30);
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled == true)
                    {
                        LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_HDMI, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port2, LightingEffect_combobox.SelectedIndex,
                        Current_R, Current_G, Current_B, Basic_Lighting_Control.ENE_External_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                            
                        Thread.Sleep(30);
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled == true)
                    {
                        LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_HDC, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port3, LightingEffect_combobox.SelectedIndex,
                        Current_R, Current_G, Current_B, Basic_Lighting_Control.ENE_External_Brightness_Level_Mapping((int)slider_Brightness.Value), Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping((int)slider_Speed.Value), direction, region, 0);
                        Thread.Sleep(30);
                    }
                }
                else
                {
                    //
                    // Check Power saving mode.
                    //
                    if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort1_Enabled == false)
                    {
                        // Replay keeps each port's brightness mapping from the live write:
                        // internal for port 1, external for ports 2 and 3. Port 1's replay sends
                        // the saved red unscaled, because the grey scaling exists only on the live
                        // path.
                        if ((XBXV273U_Port1_Restore_Info.Restore_Light_Effect_Index == 1) || (XBXV273U_Port1_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_BOTTOM, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1, XBXV273U_Port1_Restore_Info.Restore_Light_Effect_Index,
                            XBXV273U_Port1_Restore_Info.Restore_R, XBXV273U_Port1_Restore_Info.Restore_G, XBXV273U_Port1_Restore_Info.Restore_B, Basic_Lighting_Control.ENE_Internal_Brightness_Level_Mapping(XBXV273U_Port1_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping(XBXV273U_Port1_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled == false)
                    {
                        if ((XBXV273U_Port2_Restore_Info.Restore_Light_Effect_Index == 1) || (XBXV273U_Port2_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_HDMI, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port2, XBXV273U_Port2_Restore_Info.Restore_Light_Effect_Index,
                            XBXV273U_Port2_Restore_Info.Restore_R, XBXV273U_Port2_Restore_Info.Restore_G, XBXV273U_Port2_Restore_Info.Restore_B, Basic_Lighting_Control.ENE_External_Brightness_Level_Mapping(XBXV273U_Port2_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping(XBXV273U_Port2_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }
                    if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled == false)
                    {
                        if ((XBXV273U_Port3_Restore_Info.Restore_Light_Effect_Index == 1) || (XBXV273U_Port3_Restore_Info.Restore_Light_Effect_Index == 5))
                        {
                            LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_HDC, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port3, XBXV273U_Port3_Restore_Info.Restore_Light_Effect_Index,
                            XBXV273U_Port3_Restore_Info.Restore_R, XBXV273U_Port3_Restore_Info.Restore_G, XBXV273U_Port3_Restore_Info.Restore_B, Basic_Lighting_Control.ENE_External_Brightness_Level_Mapping(XBXV273U_Port3_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping(XBXV273U_Port3_Restore_Info.Restore_Speed), direction, region, 0);
                            Thread.Sleep(30);
                        }
                    }

                }

            }
            else
            {
                
                // The connection test uses the ENE6K7752UA0 name. Replay ignores the port flags
                // and tests only each port's saved index.
                if (GaltaRia.Alririo_Detect_Lighting_Device.IsConnected_ENE6K7752UA0 == true)
                {
                    if ((XBXV273U_Port1_Restore_Info.Restore_Light_Effect_Index == 1) || (XBXV273U_Port1_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_BOTTOM, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port1, XBXV273U_Port1_Restore_Info.Restore_Light_Effect_Index,
                        XBXV273U_Port1_Restore_Info.Restore_R, XBXV273U_Port1_Restore_Info.Restore_G, XBXV273U_Port1_Restore_Info.Restore_B, Basic_Lighting_Control.ENE_Internal_Brightness_Level_Mapping(XBXV273U_Port1_Restore_Info.Restore_Brightness),
                        Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping(XBXV273U_Port1_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((XBXV273U_Port2_Restore_Info.Restore_Light_Effect_Index == 1) || (XBXV273U_Port2_Restore_Info.Restore_Light_Effect_Index == 5))
                    {
                        LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_HDMI, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port2, XBXV273U_Port2_Restore_Info.Restore_Light_Effect_Index,
                        XBXV273U_Port2_Restore_Info.Restore_R, XBXV273U_Port2_Restore_Info.Restore_G, XBXV273U_Port2_Restore_Info.Restore_B, Basic_Lighting_Control.ENE_External_Brightness_Level_Mapping(XBXV273U_Port2_Restore_Info.Restore_Brightness),
                        Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping(XBXV273U_Port2_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                    if ((XBXV273U_Port3_Restore_Info.Restore_Light_Effect_Index == 1) || (XBXV273U_Port3_Restore_Info.Restore_Light_Effect_Index == 5))
                    {                        
                            LED_Control_API.Alririo_Apply_XV273US_Global_Control((int)HUB_Control_Mode_Port.ENE6K77_HDC, GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_LED_Num_Port3, XBXV273U_Port3_Restore_Info.Restore_Light_Effect_Index,
                            XBXV273U_Port3_Restore_Info.Restore_R, XBXV273U_Port3_Restore_Info.Restore_G, XBXV273U_Port3_Restore_Info.Restore_B, Basic_Lighting_Control.ENE_External_Brightness_Level_Mapping(XBXV273U_Port3_Restore_Info.Restore_Brightness),
                            Basic_Lighting_Control.ENE6K7752UA0_Speed_Level_Mapping(XBXV273U_Port3_Restore_Info.Restore_Speed), direction, region, 0);
                        Thread.Sleep(30);
                    }
                }
                
                // Cleared on each pass through this branch.
                Is_XBXV273U_Loss_Control = false;
            }

            



            // The keyboard/mouse effect gets the dimmed colour computed at the top, not
            // Current_R/G/B.
            _Alririo_KB_Mouse_LightEffect.Color_R = R;
            _Alririo_KB_Mouse_LightEffect.Color_G = G;
            _Alririo_KB_Mouse_LightEffect.Color_B = B;

            // Stop_Light_Proc runs before the new effect is started with the selected index. Both
            // calls run even when no device section above was enabled.
            _Alririo_KB_Mouse_LightEffect.Stop_Light_Proc();
            _Alririo_KB_Mouse_LightEffect.KB_Mouse_Lighting_Effect(LightingEffect_combobox.SelectedIndex);

            
            

            // Saves the effect name and index, the undimmed colour, the raw slider values and
            // Current_Apply_Color_Button. A selection must exist at this point: with none,
            // SelectedItem is null and the ToString call throws before the save.
            GaltaRia.AlririoReadWriteRegistry.AlririoSetBasicControl_to_Registry(LightingEffect_combobox.SelectedItem.ToString(), LightingEffect_combobox.SelectedIndex, Current_R, Current_G, Current_B, (int)slider_Brightness.Value, (int)slider_Speed.Value, Current_Apply_Color_Button);
        }
    }
}
