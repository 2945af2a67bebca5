/*
 * Rebuilds the window's view of connected lighting devices whenever detection changes. It enables
 * or greys out the main UI depending on whether any supported model is connected, then clears
 * every per-device enable flag, restore value and connected-device list. It then walks each known
 * model in a fixed order. For each connected model it appends its name, checkbox style and an
 * information record to the lists, turns on basic lighting control, and sets its enable flag,
 * which is also copied into the effect and music-sync objects; each absent model has its control
 * closed. The rebuilt lists then drive up to seven device checkboxes and labels, their checked
 * state, the left/right selection buttons, and the apply, brightness and screen-lighting controls.
 */
using System.Windows;
using GaltaRia;

namespace CaldeVan
{
    public partial class MainWindow
    {
        /// <summary>
        /// Pass Is_USB_Plug_Event as true when a plug event caused the refresh. Only then are
        /// per-device enable flags and checkbox states read from the registry; otherwise every
        /// connected device comes back enabled and checked. All flags and lists are reset before
        /// being refilled, so each call rebuilds the state from scratch rather than adding to what
        /// the previous call left.
        /// </summary>
        private void Do_Lighting_Device_UI_Update(bool Is_USB_Plug_Event)
        {
            // when connect a lighting device, UI will be refresh
            if (Alririo_Detect_Lighting_Device.IsConnected_GB100 || Alririo_Detect_Lighting_Device.IsConnected_GM300 ||
                Alririo_Detect_Lighting_Device.IsConnected_X35 || Alririo_Detect_Lighting_Device.IsConnected_GH300 ||
                Alririo_Detect_Lighting_Device.IsConnected_GM310 || Alririo_Detect_Lighting_Device.IsConnected_GK300 ||
                Alririo_Detect_Lighting_Device.IsConnected_X35 || Alririo_Detect_Lighting_Device.IsConnected_GB300 ||
                Alririo_Detect_Lighting_Device.IsConnected_CG437K || Alririo_Detect_Lighting_Device.IsConnected_ENE6K7752UA0)
            {
                // At least one supported model is connected, so the main grid becomes usable and
                // the no-device overlay is hidden.
                Main_Grid.IsEnabled = true;
                Main_Grid.Opacity = OPACITY_ENABLE_UI;

                Grid_No_Device.Visibility = Visibility.Hidden;
            }
            else // when no lighting device, UI and effect will be cleared
            {
                // With no supported model connected, the main grid is disabled and dimmed and the
                // no-device overlay is shown over it.
                Main_Grid.IsEnabled = false;
                Main_Grid.Opacity = OPACITY_DISABLE_UI;

                Grid_No_Device.Visibility = Visibility.Visible;

                // If a sub page is open in frame_main_page, it navigates back first and then hides
                // the frame, so no sub page stays visible while there is no device.
                if (frame_main_page.Visibility == Visibility.Visible)
                {
                    frame_main_page.NavigationService.GoBack();
                    frame_main_page.Visibility = Visibility.Hidden;
                }
            }

            //close all device effect and music sync feature
            IsEnable_GB100 = false;
            // These window-level flags are all cleared here and set again only inside each
            // connected model's block below, so a model that is absent stays false after this
            // call.
            IsEnable_X35 = false;
            IsEnable_GM310 = false;
            IsEnable_GK300 = false;
            IsEnable_GH300 = false;
            IsEnable_GM300 = false;
            IsEnable_GB300 = false;
            IsEnable_CG437K = false;
            IsEnable_XBXV273U = false;

            // With the light-off radio button checked, the background, mode, brightness and apply
            // grids are all disabled; otherwise only apply is. Apply and brightness can be turned
            // back on further down when IsEnable_LED_Control is true, because that block runs
            // later and overrides this one.
            if (radioButton_device_light_off.IsChecked.Value == true)
            {
                Background_Grid.IsEnabled = false;
                Background_Grid.Opacity = OPACITY_DISABLE_UI;

                Mode_Change_Grid.IsEnabled = false;
                Mode_Change_Grid.Opacity = OPACITY_DISABLE_UI;

                Grid_Brightness_Adjust.IsEnabled = false;
                Grid_Brightness_Adjust.Opacity = OPACITY_DISABLE_UI;

                Apply_Button_Grid.IsEnabled = false;
                Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            }
            else
            {
                Apply_Button_Grid.IsEnabled = false;
                Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            }

            Hide_Device_Status_UI();

            /*Remove Current Connect Devcie*/
            Current_Connected_Devices_Model_List.Clear();
            Current_Connected_Devices_GUI_Style_List.Clear();
            Current_Device_List.Clear();
            // The three lists are emptied together and Device_UI_Index goes back to 0, because the
            // lists are refilled below in a fixed model order and old indexes would no longer
            // match.
            Device_UI_Index = 0;

            // The effect object and the music-sync object keep their own copy of each model's
            // enable flag. All copies are cleared here, and each connected model's block writes
            // its final flag back into both.
            _Alririo_KB_Mouse_LightEffect.IsEnable_GB100 = false;
            _Alririo_Music_Sync.Enable_GB100 = false;

            _Alririo_KB_Mouse_LightEffect.IsEnable_GM310 = false;
            _Alririo_Music_Sync.Enable_GM310 = false;

            _Alririo_KB_Mouse_LightEffect.IsEnable_GM300 = false;
            _Alririo_Music_Sync.Enable_GM300 = false;

            _Alririo_KB_Mouse_LightEffect.IsEnable_GK300 = false;
            _Alririo_Music_Sync.Enable_GK300 = false;

            _Alririo_KB_Mouse_LightEffect.IsEnable_GH300 = false;
            _Alririo_Music_Sync.Enable_GH300 = false;

            _Alririo_KB_Mouse_LightEffect.IsEnable_X35 = false;
            _Alririo_Music_Sync.Enable_X35 = false;

            _Alririo_KB_Mouse_LightEffect.IsEnable_GB300 = false;
            _Alririo_Music_Sync.Enable_GB300 = false;

            _Alririo_KB_Mouse_LightEffect.IsEnable_CG437K = false;
            _Alririo_Music_Sync.Enable_CG437K = false;

            _Alririo_KB_Mouse_LightEffect.IsEnable_XBXV273U = false;
            _Alririo_Music_Sync.Enable_XBXV273U = false;


            /*Restore GB100 Light Effect Information*/
            Restore_GB100_Light_Effect_Index = 0;
            // GB100's saved effect index, colour, brightness and speed are zeroed and its
            // loss-control flag cleared on every refresh, whether or not a GB100 is still
            // connected.
            Restore_GB100_R = 0x00;
            Restore_GB100_G = 0x00;
            Restore_GB100_B = 0x00;
            Restore_GB100_Brightness = 0x00;
            Restore_GB100_Speed = 0x00;
            Is_GB100_Loss_Control = false;

            // CG437K has four port restore records, each reset through Reset_Restore_Info together
            // with clearing its loss-control flag.
            Is_CG437K_Loss_Control = false;
            CG437K_Port1_Restore_Info.Reset_Restore_Info();
            CG437K_Port2_Restore_Info.Reset_Restore_Info();
            CG437K_Port3_Restore_Info.Reset_Restore_Info();
            CG437K_Port4_Restore_Info.Reset_Restore_Info();

            // XBXV273U gets the same reset as CG437K, but over three port restore records.
            Is_XBXV273U_Loss_Control = false;
            XBXV273U_Port1_Restore_Info.Reset_Restore_Info();
            XBXV273U_Port2_Restore_Info.Reset_Restore_Info();
            XBXV273U_Port3_Restore_Info.Reset_Restore_Info();

            /* GB100*/
            if (Alririo_Detect_Lighting_Device.IsConnected_GB100)
            {
                // Each connected model appends to three lists in step: model name, checkbox style
                // name and an information record. Index i in each list therefore refers to the
                // same device. The order of the model blocks below is the order of the checkbox
                // slots. For example, with only GM310 and X35 connected, slot 1 shows GM310 with
                // the mouse style and slot 2 shows X35 with the monitor style.
                Current_Connected_Devices_Model_List.Add("GB100");
                Current_Connected_Devices_GUI_Style_List.Add("Light_Bar_Checkbox_Style");
                {
                    // Every record is created checked and with IsNotSupported set to true. These
                    // values are fixed here for each model, not read from the device.
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = "GB100";
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "Light_Bar_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                // Each device passes its own device code to Enable_Basic_Lighting_Control.
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC);

                // The flag starts as true. On a plug event the registry lookup may overwrite it
                // through ref, and if the lookup returns false the flag is set back to true, so a
                // model with no saved value ends up enabled. Outside a plug event the registry is
                // not read and the model is always enabled.
                IsEnable_GB100 = true;
                if (Is_USB_Plug_Event)
                {
                    // The registry key is the model's display name, the same string added to the
                    // model list. The enable flag here and the checkbox state read later therefore
                    // come from the same registry entry.
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("GB100", ref IsEnable_GB100))
                    {
                        IsEnable_GB100 = true;
                    }
                }

                // The final flag is copied into both the effect object and music sync, so they
                // follow the same on/off state as the window flag.
                _Alririo_KB_Mouse_LightEffect.IsEnable_GB100 = IsEnable_GB100;
                _Alririo_Music_Sync.Enable_GB100 = IsEnable_GB100;

            }
            else
            {
                // When GB100 isn't detected, its control is closed; every model below has its own
                // close call in the same position.
                LED_Control_API.Alririo_Close_Lumic_Control();
            }

