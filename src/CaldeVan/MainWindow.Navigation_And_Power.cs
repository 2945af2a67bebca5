/*
 * Pages the seven device slots of the main window across the list of connected lighting devices,
 * opens the hub-setting and screen-lighting pages in the main frame, restores the saved basic
 * lighting setup from the registry into the controls, and switches LED control on or off for each
 * device type whose IsEnable_ flag is set. Device_UI_Index is the shared offset into
 * Current_Device_List, Current_Connected_Devices_GUI_Style_List and
 * Current_Connected_Devices_Model_List, so slot k always shows entry Device_UI_Index + k - 1. The
 * on and off paths also send a system broadcast for some device types, and Is_Control_by_BRASAZA
 * records which of the two broadcasts went out last.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

using Microsoft.Win32;

using System.Windows.Navigation;
using System.Management;
using System.Threading;
using GaltaRia;


using Microsoft.Win32.SafeHandles;
using CaldeVan;

namespace CaldeVan
{
    public partial class MainWindow : Window
    {
        ///////////////////////////////////////////////////////////////////////
        //// Determine when to change the device left or right button        //
        ///////////////////////////////////////////////////////////////////////

        private void button_Select_Right_Click(object sender, RoutedEventArgs e)
        {
            // Moves one step only while the offset is below the device count minus
            // MAX_NUM_OF_UI_SUPPORTED_DEVICES; at that bound the click does nothing. For example,
            // were the constant 7 with 9 devices connected, the offset could go 0 to 1 to 2, and
            // at 2 the slots would show entries 2 to 8.
            if (Device_UI_Index < Alririo_Detect_Lighting_Device.Connected_Device_Number - MAX_NUM_OF_UI_SUPPORTED_DEVICES)
            {
                // The offset is raised before any slot is refreshed, so every read below uses the
                // new window of seven entries.
                Device_UI_Index = Device_UI_Index + 1;

                // Each slot's check state is copied from its list entry only when the two differ,
                // so a slot that already matches is left alone and the flag below is not touched
                // for it.
                if (CheckBox_Light_Device_1.IsChecked != Current_Device_List[Device_UI_Index].IsChecked)
                {
                    // IsControl_by_User is cleared right before each assignment made by the code,
                    // so the change is marked as not coming from the user.
                    IsControl_by_User = false;
                    CheckBox_Light_Device_1.IsChecked = Current_Device_List[Device_UI_Index].IsChecked;

                }

                if (CheckBox_Light_Device_2.IsChecked != Current_Device_List[Device_UI_Index + 1].IsChecked)
                {
                    IsControl_by_User = false;
                    CheckBox_Light_Device_2.IsChecked = Current_Device_List[Device_UI_Index + 1].IsChecked;

                }

                if (CheckBox_Light_Device_3.IsChecked != Current_Device_List[Device_UI_Index + 2].IsChecked)
                {
                    IsControl_by_User = false;
                    CheckBox_Light_Device_3.IsChecked = Current_Device_List[Device_UI_Index + 2].IsChecked;

                }
                if (CheckBox_Light_Device_4.IsChecked != Current_Device_List[Device_UI_Index + 3].IsChecked)
                {
                    IsControl_by_User = false;
                    CheckBox_Light_Device_4.IsChecked = Current_Device_List[Device_UI_Index + 3].IsChecked;

                }
                if (CheckBox_Light_Device_5.IsChecked != Current_Device_List[Device_UI_Index + 4].IsChecked)
                {
                    IsControl_by_User = false;
                    CheckBox_Light_Device_5.IsChecked = Current_Device_List[Device_UI_Index + 4].IsChecked;

                }
                if (CheckBox_Light_Device_6.IsChecked != Current_Device_List[Device_UI_Index + 5].IsChecked)
                {
                    IsControl_by_User = false;
                    CheckBox_Light_Device_6.IsChecked = Current_Device_List[Device_UI_Index + 5].IsChecked;

                }
                if (CheckBox_Light_Device_7.IsChecked != Current_Device_List[Device_UI_Index + 6].IsChecked)
                {
                    IsControl_by_User = false;
                    CheckBox_Light_Device_7.IsChecked = Current_Device_List[Device_UI_Index + 6].IsChecked;

                }

                // Style keys and model names are read at the same offsets as the check states, so
                // a slot's look, label and check state always come from the same device entry.
                CheckBox_Light_Device_1.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index]);
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[Device_UI_Index];
                CheckBox_Light_Device_2.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 1]);
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 1];
                CheckBox_Light_Device_3.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 2]);
                label_Light_Device_3.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 2];
                CheckBox_Light_Device_4.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 3]);
                label_Light_Device_4.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 3];
                CheckBox_Light_Device_5.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 4]);
                label_Light_Device_5.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 4];
                CheckBox_Light_Device_6.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 5]);
                label_Light_Device_6.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 5];
                CheckBox_Light_Device_7.Style = (Style)FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 6]);
                label_Light_Device_7.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 6];


                // The supported-function check runs again with the currently selected effect,
                // since the devices on screen have just changed.
                Check_Device_Support_Function_To_UI(LightingEffect_combobox.SelectedIndex);

                // The hub-button check runs last, after the labels hold the new model names.
                Check_Device_Name_To_Enable_Lighting_Hub_Button();


            }

        }

        /// <summary>
        /// Takes its hub name from slot 1's label, exactly as Button_Hub_Setting_1_Click does.
        /// </summary>
        private void Button_Hub_Setting_Click(object sender, RoutedEventArgs e)
        {
            // The hub name is stored in the shared static field before navigating, so it is
            // already set when the hub page is reached.
            Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name = label_Light_Device_1.Content.ToString();
            // The path is relative, so WPF resolves it against the application's own pages and the
            // page is loaded inside frame_main_page.
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Hub_Setting.xaml", UriKind.Relative));

            // The frame is made visible and its built-in back/forward bar is hidden, so only the
            // loaded page is shown.
            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;
        }


        private void Button_Hub_Setting_1_Click(object sender, RoutedEventArgs e)
        {
            Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name = label_Light_Device_1.Content.ToString();
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Hub_Setting.xaml", UriKind.Relative));

            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;

        }
        /// <summary>
        /// Each numbered handler differs only in which slot's label supplies the hub name; slot n's
        /// button passes label n.
        /// </summary>
        private void Button_Hub_Setting_2_Click(object sender, RoutedEventArgs e)
        {
            Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name = label_Light_Device_2.Content.ToString();
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Hub_Setting.xaml", UriKind.Relative));

            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;

        }

        private void Button_Hub_Setting_3_Click(object sender, RoutedEventArgs e)
        {
            Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name = label_Light_Device_3.Content.ToString();
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Hub_Setting.xaml", UriKind.Relative));

            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;

        }

        private void Button_Hub_Setting_4_Click(object sender, RoutedEventArgs e)
        {
            Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name = label_Light_Device_4.Content.ToString();
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Hub_Setting.xaml", UriKind.Relative));

            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;

        }

        private void Button_Hub_Setting_5_Click(object sender, RoutedEventArgs e)
        {
            Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name = label_Light_Device_5.Content.ToString();
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Hub_Setting.xaml", UriKind.Relative));

            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;

        }

        private void Button_Hub_Setting_6_Click(object sender, RoutedEventArgs e)
        {
            Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name = label_Light_Device_6.Content.ToString();
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Hub_Setting.xaml", UriKind.Relative));

            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;

        }

        private void Button_Hub_Setting_7_Click(object sender, RoutedEventArgs e)
        {
            Alririo_Basic_Lighting_Control.Current_Lighting_Hub_Name = label_Light_Device_7.Content.ToString();
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Hub_Setting.xaml", UriKind.Relative));

            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;

        }

        /// <summary>
        /// Same frame steps as the hub handlers, but no device name is stored first.
        /// </summary>
        private void Button_Screen_Settings_Click(object sender, RoutedEventArgs e)
        {
            frame_main_page.NavigationService.Navigate(new Uri("Page\\Screen_Lighting.xaml", UriKind.Relative));

            frame_main_page.Visibility = Visibility.Visible;
            frame_main_page.NavigationUIVisibility = NavigationUIVisibility.Hidden;
        }
        /// <summary>
        /// Returns true only when the basic control values were read. Recent colors are applied
        /// only when both recent-color reads also succeed, and their failure does not change the
        /// return value.
        /// </summary>
        private Boolean Get_Basic_Setting_From_Registry()
        {
            Boolean Is_Get_Recent_Colors = false;
            Boolean Is_Get_Recent_Color_Index = false;
            String Light_Effect = "";
            int Light_Mode = 0;
            int R = 0;
            int G = 0;
            int B = 0;
            int Brightness = 0;
            int Speed = 0;
            // These defaults are used only where the registry call leaves a value unchanged; when
            // the read fails none of them reach the UI.
            int Color_Button = 1;
            int current_color_id = 0;
            // The three arrays are handed over and later read at indexes 0 to 6, so each must hold
            // at least seven entries.
            Is_Get_Recent_Colors = AlririoReadWriteRegistry.Alririo_Get_RecentColor_from_Registry(Recent_R, Recent_G, Recent_B);
            Is_Get_Recent_Color_Index = AlririoReadWriteRegistry.Alririo_Get_Recent_ColorIndex_from_Registry(ref current_color_id);
            // Every value comes back through ref parameters, which is why the locals are set up
            // above.
            Boolean Is_Get_Basic_Control = AlririoReadWriteRegistry.AlririoGetBasicControl_from_Registry(ref Light_Effect, ref Light_Mode, ref R, ref G, ref B, ref Brightness, ref Speed, ref Color_Button);
            if (Is_Get_Basic_Control)
            {
                // The sliders are set first and the applied levels are then read back from them,
                // so those levels hold the value the slider actually accepted; WPF range controls
                // coerce a value into their Minimum to Maximum range.
                slider_Brightness.Value = Brightness;
                slider_Speed.Value = Speed;
                Current_Apply_brightness_level = slider_Brightness.Value;
                Current_Apply_speed_level = slider_Speed.Value;
                Current_Apply_basic_light_effect = Light_Mode;
                // Light_Mode is used as a combo box index, so the effect order in the combo box
                // has to match the stored mode numbers.
                LightingEffect_combobox.SelectedIndex = Light_Mode;
                Current_Apply_Color_Button = Color_Button;
                if (Is_Get_Recent_Colors && Is_Get_Recent_Color_Index)
                {



                    // The (byte) casts keep only the low 8 bits of each int, so a stored 256 would
                    // become 0. Alpha is fixed at 255, fully opaque. The brushes replace the
                    // window resources under keys Recent_Color1 to Recent_Color7.
                    this.Resources["Recent_Color1"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[0], (byte)Recent_G[0], (byte)Recent_B[0]));
                    this.Resources["Recent_Color2"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[1], (byte)Recent_G[1], (byte)Recent_B[1]));
                    this.Resources["Recent_Color3"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[2], (byte)Recent_G[2], (byte)Recent_B[2]));
                    this.Resources["Recent_Color4"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[3], (byte)Recent_G[3], (byte)Recent_B[3]));
                    this.Resources["Recent_Color5"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[4], (byte)Recent_G[4], (byte)Recent_B[4]));
                    this.Resources["Recent_Color6"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[5], (byte)Recent_G[5], (byte)Recent_B[5]));
                    this.Resources["Recent_Color7"] = new SolidColorBrush(Color.FromArgb(255, (byte)Recent_R[6], (byte)Recent_G[6], (byte)Recent_B[6]));
                    // The stored index counts how many recent-color slots are in use.
                    current_recent_color_index = current_color_id;
                    //// for fixing  show wrong button at first recent color ///
                    Color_Button1_Recent.IsEnabled = false;
                    Color_Button2_Recent.IsEnabled = false;
                    Color_Button3_Recent.IsEnabled = false;
                    Color_Button4_Recent.IsEnabled = false;
                    Color_Button5_Recent.IsEnabled = false;
                    Color_Button6_Recent.IsEnabled = false;
                    Color_Button7_Recent.IsEnabled = false;

                    // Enables the first N recent buttons, where N is the stored index. For
                    // example, 3 enables buttons 1 to 3 and leaves 4 to 7 disabled. Any value
                    // outside 1 to 7, including 0, leaves all seven disabled.
                    if (current_recent_color_index == 1)
                    {
                        Color_Button1_Recent.IsEnabled = true;
                    }
                    else if (current_recent_color_index == 2)
                    {
                        Color_Button1_Recent.IsEnabled = true;
                        Color_Button2_Recent.IsEnabled = true;


                    }
                    else if (current_recent_color_index == 3)
                    {
                        Color_Button1_Recent.IsEnabled = true;
                        Color_Button2_Recent.IsEnabled = true;
                        Color_Button3_Recent.IsEnabled = true;

                    }
                    else if (current_recent_color_index == 4)
                    {
                        Color_Button1_Recent.IsEnabled = true;
                        Color_Button2_Recent.IsEnabled = true;
                        Color_Button3_Recent.IsEnabled = true;
                        Color_Button4_Recent.IsEnabled = true;

                    }
                    else if (current_recent_color_index == 5)
                    {
                        Color_Button1_Recent.IsEnabled = true;
                        Color_Button2_Recent.IsEnabled = true;
                        Color_Button3_Recent.IsEnabled = true;
                        Color_Button4_Recent.IsEnabled = true;
                        Color_Button5_Recent.IsEnabled = true;

                    }
                    else if (current_recent_color_index == 6)
                    {
                        Color_Button1_Recent.IsEnabled = true;
                        Color_Button2_Recent.IsEnabled = true;
                        Color_Button3_Recent.IsEnabled = true;
                        Color_Button4_Recent.IsEnabled = true;
                        Color_Button5_Recent.IsEnabled = true;
                        Color_Button6_Recent.IsEnabled = true;

                    }
                    else if (current_recent_color_index == 7)
                    {
                        Color_Button1_Recent.IsEnabled = true;
                        Color_Button2_Recent.IsEnabled = true;
                        Color_Button3_Recent.IsEnabled = true;
                        Color_Button4_Recent.IsEnabled = true;
                        Color_Button5_Recent.IsEnabled = true;
                        Color_Button6_Recent.IsEnabled = true;
                        Color_Button7_Recent.IsEnabled = true;
                    }
                }

                // The first ID that equals the stored button number gets checked. When none
                // matches, no color button is checked here. A recent button can be checked even
                // while it is disabled above.
                if (Current_Apply_Color_Button == Color_Button1_ID)
                {
                    Color_Button1.IsChecked = true;

                }
                else if (Current_Apply_Color_Button == Color_Button2_ID)
                {
                    Color_Button2.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button3_ID)
                {
                    Color_Button3.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button4_ID)
                {
                    Color_Button4.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button5_ID)
                {
                    Color_Button5.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button6_ID)
                {
                    Color_Button6.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button7_ID)
                {
                    Color_Button7.IsChecked = true;
                }

                else if (Current_Apply_Color_Button == Color_Button1_Recent_ID)
                {
                    Color_Button1_Recent.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button2_Recent_ID)
                {
                    Color_Button2_Recent.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button3_Recent_ID)
                {
                    Color_Button3_Recent.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button4_Recent_ID)
                {
                    Color_Button4_Recent.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button5_Recent_ID)
                {
                    Color_Button5_Recent.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button6_Recent_ID)
                {
                    Color_Button6_Recent.IsChecked = true;
                }
                else if (Current_Apply_Color_Button == Color_Button7_Recent_ID)
                {
                    Color_Button7_Recent.IsChecked = true;
                }

                // Runs after the check states are restored, so the current color is read from the
                // selection that was just made.
                Get_Current_Color_Setting_from_UI();
            }

            return Is_Get_Basic_Control;
        }
        /// <summary>
        /// Turns on every device type whose flag is set, then enables the mode and brightness
        /// panels and pushes the current settings out.
        /// </summary>
        private void turn_on_LED_control()
        {
            // Both flags are set before any device call, so code run during the steps below
            // already sees LED control as on.
            IsEnable_LED_Control = true;
            Is_Toggle_LED_OnOff_Checked_Event = true;

            // Background_Grid is enabled only inside a device branch, so with no device flag set
            // it keeps whatever state it had.
            if (IsEnable_GB100)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;

            }
            if (IsEnable_X35)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_X35);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
            }

            if (IsEnable_GH300)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GH300);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
            }

            if (IsEnable_GM310)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GM310);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
                // For GM310, GM300 and GK300 the Alririo-side broadcast follows the enable, and it
                // is sent once for each of these types that is set.
                Device_Control_by_Alririo();


            }

            if (IsEnable_GM300)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GM300);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
                Device_Control_by_Alririo();


            }

            if (IsEnable_GK300)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_K92);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
                Device_Control_by_Alririo();


            }
            if (IsEnable_GB300)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GB300);
                // For GB300 there is a 5 ms pause between the enable call and the Tx/Rx switch
                // call, so the switch is never sent in the same instant as the enable.
                Thread.Sleep(5);
                LED_Control_API.Alririo_Tx_Rx_Switch(1, 0);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
            }

            if (IsEnable_CG437K)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_CG437K);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
            }

            if(IsEnable_XBXV273U)
            {
                Basic_Lighting_Control.Enable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_XV273U);
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
            }


            // These two panels are enabled whether or not any device flag was set.
            Mode_Change_Grid.IsEnabled = true;
            Mode_Change_Grid.Opacity = OPACITY_ENABLE_UI;

            Grid_Brightness_Adjust.IsEnabled = true;
            Grid_Brightness_Adjust.Opacity = OPACITY_ENABLE_UI;

            // The Apply panel starts disabled, because the current settings are sent just below
            // and there is nothing left to apply.
            Apply_Button_Grid.IsEnabled = false;
            Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            // The lighting mode is set before the settings are applied, so the apply step uses the
            // chosen mode.
            Set_current_Lighting_Mode_Function();
            Apply_Current_Setting_to_Connected_Devices();

        }

        /// <summary>
        /// Stops all running effect sources first, then disables each flagged device type, then
        /// disables every control panel, whatever flags are set.
        /// </summary>
        private void turn_off_LED_control()
        {
            // The flag is cleared before the effect sources stop, so any code that checks it while
            // they shut down sees control as off.
            IsEnable_LED_Control = false;
            // Keyboard/mouse effects, audio spectrum capture, music sync threads, DXGI histogram
            // processing and the named-pipe control are all stopped before any device is disabled.
            _Alririo_KB_Mouse_LightEffect.Stop_Light_Proc();
            _Alririo_Audio_Spectrum_Analyzer_API.Alririo_Stop_Audio_Spectrum_Capture();
            _Alririo_Music_Sync.All_Sync_Music_Control_Thread_Stop();
            DXGI_Histogram.Disable_DXGI_Process();


            Alririo_NamePiped_API.Stop_Lighting_Control_Proc();
            // Waits 10 ms after stopping the pipe control before the per-device disable calls.
            Thread.Sleep(10);
            // Each device type is disabled in the same order in which turn_on_LED_control enables
            // it.
            if (IsEnable_GB100)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_LUMIC);

            }
            if (IsEnable_X35)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_X35);

            }

            if (IsEnable_GH300)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GH300);

            }

            if (IsEnable_GM310)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GM310);
                // Hands control of this device type back through the broadcast;
                // Device_Controlled_by_BRASAZA sends only once while the flag is already set, so
                // several device types still produce a single message.
                Device_Controlled_by_BRASAZA();

            }

            if (IsEnable_GM300)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GM300);
                Device_Controlled_by_BRASAZA();

            }

            if (IsEnable_GK300)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_K92);
                Device_Controlled_by_BRASAZA();

            }
            if (IsEnable_GB300)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_GB300);

            }

            if (IsEnable_CG437K)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_CG437K);
            }

            if(IsEnable_XBXV273U)
            {
                Basic_Lighting_Control.Disable_Basic_Lighting_Control(AlririoMainLightingApplication.LIGHTING_DEVICE_XV273U);
            }
            // Unlike the on path, these panels are disabled without checking any device flag.
            Background_Grid.IsEnabled = false;
            Background_Grid.Opacity = OPACITY_DISABLE_UI;

            Mode_Change_Grid.IsEnabled = false;
            Mode_Change_Grid.Opacity = OPACITY_DISABLE_UI;

            Grid_Brightness_Adjust.IsEnabled = false;
            Grid_Brightness_Adjust.Opacity = OPACITY_DISABLE_UI;

            Apply_Button_Grid.IsEnabled = false;
            Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            // The flag is set to true here as well, just as in turn_on_LED_control, so both paths
            // leave it set.
            Is_Toggle_LED_OnOff_Checked_Event = true;
        }


        /// <summary>
        /// Broadcasts with parameter 0 on every call and clears Is_Control_by_BRASAZA, so the next
        /// hand-back will be sent.
        /// </summary>
        private void Device_Control_by_Alririo()
        {
            Alririo_Handle_Message.BroadcastSystemMessage(16, ref Alririo_Handle_Message.Alririo_dwRecipients, Alririo_Handle_Message.ALRIRIO_SEND_TO_BRASAZA_MESSAGE, 1 /*Alririo*/, 0 /*Not control by ACRX*/);
            Is_Control_by_BRASAZA = false;
        }

        /// <summary>
        /// Sends the hand-back broadcast with last parameter 1 only when the flag is clear, then
        /// always sets it. Traced: after an enable for GM310, the flag is false, so the next call
        /// sends and sets it; a second call then sends nothing until Device_Control_by_Alririo
        /// clears it again.
        /// </summary>
        private void Device_Controlled_by_BRASAZA()
        {
            if (!Is_Control_by_BRASAZA)
            {
                Alririo_Handle_Message.BroadcastSystemMessage(16, ref Alririo_Handle_Message.Alririo_dwRecipients, Alririo_Handle_Message.ALRIRIO_SEND_TO_BRASAZA_MESSAGE, 1 /*Alririo*/, 1 /*control by BRASAZA*/);
            }
            // The flag is set even when nothing was sent, so it always shows that the last call
            // here or in Device_Control_by_Alririo was a hand-back.
            Is_Control_by_BRASAZA = true;
        }

        /// <summary>
        /// Resets all seven device slots to an empty, hidden, disabled state, together with the
        /// not-supported markers, the left/right paging buttons and the hub buttons.
        /// </summary>
        private void Hide_Device_Status_UI()
        {
            CheckBox_Light_Device_1.IsEnabled = false;
            CheckBox_Light_Device_2.IsEnabled = false;
            CheckBox_Light_Device_3.IsEnabled = false;
            CheckBox_Light_Device_4.IsEnabled = false;
            CheckBox_Light_Device_5.IsEnabled = false;
            CheckBox_Light_Device_6.IsEnabled = false;
            CheckBox_Light_Device_7.IsEnabled = false;


            CheckBox_Light_Device_1.Visibility = Visibility.Hidden;
            CheckBox_Light_Device_2.Visibility = Visibility.Hidden;
            CheckBox_Light_Device_3.Visibility = Visibility.Hidden;
            CheckBox_Light_Device_4.Visibility = Visibility.Hidden;
            CheckBox_Light_Device_5.Visibility = Visibility.Hidden;
            CheckBox_Light_Device_6.Visibility = Visibility.Hidden;
            CheckBox_Light_Device_7.Visibility = Visibility.Hidden;
            label_Light_Device_1.Visibility = Visibility.Hidden;
            label_Light_Device_2.Visibility = Visibility.Hidden;
            label_Light_Device_3.Visibility = Visibility.Hidden;
            label_Light_Device_4.Visibility = Visibility.Hidden;
            label_Light_Device_5.Visibility = Visibility.Hidden;
            label_Light_Device_6.Visibility = Visibility.Hidden;
            label_Light_Device_7.Visibility = Visibility.Hidden;


            // With the text cleared, a later read of a label's Content, as the hub-setting
            // handlers do, gets an empty string and not the name of a device shown earlier.
            label_Light_Device_1.Content = "";
            label_Light_Device_2.Content = "";
            label_Light_Device_3.Content = "";
            label_Light_Device_4.Content = "";
            label_Light_Device_5.Content = "";
            label_Light_Device_6.Content = "";
            label_Light_Device_7.Content = "";

            Canvas_Device_Not_Support_1.Visibility = Visibility.Hidden;
            Canvas_Device_Not_Support_2.Visibility = Visibility.Hidden;
            Canvas_Device_Not_Support_3.Visibility = Visibility.Hidden;
            Canvas_Device_Not_Support_4.Visibility = Visibility.Hidden;
            Canvas_Device_Not_Support_5.Visibility = Visibility.Hidden;
            Canvas_Device_Not_Support_6.Visibility = Visibility.Hidden;
            Canvas_Device_Not_Support_7.Visibility = Visibility.Hidden;

            Label_Device_Not_Support_1.Visibility = Visibility.Hidden;
            Label_Device_Not_Support_2.Visibility = Visibility.Hidden;
            Label_Device_Not_Support_3.Visibility = Visibility.Hidden;
            Label_Device_Not_Support_4.Visibility = Visibility.Hidden;
            Label_Device_Not_Support_5.Visibility = Visibility.Hidden;
            Label_Device_Not_Support_6.Visibility = Visibility.Hidden;
            Label_Device_Not_Support_7.Visibility = Visibility.Hidden;
            // The paging buttons are both disabled and hidden, so a hidden button cannot be
            // triggered to change Device_UI_Index.
            button_Select_Left.IsEnabled = false;
            button_Select_Left.Visibility = Visibility.Hidden;
            button_Select_Right.IsEnabled = false;
            button_Select_Right.Visibility = Visibility.Hidden;

            // The hub buttons are only hidden; their IsEnabled state is not changed here.
            button_Hub_Setting_1.Visibility = Visibility.Hidden;
            button_Hub_Setting_2.Visibility = Visibility.Hidden;
            button_Hub_Setting_3.Visibility = Visibility.Hidden;
            button_Hub_Setting_4.Visibility = Visibility.Hidden;
            button_Hub_Setting_5.Visibility = Visibility.Hidden;
            button_Hub_Setting_6.Visibility = Visibility.Hidden;
            button_Hub_Setting_7.Visibility = Visibility.Hidden;


        }


    }

}