            /* GM310*/
            if (Alririo_Detect_Lighting_Device.IsConnected_GM310)
            {
                // GM310 uses the mouse checkbox style and its own device code; apart from that it
                // follows the same steps as GB100.
                Current_Connected_Devices_Model_List.Add("GM310");
                Current_Connected_Devices_GUI_Style_List.Add("Mouse_Checkbox_Style");
                {
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = "GM310";
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "Mouse_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                // Basic control is enabled before the enable flag is read. It is therefore turned
                // on for a connected model even when the registry then marks that model as
                // disabled.
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GM310);

                IsEnable_GM310 = true;
                if (Is_USB_Plug_Event)
                {
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("GM310", ref IsEnable_GM310))
                    {
                        IsEnable_GM310 = true;
                    }
                }

                _Alririo_KB_Mouse_LightEffect.IsEnable_GM310 = IsEnable_GM310;
                _Alririo_Music_Sync.Enable_GM310 = IsEnable_GM310;
            }
            else
            {
                LED_Control_API.Alririo_Close_GM310_Control();
            }
            /* GM300*/
            if (Alririo_Detect_Lighting_Device.IsConnected_GM300)
            {
                // GM300 shares the mouse style with GM310 but passes its own device code and has
                // its own close call.
                Current_Connected_Devices_Model_List.Add("GM300");
                Current_Connected_Devices_GUI_Style_List.Add("Mouse_Checkbox_Style");
                {
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = "GM300";
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "Mouse_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GM300);

                IsEnable_GM300 = true;
                if (Is_USB_Plug_Event)
                {
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("GM300", ref IsEnable_GM300))
                    {
                        IsEnable_GM300 = true;
                    }
                }

                _Alririo_KB_Mouse_LightEffect.IsEnable_GM300 = IsEnable_GM300;
                _Alririo_Music_Sync.Enable_GM300 = IsEnable_GM300;
            }
            else
            {
                LED_Control_API.Alririo_Close_GM300_Control();
            }

            /* GK300*/
            if (Alririo_Detect_Lighting_Device.IsConnected_GK300)
            {
                // GK300 uses the keyboard checkbox style, and its basic-control code and close
                // call use the K92 names rather than GK300.
                Current_Connected_Devices_Model_List.Add("GK300");
                Current_Connected_Devices_GUI_Style_List.Add("KB_Checkbox_Style");
                {
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = "GK300";
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "KB_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_K92);

                IsEnable_GK300 = true;
                if (Is_USB_Plug_Event)
                {
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("GK300", ref IsEnable_GK300))
                    {
                        IsEnable_GK300 = true;
                    }
                }

                _Alririo_KB_Mouse_LightEffect.IsEnable_GK300 = IsEnable_GK300;
                _Alririo_Music_Sync.Enable_GK300 = IsEnable_GK300;
            }
            else
            {
                LED_Control_API.Alririo_Close_K92_Control();
            }

            /* GH300*/
            if (Alririo_Detect_Lighting_Device.IsConnected_GH300)
            {
                // GH300 is shown with the light hub checkbox style and otherwise follows the same
                // steps as the models above.
                Current_Connected_Devices_Model_List.Add("GH300");
                Current_Connected_Devices_GUI_Style_List.Add("Light_Hub_Checkbox_Style");
                {
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = "GH300";
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "Light_Hub_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GH300);

                IsEnable_GH300 = true;
                if (Is_USB_Plug_Event)
                {
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("GH300", ref IsEnable_GH300))
                    {
                        IsEnable_GH300 = true;
                    }
                }

                _Alririo_KB_Mouse_LightEffect.IsEnable_GH300 = IsEnable_GH300;
                _Alririo_Music_Sync.Enable_GH300 = IsEnable_GH300;
            }
            else
            {
                LED_Control_API.Alririo_Close_GH300_Control();
            }

            /* X35*/
            if (Alririo_Detect_Lighting_Device.IsConnected_X35)
            {
                // X35 is shown with the monitor checkbox style, which CG437K and the table-named
                // model also use.
                Current_Connected_Devices_Model_List.Add("X35");
                Current_Connected_Devices_GUI_Style_List.Add("Monitor_Checkbox_Style");
                {
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = "X35";
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "Monitor_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_X35);

                IsEnable_X35 = true;
                if (Is_USB_Plug_Event)
                {
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("X35", ref IsEnable_X35))
                    {
                        IsEnable_X35 = true;
                    }
                }

                _Alririo_KB_Mouse_LightEffect.IsEnable_X35 = IsEnable_X35;
                _Alririo_Music_Sync.Enable_X35 = IsEnable_X35;
            }
            else
            {
                LED_Control_API.Alririo_Close_X35_Control();
            }

            /* GB300*/
            if (Alririo_Detect_Lighting_Device.IsConnected_GB300)
            {
                // GB300 shares the light bar checkbox style with GB100.
                Current_Connected_Devices_Model_List.Add("GB300");
                Current_Connected_Devices_GUI_Style_List.Add("Light_Bar_Checkbox_Style");
                {
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = "GB300";
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "Light_Bar_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GB300);

                /*switch to GB300*/
                System.Threading.Thread.Sleep(10);
                // GB300 is the only model that sends an extra command. After enabling basic
                // control, the thread sleeps 10 ms and then calls Alririo_Tx_Rx_Switch with the
                // arguments shown, all before its enable flag is read. The sleep blocks the thread
                // that is setting the window's controls for those 10 ms.
                LED_Control_API.Alririo_Tx_Rx_Switch(0x01, 0x00);

                IsEnable_GB300 = true;
                if (Is_USB_Plug_Event)
                {
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("GB300", ref IsEnable_GB300))
                    {
                        IsEnable_GB300 = true;
                    }
                }

                _Alririo_KB_Mouse_LightEffect.IsEnable_GB300 = IsEnable_GB300;
                _Alririo_Music_Sync.Enable_GB300 = IsEnable_GB300;
            }
            else
            {
                LED_Control_API.Alririo_Close_GB300_Control();
            }

            /* CG437K*/
            if (Alririo_Detect_Lighting_Device.IsConnected_CG437K)
            {
                // The CG437K entry is named "CG437K P". That same string is the label text and the
                // registry key used below, so its saved status is stored under the name with the
                // suffix.
                Current_Connected_Devices_Model_List.Add("CG437K P");
                Current_Connected_Devices_GUI_Style_List.Add("Monitor_Checkbox_Style");
                {
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = "CG437K P";
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "Monitor_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_CG437K);

                IsEnable_CG437K = true;
                if (Is_USB_Plug_Event)
                {
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry("CG437K P", ref IsEnable_CG437K))
                    {
                        IsEnable_CG437K = true;
                    }
                }

                _Alririo_KB_Mouse_LightEffect.IsEnable_CG437K = IsEnable_CG437K;
                _Alririo_Music_Sync.Enable_CG437K = IsEnable_CG437K;
            }
            else
            {
                // Close calls for absent models run on every refresh, including for a model that
                // was never connected.
                LED_Control_API.Alririo_Close_CG437K_Control();
            }

            /* XBXV273U P*/
            if (Alririo_Detect_Lighting_Device.IsConnected_ENE6K7752UA0)
            {
                // This model's name comes from Alririo_Lighting_Device_Table and is used as both
                // the label and the registry key, so it follows any change made in that table.
                Current_Connected_Devices_Model_List.Add(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0);
                Current_Connected_Devices_GUI_Style_List.Add("Monitor_Checkbox_Style");
                {
                    var Device_Information = new Alririo_Lighting_Device_Information();

                    Device_Information.Device_Name = Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0;
                    Device_Information.IsChecked = true;
                    Device_Information.GUI_Style = "Monitor_Checkbox_Style";
                    Device_Information.IsNotSupported = true;

                    Current_Device_List.Add(Device_Information);
                }

                // The name comes from the table, while the enable flags use XBXV273U, the control
                // code XV273U and the close call XV273US.
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_XV273U);

                IsEnable_XBXV273U = true;
                if (Is_USB_Plug_Event)
                {
                    if (!AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, ref IsEnable_XBXV273U))
                    {
                        IsEnable_XBXV273U = true;
                    }
                }

                _Alririo_KB_Mouse_LightEffect.IsEnable_XBXV273U = IsEnable_XBXV273U;
                _Alririo_Music_Sync.Enable_XBXV273U = IsEnable_XBXV273U;
            }
            else
            {
                LED_Control_API.Alririo_Close_XV273US_Control();
            }

            // Disply on check box.
            bool Get_Device_CheckStatus_From_Registry = true;
            // Slots are filled by Connected_Device_Number rather than by the list count. Each
            // branch reads list indexes 0 to count-1, so the detector's count must not exceed the
            // number of entries added above. A count of 0 matches no branch, and no slot is
            // touched.
            if (Alririo_Detect_Lighting_Device.Connected_Device_Number == 1)
            {
                CheckBox_Light_Device_1.IsEnabled = true;
                CheckBox_Light_Device_1.Visibility = Visibility.Visible;
                // FindResource looks the style up by the name stored in the style list, so every
                // style name added above must exist as a resource.
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[0]);

                label_Light_Device_1.Visibility = Visibility.Visible;
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[0];
            }
            else if (Alririo_Detect_Lighting_Device.Connected_Device_Number == 2)
            {
                // Each higher count repeats the branch below it and adds one more slot. For two
                // devices, slots 1 and 2 take list entries 0 and 1 for both style and label.
                CheckBox_Light_Device_1.IsEnabled = true;
                CheckBox_Light_Device_1.Visibility = Visibility.Visible;
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[0]);

                label_Light_Device_1.Visibility = Visibility.Visible;
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[0];

                CheckBox_Light_Device_2.IsEnabled = true;
                CheckBox_Light_Device_2.Visibility = Visibility.Visible;
                CheckBox_Light_Device_2.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[1]);

                label_Light_Device_2.Visibility = Visibility.Visible;
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[1];
            }
            else if (Alririo_Detect_Lighting_Device.Connected_Device_Number == 3)
            {
                CheckBox_Light_Device_1.IsEnabled = true;
                CheckBox_Light_Device_1.Visibility = Visibility.Visible;
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[0]);

                label_Light_Device_1.Visibility = Visibility.Visible;
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[0];

                CheckBox_Light_Device_2.IsEnabled = true;
                CheckBox_Light_Device_2.Visibility = Visibility.Visible;
                CheckBox_Light_Device_2.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[1]);

                label_Light_Device_2.Visibility = Visibility.Visible;
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[1];

                CheckBox_Light_Device_3.IsEnabled = true;
                CheckBox_Light_Device_3.Visibility = Visibility.Visible;
                CheckBox_Light_Device_3.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[2]);

                label_Light_Device_3.Visibility = Visibility.Visible;
                label_Light_Device_3.Content = Current_Connected_Devices_Model_List[2];
            }
            else if (Alririo_Detect_Lighting_Device.Connected_Device_Number == 4)
            {
                CheckBox_Light_Device_1.IsEnabled = true;
                CheckBox_Light_Device_1.Visibility = Visibility.Visible;
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[0]);

                label_Light_Device_1.Visibility = Visibility.Visible;
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[0];

                CheckBox_Light_Device_2.IsEnabled = true;
                CheckBox_Light_Device_2.Visibility = Visibility.Visible;
                CheckBox_Light_Device_2.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[1]);

                label_Light_Device_2.Visibility = Visibility.Visible;
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[1];

                CheckBox_Light_Device_3.IsEnabled = true;
                CheckBox_Light_Device_3.Visibility = Visibility.Visible;
                CheckBox_Light_Device_3.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[2]);

                label_Light_Device_3.Visibility = Visibility.Visible;
                label_Light_Device_3.Content = Current_Connected_Devices_Model_List[2];

                CheckBox_Light_Device_4.IsEnabled = true;
                CheckBox_Light_Device_4.Visibility = Visibility.Visible;
                CheckBox_Light_Device_4.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[3]);

                label_Light_Device_4.Visibility = Visibility.Visible;
                label_Light_Device_4.Content = Current_Connected_Devices_Model_List[3];
            }
            else if (Alririo_Detect_Lighting_Device.Connected_Device_Number == 5)
            {
                CheckBox_Light_Device_1.IsEnabled = true;
                CheckBox_Light_Device_1.Visibility = Visibility.Visible;
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[0]);

                label_Light_Device_1.Visibility = Visibility.Visible;
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[0];

                CheckBox_Light_Device_2.IsEnabled = true;
                CheckBox_Light_Device_2.Visibility = Visibility.Visible;
                CheckBox_Light_Device_2.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[1]);

                label_Light_Device_2.Visibility = Visibility.Visible;
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[1];

                CheckBox_Light_Device_3.IsEnabled = true;
                CheckBox_Light_Device_3.Visibility = Visibility.Visible;
                CheckBox_Light_Device_3.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[2]);

                label_Light_Device_3.Visibility = Visibility.Visible;
                label_Light_Device_3.Content = Current_Connected_Devices_Model_List[2];

                CheckBox_Light_Device_4.IsEnabled = true;
                CheckBox_Light_Device_4.Visibility = Visibility.Visible;
                CheckBox_Light_Device_4.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[3]);

                label_Light_Device_4.Visibility = Visibility.Visible;
                label_Light_Device_4.Content = Current_Connected_Devices_Model_List[3];

                CheckBox_Light_Device_5.IsEnabled = true;
                CheckBox_Light_Device_5.Visibility = Visibility.Visible;
                CheckBox_Light_Device_5.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[4]);

                label_Light_Device_5.Visibility = Visibility.Visible;
                label_Light_Device_5.Content = Current_Connected_Devices_Model_List[4];
            }
            else if (Alririo_Detect_Lighting_Device.Connected_Device_Number == 6)
            {
                CheckBox_Light_Device_1.IsEnabled = true;
                CheckBox_Light_Device_1.Visibility = Visibility.Visible;
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[0]);

                label_Light_Device_1.Visibility = Visibility.Visible;
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[0];

                CheckBox_Light_Device_2.IsEnabled = true;
                CheckBox_Light_Device_2.Visibility = Visibility.Visible;
                CheckBox_Light_Device_2.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[1]);

                label_Light_Device_2.Visibility = Visibility.Visible;
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[1];

                CheckBox_Light_Device_3.IsEnabled = true;
                CheckBox_Light_Device_3.Visibility = Visibility.Visible;
                CheckBox_Light_Device_3.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[2]);

                label_Light_Device_3.Visibility = Visibility.Visible;
                label_Light_Device_3.Content = Current_Connected_Devices_Model_List[2];

                CheckBox_Light_Device_4.IsEnabled = true;
                CheckBox_Light_Device_4.Visibility = Visibility.Visible;
                CheckBox_Light_Device_4.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[3]);

                label_Light_Device_4.Visibility = Visibility.Visible;
                label_Light_Device_4.Content = Current_Connected_Devices_Model_List[3];

                CheckBox_Light_Device_5.IsEnabled = true;
                CheckBox_Light_Device_5.Visibility = Visibility.Visible;
                CheckBox_Light_Device_5.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[4]);

                label_Light_Device_5.Visibility = Visibility.Visible;
                label_Light_Device_5.Content = Current_Connected_Devices_Model_List[4];

                CheckBox_Light_Device_6.IsEnabled = true;
                CheckBox_Light_Device_6.Visibility = Visibility.Visible;
                CheckBox_Light_Device_6.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[5]);

                label_Light_Device_6.Visibility = Visibility.Visible;
                label_Light_Device_6.Content = Current_Connected_Devices_Model_List[5];
            }
            else if (Alririo_Detect_Lighting_Device.Connected_Device_Number == 7)
            {
                CheckBox_Light_Device_1.IsEnabled = true;
                CheckBox_Light_Device_1.Visibility = Visibility.Visible;
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[0]);

                label_Light_Device_1.Visibility = Visibility.Visible;
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[0];

                CheckBox_Light_Device_2.IsEnabled = true;
                CheckBox_Light_Device_2.Visibility = Visibility.Visible;
                CheckBox_Light_Device_2.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[1]);

                label_Light_Device_2.Visibility = Visibility.Visible;
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[1];

                CheckBox_Light_Device_3.IsEnabled = true;
                CheckBox_Light_Device_3.Visibility = Visibility.Visible;
                CheckBox_Light_Device_3.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[2]);

                label_Light_Device_3.Visibility = Visibility.Visible;
                label_Light_Device_3.Content = Current_Connected_Devices_Model_List[2];

                CheckBox_Light_Device_4.IsEnabled = true;
                CheckBox_Light_Device_4.Visibility = Visibility.Visible;
                CheckBox_Light_Device_4.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[3]);

                label_Light_Device_4.Visibility = Visibility.Visible;
                label_Light_Device_4.Content = Current_Connected_Devices_Model_List[3];

                CheckBox_Light_Device_5.IsEnabled = true;
                CheckBox_Light_Device_5.Visibility = Visibility.Visible;
                CheckBox_Light_Device_5.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[4]);

                label_Light_Device_5.Visibility = Visibility.Visible;
                label_Light_Device_5.Content = Current_Connected_Devices_Model_List[4];

                CheckBox_Light_Device_6.IsEnabled = true;
                CheckBox_Light_Device_6.Visibility = Visibility.Visible;
                CheckBox_Light_Device_6.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[5]);

                label_Light_Device_6.Visibility = Visibility.Visible;
                label_Light_Device_6.Content = Current_Connected_Devices_Model_List[5];

                CheckBox_Light_Device_7.IsEnabled = true;
                CheckBox_Light_Device_7.Visibility = Visibility.Visible;
                CheckBox_Light_Device_7.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[6]);

                label_Light_Device_7.Visibility = Visibility.Visible;
                label_Light_Device_7.Content = Current_Connected_Devices_Model_List[6];
            }
            else if (Alririo_Detect_Lighting_Device.Connected_Device_Number > MAX_NUM_OF_UI_SUPPORTED_DEVICES)
            {
                /*display first 7 devices*/
                CheckBox_Light_Device_1.IsEnabled = true;
                // Only the first seven list entries get a slot here. Later entries stay in the
                // lists without a checkbox, and the left/right buttons further down are enabled
                // for this case.
                CheckBox_Light_Device_1.Visibility = Visibility.Visible;
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[0]);

                label_Light_Device_1.Visibility = Visibility.Visible;
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[0];

                CheckBox_Light_Device_2.IsEnabled = true;
                CheckBox_Light_Device_2.Visibility = Visibility.Visible;
                CheckBox_Light_Device_2.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[1]);

                label_Light_Device_2.Visibility = Visibility.Visible;
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[1];

                CheckBox_Light_Device_3.IsEnabled = true;
                CheckBox_Light_Device_3.Visibility = Visibility.Visible;
                CheckBox_Light_Device_3.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[2]);

                label_Light_Device_3.Visibility = Visibility.Visible;
                label_Light_Device_3.Content = Current_Connected_Devices_Model_List[2];

                CheckBox_Light_Device_4.IsEnabled = true;
                CheckBox_Light_Device_4.Visibility = Visibility.Visible;
                CheckBox_Light_Device_4.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[3]);

                label_Light_Device_4.Visibility = Visibility.Visible;
                label_Light_Device_4.Content = Current_Connected_Devices_Model_List[3];

                CheckBox_Light_Device_5.IsEnabled = true;
                CheckBox_Light_Device_5.Visibility = Visibility.Visible;
                CheckBox_Light_Device_5.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[4]);

                label_Light_Device_5.Visibility = Visibility.Visible;
                label_Light_Device_5.Content = Current_Connected_Devices_Model_List[4];

                CheckBox_Light_Device_6.IsEnabled = true;
                CheckBox_Light_Device_6.Visibility = Visibility.Visible;
                CheckBox_Light_Device_6.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[5]);

                label_Light_Device_6.Visibility = Visibility.Visible;
                label_Light_Device_6.Content = Current_Connected_Devices_Model_List[5];

                CheckBox_Light_Device_7.IsEnabled = true;
                CheckBox_Light_Device_7.Visibility = Visibility.Visible;
                CheckBox_Light_Device_7.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[6]);

                label_Light_Device_7.Visibility = Visibility.Visible;
                label_Light_Device_7.Content = Current_Connected_Devices_Model_List[6];
            }
            // Runs after the model list and labels have been rebuilt, so it sees the current set
            // of device names.
            Check_Device_Name_To_Enable_Lighting_Hub_Button();

            if (Is_USB_Plug_Event)
            {
                // On a plug event, each slot's checked state comes from the registry under the
                // device's list name, and the lookup's return value is ignored. For example, with
                // false saved for "GK300" at list index 2, the third checkbox comes back
                // unchecked. Indexes of 7 or more have no checkbox and are skipped.
                for (int i = 0; i < Current_Connected_Devices_Model_List.Count; i++)
                {
                    // Each device starts from on, the same fallback as the enable flags, so a
                    // device with no saved value shows checked.
                    Get_Device_CheckStatus_From_Registry = true;
                    AlririoReadWriteRegistry.AlririoGetDeviceStatus_from_Registry(Current_Connected_Devices_Model_List[i], ref Get_Device_CheckStatus_From_Registry);
                    if (i == 0)
                    {
                        CheckBox_Light_Device_1.IsChecked = Get_Device_CheckStatus_From_Registry;
                    }
                    else if (i == 1)
                    {
                        CheckBox_Light_Device_2.IsChecked = Get_Device_CheckStatus_From_Registry;
                    }
                    else if (i == 2)
                    {
                        CheckBox_Light_Device_3.IsChecked = Get_Device_CheckStatus_From_Registry;
                    }
                    else if (i == 3)
                    {
                        CheckBox_Light_Device_4.IsChecked = Get_Device_CheckStatus_From_Registry;
                    }
                    else if (i == 4)
                    {
                        CheckBox_Light_Device_5.IsChecked = Get_Device_CheckStatus_From_Registry;
                    }
                    else if (i == 5)
                    {
                        CheckBox_Light_Device_6.IsChecked = Get_Device_CheckStatus_From_Registry;
                    }
                    else if (i == 6)
                    {
                        CheckBox_Light_Device_7.IsChecked = Get_Device_CheckStatus_From_Registry;
                    }
                }
            }
            else
            {
                // Without a plug event, every connected device's checkbox is checked, matching the
                // enable flags set to true above.
                for (int i = 0; i < Current_Connected_Devices_Model_List.Count; i++)
                {
                    if (i == 0)
                    {
                        CheckBox_Light_Device_1.IsChecked = true;
                    }
                    else if (i == 1)
                    {
                        CheckBox_Light_Device_2.IsChecked = true;
                    }
                    else if (i == 2)
                    {
                        CheckBox_Light_Device_3.IsChecked = true;
                    }
                    else if (i == 3)
                    {
                        CheckBox_Light_Device_4.IsChecked = true;
                    }
                    else if (i == 4)
                    {
                        CheckBox_Light_Device_5.IsChecked = true;
                    }
                    else if (i == 5)
                    {
                        CheckBox_Light_Device_6.IsChecked = true;
                    }
                    else if (i == 6)
                    {
                        CheckBox_Light_Device_7.IsChecked = true;
                    }
                }
            }

            // The left/right selection buttons appear only when there are more devices than
            // MAX_NUM_OF_UI_SUPPORTED_DEVICES, the same test as the last slot branch above;
            // otherwise they are hidden and disabled.
            if (Alririo_Detect_Lighting_Device.Connected_Device_Number > MAX_NUM_OF_UI_SUPPORTED_DEVICES)
            {
                button_Select_Left.IsEnabled = true;
                button_Select_Left.Visibility = Visibility.Visible;

                button_Select_Right.IsEnabled = true;
                button_Select_Right.Visibility = Visibility.Visible;
            }
            else
            {
                button_Select_Left.IsEnabled = false;
                button_Select_Left.Visibility = Visibility.Hidden;

                button_Select_Right.IsEnabled = false;
                button_Select_Right.Visibility = Visibility.Hidden;
            }

            // With LED control on, apply and brightness are re-enabled and the discard button is
            // disabled. This overrides the disabled state set near the top for the light-off case.
            if (IsEnable_LED_Control == true)
            {
                /* Enable apply button*/
                Apply_Button_Grid.IsEnabled = true;
                Apply_Button_Grid.Opacity = OPACITY_ENABLE_UI;

                /* Disable effect btn*/
                button_Light_Effect_Discard.IsEnabled = false;
                button_Light_Effect_Discard.Opacity = OPACITY_DISABLE_UI;

                // The screen-lighting message starts hidden and is shown again below only when
                // screen mode has no supporting device.
                label_SupportScreenLighting_message.Visibility = Visibility.Hidden;

                /* Enable Brightness*/
                Grid_Brightness_Adjust.IsEnabled = true;
                Grid_Brightness_Adjust.Opacity = OPACITY_ENABLE_UI;

                /* check current support screen lighting */
                if (combobox_Lighting_Mode.SelectedIndex == LIGHTING_MODE_SCREEN)
                {
                    // In screen mode with no connected device supporting screen lighting, apply,
                    // brightness and the screen button are turned off and the message is shown.
                    // With at least one supporting device, the mode image and text return to full
                    // opacity.
                    if (Get_Num_Current_Support_ScreenLighting() == 0)
                    {
                        Apply_Button_Grid.IsEnabled = false;
                        Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;

                        label_SupportScreenLighting_message.Visibility = Visibility.Visible;

                        Grid_Brightness_Adjust.IsEnabled = false;
                        Grid_Brightness_Adjust.Opacity = OPACITY_DISABLE_UI;

                        /* Disable Scree Button*/
                        Grid_Screen_Button.Visibility = Visibility.Hidden;
                        Canvas_Light_Mode_Image.Opacity = OPACITY_DISABLE_UI;
                        TextBlock_light_mode_indroduction.Opacity = OPACITY_DISABLE_UI;
                    }
                    else if (Get_Num_Current_Support_ScreenLighting() > 0)
                    {
                        Canvas_Light_Mode_Image.Opacity = OPACITY_ENABLE_UI;
                        TextBlock_light_mode_indroduction.Opacity = OPACITY_ENABLE_UI;
                    }
                }
            }
            else
            {
                /* disable apply button*/
                Apply_Button_Grid.IsEnabled = false;
                // Without LED control, the apply grid stays disabled whatever devices are
                // connected.
                Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            }

            // Called after every enable flag has been rebuilt, so the supported-function check
            // uses the new device set together with the currently selected effect index.
            Check_Device_Support_Function_To_UI(LightingEffect_combobox.SelectedIndex);

            /* under RGB Lighting mode, the Lighting Effect combo box is only shown while GB100 is enabled */
            if (Current_Select_lighting_mode == LIGHTING_MODE_MUSIC)
            {
                // IsEnable_GB100 is the value just rebuilt above. When GB100 is absent, or
                // disabled in the registry on a plug event, the effect label and combo box are
                // hidden in this mode.
                if (IsEnable_GB100 == true)
                {
                    label_Light_Effect.Visibility = Visibility.Visible;
                    LightingEffect_combobox.Visibility = Visibility.Visible;
                }
                else
                {
                    label_Light_Effect.Visibility = Visibility.Hidden;
                    LightingEffect_combobox.Visibility = Visibility.Hidden;
                }
            }
        }
    }
}
