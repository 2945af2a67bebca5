/*
 * Lighting-device detection runs on a BackgroundWorker, and the device UI is refreshed once that
 * run completes. The main method here switches the window between four lighting modes by reading
 * combobox_Lighting_Mode, showing or hiding panels for the chosen mode, and deciding whether the
 * Apply and Discard controls are usable. Screen mode depends on a count of supported devices and
 * enabled hub ports, which is read again from the registry each time it is needed. For basic
 * effects, rows whose label text names an unsupported model are greyed out; the caller resets
 * every row before those rows are marked. Hub setting buttons are shown only on rows whose label
 * matches one of the hub model names used as registry keys in the count.
 */
using System.Windows;
using System.ComponentModel;
using System;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Management;

namespace CaldeVan
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Starts device detection in the background. If the worker is still busy, the call does
        /// nothing more: no second run is queued, and the running one will still refresh the UI
        /// when it finishes.
        /// </summary>
        private void Background_Detect_Lighting_Device()
        {
            // Handlers are attached before RunWorkerAsync, so the completion handler is in place
            // when the run finishes. They are detached first, so a later call leaves one of each.
            background_Detect_Lighting_Device.DoWork -= background_Detect_Lighting_Device_working;
            background_Detect_Lighting_Device.RunWorkerCompleted -= background_Detect_Lighting_Device_WorkerCompleted;
            background_Detect_Lighting_Device.DoWork += background_Detect_Lighting_Device_working;
            background_Detect_Lighting_Device.RunWorkerCompleted += background_Detect_Lighting_Device_WorkerCompleted;
            background_Detect_Lighting_Device.WorkerSupportsCancellation = true;

            // RunWorkerAsync throws InvalidOperationException on a busy BackgroundWorker, so
            // repeated calls while a scan is running must pass through this guard.
            if (background_Detect_Lighting_Device.IsBusy != true)
            {
                background_Detect_Lighting_Device.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch window controls; all UI work is left
        /// to the completion handler. Cancellation is checked only once, before detection starts,
        /// so once the detection call has begun it runs to the end.
        /// </summary>
        private void background_Detect_Lighting_Device_working(object sender, DoWorkEventArgs e)
        {
            if (background_Detect_Lighting_Device.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                GaltaRia.Alririo_Detect_Lighting_Device.Do_All_Lighting_Device_Detection();
            }
        }

        /// <summary>
        /// Because the worker is started from the window's thread, this handler is raised back on
        /// that thread, which is why the UI update can be done here.
        /// </summary>
        private void background_Detect_Lighting_Device_WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is false when DoWork finished normally and also when it threw, since an
            // exception is reported through e.Error instead. In both cases the device UI update
            // still runs.
            if (e.Cancelled == false)
            {
                Do_Lighting_Device_UI_Update(false);
            }
        }

        private void Get_Previous_Color_Setting(int device_type)
        {
            switch (device_type)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Counts how many screen-lighting targets are available. GB100, GB300 and X35 add one each
        /// when enabled. GH300 and CG437K add one for each enabled port out of four, and XBXV273U
        /// counts only ports 2 and 3. For example, GB100 plus a GH300 with ports 1 and 3 enabled
        /// gives 1 + 2 = 3. The result is 0 when no flag is set. The registry is read again on
        /// every call.
        /// </summary>
        private int Get_Num_Current_Support_ScreenLighting()
        {
            int return_value = 0;
            if (IsEnable_GB100)
                return_value++;
            if (IsEnable_GB300)
                return_value++;
            if (IsEnable_X35)
                return_value++;
            if (IsEnable_GH300)
            {
                // The hub's port status is looked up under its model name before its port flags
                // are tested. The same literal is matched against the device labels when the hub
                // setting buttons are shown.
                Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry("GH300");

                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled)
                    return_value++;
                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled)
                    return_value++;
                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled)
                    return_value++;
                if (GaltaRia.Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled)
                    return_value++;
            }
            if (IsEnable_CG437K)
            {
                Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry("CG437K P");

                if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled)
                    return_value++;
                if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled)
                    return_value++;
                if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled)
                    return_value++;
                if (GaltaRia.Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled)
                    return_value++;
            }
            if (IsEnable_XBXV273U)
            {
                // This hub is looked up by the model-name constant from the device table, not by a
                // literal. The same constant decides whether its hub setting button is shown.
                Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry(GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0);

                if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled)
                    return_value++;
                if (GaltaRia.Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled)
                    return_value++;
            }

            return return_value;
        }

        /// <summary>
        /// Lays out the window for the mode selected in combobox_Lighting_Mode and records that
        /// choice in Current_Select_lighting_mode. If the index matches none of the four mode
        /// constants, no branch runs and the recorded selection keeps its old value, but the
        /// brightness and Apply logic at the end still runs.
        /// </summary>
        private void Set_current_Lighting_Mode_Function()
        {
            // Both warnings are hidden up front, so only the unsupported screen-mode path below
            // can show them again.
            label_SupportWin10_message.Visibility = Visibility.Hidden;
            label_SupportScreenLighting_message.Visibility = Visibility.Hidden;

            // Basic mode re-runs the per-device support check for the current effect. That check
            // resets every row and then marks the unsupported ones, so the overlays are correct
            // for basic effects.
            if (combobox_Lighting_Mode.SelectedIndex == LIGHTING_MODE_BASIC)
            {
                Check_Device_Support_Function_To_UI(LightingEffect_combobox.SelectedIndex);

                Current_Select_lighting_mode = LIGHTING_MODE_BASIC;

                Basic_Color_Control_Grid.Visibility = Visibility.Visible;
                Basic_Speed_Control_Grid.Visibility = Visibility.Visible;
                Basic_Direction_Control_Grid.Visibility = Visibility.Visible;

                Canvas_Light_Mode_Image.Visibility = Visibility.Hidden;

                TextBlock_light_mode_indroduction.Visibility = Visibility.Hidden;

                label_Light_Effect.Visibility = Visibility.Visible;
                LightingEffect_combobox.Visibility = Visibility.Visible;

                // The effect list is filled with basic-effect names in the current language. The
                // music branch fills the same combobox with its own list.
                Alririo_Set_Basic_Light_Effect_List_Language();

                Grid_Music_Style_Combobox.Visibility = Visibility.Hidden;

                Grid_Game_Button.Visibility = Visibility.Hidden;

                Grid_Screen_Button.Visibility = Visibility.Hidden;

                Grid_Brightness_Adjust.Visibility = Visibility.Visible;
            }
            else if (combobox_Lighting_Mode.SelectedIndex == LIGHTING_MODE_MUSIC)
            {
                // A chained assignment: each assignment yields the assigned value, so all seven
                // unsupported overlays are hidden. The marks only apply to basic effects.
                Canvas_Device_Not_Support_1.Visibility =
                Canvas_Device_Not_Support_2.Visibility =
                Canvas_Device_Not_Support_3.Visibility =
                Canvas_Device_Not_Support_4.Visibility =
                Canvas_Device_Not_Support_5.Visibility =
                Canvas_Device_Not_Support_6.Visibility =
                Canvas_Device_Not_Support_7.Visibility = Visibility.Hidden;

                Current_Select_lighting_mode = LIGHTING_MODE_MUSIC;

                Basic_Color_Control_Grid.Visibility =
                Basic_Speed_Control_Grid.Visibility =
                Basic_Direction_Control_Grid.Visibility = Visibility.Hidden;

                Canvas_Light_Mode_Image.Visibility = Visibility.Visible;

                // A new brush and bitmap are built each time the mode is chosen. The pack URI
                // loads the image as a resource of the application assembly.
                ImageBrush brush_image = new ImageBrush();

                brush_image.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/UI/Background/music_bg.png"));
                Canvas_Light_Mode_Image.Background = brush_image;

                Canvas_Light_Mode_Image.Opacity = OPACITY_ENABLE_UI;


                // The resource key must exist. A missing key gives null from the indexer, and
                // ToString on it would throw.
                TextBlock_light_mode_indroduction.Text = this.Resources["Music_Indroduction"].ToString();
                TextBlock_light_mode_indroduction.Visibility = Visibility.Visible;
                TextBlock_light_mode_indroduction.Opacity = OPACITY_ENABLE_UI;

                // In music mode the effect combobox is offered only when a GB100 is enabled.
                // Otherwise the label and combobox are hidden.
                if (IsEnable_GB100)
                {
                    label_Light_Effect.Visibility = Visibility.Visible;
                    LightingEffect_combobox.Visibility = Visibility.Visible;
                }
                else
                {
                    label_Light_Effect.Visibility = Visibility.Hidden;
                    LightingEffect_combobox.Visibility = Visibility.Hidden;
                }
                Alririo_Set_Music_LightBar_Effect_List_Language();
                Alririo_Set_Music_Style_List_Language();

                // The nine enable flags are copied by value into the music sync object. A later
                // change to an IsEnable flag is not seen there until this branch runs again.
                _Alririo_Music_Sync.Enable_GB100 = IsEnable_GB100;
                _Alririo_Music_Sync.Enable_GK300 = IsEnable_GK300;
                _Alririo_Music_Sync.Enable_GM310 = IsEnable_GM310;
                _Alririo_Music_Sync.Enable_GH300 = IsEnable_GH300;
                _Alririo_Music_Sync.Enable_GM300 = IsEnable_GM300;
                _Alririo_Music_Sync.Enable_X35 = IsEnable_X35;
                _Alririo_Music_Sync.Enable_GB300 = IsEnable_GB300;
                _Alririo_Music_Sync.Enable_CG437K = IsEnable_CG437K;
                _Alririo_Music_Sync.Enable_XBXV273U = IsEnable_XBXV273U;

                Grid_Game_Button.Visibility = Visibility.Hidden;

                Grid_Screen_Button.Visibility = Visibility.Hidden;

                Grid_Brightness_Adjust.Visibility = Visibility.Visible;
            }
            else if (combobox_Lighting_Mode.SelectedIndex == LIGHTING_MODE_SCREEN)
            {
                // Screen mode is usable only on Windows 10 and with at least one counted device or
                // hub port. For example, Windows 10 with only a GM300 gives a count of 0 and takes
                // the dimmed path below.
                if ( (IsWindows10) && (Get_Num_Current_Support_ScreenLighting() != 0))
                {
                    Canvas_Device_Not_Support_1.Visibility =
                    Canvas_Device_Not_Support_2.Visibility =
                    Canvas_Device_Not_Support_3.Visibility =
                    Canvas_Device_Not_Support_4.Visibility =
                    Canvas_Device_Not_Support_5.Visibility =
                    Canvas_Device_Not_Support_6.Visibility =
                    Canvas_Device_Not_Support_7.Visibility = Visibility.Hidden;

                    Current_Select_lighting_mode = LIGHTING_MODE_SCREEN;

                    Basic_Color_Control_Grid.Visibility =
                    Basic_Speed_Control_Grid.Visibility =
                    Basic_Direction_Control_Grid.Visibility = Visibility.Hidden;

                    ImageBrush brush_image = new ImageBrush();

                    brush_image.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/UI/Background/screen_bg.png"));
                    Canvas_Light_Mode_Image.Background = brush_image;

                    Canvas_Light_Mode_Image.Visibility = Visibility.Visible;

                    Canvas_Light_Mode_Image.Opacity = OPACITY_ENABLE_UI;

                    TextBlock_light_mode_indroduction.Text = this.Resources["Screen_Introduction"].ToString();
                    TextBlock_light_mode_indroduction.Visibility = Visibility.Visible;
                    TextBlock_light_mode_indroduction.Opacity = OPACITY_ENABLE_UI;

                    label_Light_Effect.Visibility = Visibility.Hidden;
                    LightingEffect_combobox.Visibility = Visibility.Hidden;

                    Grid_Music_Style_Combobox.Visibility = Visibility.Hidden;

                    Grid_Game_Button.Visibility = Visibility.Hidden;

                    // The screen button appears only when screen mode is the mode currently
                    // applied, not merely selected. Otherwise its visibility is left as the
                    // earlier branch set it.
                    if (Current_Apply_lighting_mode == LIGHTING_MODE_SCREEN)
                    {
                        Grid_Screen_Button.Visibility = Visibility.Visible;
                    }

                    Grid_Brightness_Adjust.Visibility = Visibility.Visible;
                }
                else
                {
                    // Both warnings can show at once when the system is not Windows 10 and no
                    // devices are counted.
                    if (!IsWindows10)
                    {
                        label_SupportWin10_message.Visibility = Visibility.Visible;
                    }

                    // This calls the counting method again, which reads the registry a second time
                    // instead of reusing the earlier result.
                    if (Get_Num_Current_Support_ScreenLighting() == 0)
                    {
                        label_SupportScreenLighting_message.Visibility = Visibility.Visible;
                    }

                    Canvas_Device_Not_Support_1.Visibility =
                    Canvas_Device_Not_Support_2.Visibility =
                    Canvas_Device_Not_Support_3.Visibility =
                    Canvas_Device_Not_Support_4.Visibility =
                    Canvas_Device_Not_Support_5.Visibility =
                    Canvas_Device_Not_Support_6.Visibility =
                    Canvas_Device_Not_Support_7.Visibility = Visibility.Hidden;

                    // The selection is still recorded as screen mode even though it cannot be
                    // used. The Apply logic below then disables Apply for this case.
                    Current_Select_lighting_mode = LIGHTING_MODE_SCREEN;

                    Basic_Color_Control_Grid.Visibility =
                    Basic_Speed_Control_Grid.Visibility =
                    Basic_Direction_Control_Grid.Visibility = Visibility.Hidden;

                    ImageBrush brush_image = new ImageBrush();

                    brush_image.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/UI/Background/screen_bg.png"));
                    Canvas_Light_Mode_Image.Background = brush_image;

                    Canvas_Light_Mode_Image.Visibility = Visibility.Visible;

                    // The same layout as the supported path, but dimmed to OPACITY_DISABLE_UI to
                    // show that the mode is unavailable.
                    Canvas_Light_Mode_Image.Opacity = OPACITY_DISABLE_UI;

                    TextBlock_light_mode_indroduction.Text = this.Resources["Screen_Introduction"].ToString();
                    TextBlock_light_mode_indroduction.Visibility = Visibility.Visible;
                    TextBlock_light_mode_indroduction.Opacity = OPACITY_DISABLE_UI;

                    label_Light_Effect.Visibility = Visibility.Hidden;
                    LightingEffect_combobox.Visibility = Visibility.Hidden;

                    Grid_Music_Style_Combobox.Visibility = Visibility.Hidden;

                    Grid_Game_Button.Visibility = Visibility.Hidden;

                    // When screen mode is the applied mode but is no longer supported, its button
                    // is hidden.
                    if (Current_Apply_lighting_mode == LIGHTING_MODE_SCREEN)
                    {
                        Grid_Screen_Button.Visibility = Visibility.Hidden;
                    }

                    Grid_Brightness_Adjust.Visibility = Visibility.Visible;
                }

            }
            else if (combobox_Lighting_Mode.SelectedIndex == LIGHTING_MODE_GAME)
            {
                Canvas_Device_Not_Support_1.Visibility =
                Canvas_Device_Not_Support_2.Visibility =
                Canvas_Device_Not_Support_3.Visibility =
                Canvas_Device_Not_Support_4.Visibility =
                Canvas_Device_Not_Support_5.Visibility =
                Canvas_Device_Not_Support_6.Visibility =
                Canvas_Device_Not_Support_7.Visibility = Visibility.Hidden;

                Current_Select_lighting_mode = LIGHTING_MODE_GAME;

                Basic_Color_Control_Grid.Visibility =
                Basic_Speed_Control_Grid.Visibility =
                Basic_Direction_Control_Grid.Visibility = Visibility.Hidden;

                ImageBrush brush_image = new ImageBrush();

                brush_image.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/UI/Background/game_bg.png"));
                Canvas_Light_Mode_Image.Background = brush_image;

                Canvas_Light_Mode_Image.Visibility = Visibility.Visible;

                Canvas_Light_Mode_Image.Opacity = OPACITY_ENABLE_UI;


                TextBlock_light_mode_indroduction.Text = this.Resources["Game_Indroduction"].ToString();
                TextBlock_light_mode_indroduction.Visibility = Visibility.Visible;
                TextBlock_light_mode_indroduction.Opacity = OPACITY_ENABLE_UI;

                label_Light_Effect.Visibility = Visibility.Hidden;
                LightingEffect_combobox.Visibility = Visibility.Hidden;

                Grid_Music_Style_Combobox.Visibility = Visibility.Hidden;

                // As in screen mode, the game button is shown only when game mode is the applied
                // one.
                if (Current_Apply_lighting_mode == LIGHTING_MODE_GAME)
                {
                    Grid_Game_Button.Visibility = Visibility.Visible;
                }

                Grid_Screen_Button.Visibility = Visibility.Hidden;

                // This variable is filled through ref by the install lookup; only the returned
                // flag is used afterwards.
                string registry_install_path = null;

                // The install result is stored in a static flag on Alririo_Game_Sync, so other
                // code reading that flag sees the state found at this latest mode switch.
                GaltaRia.Alririo_Game_Sync.IsInstalled_CaldeVan = GaltaRia.AlririoReadWriteRegistry.IsApplicationInstalled(GaltaRia.Alririo_Game_Sync.APP_CALDEVAN_NAME, ref registry_install_path);

                // The button caption is chosen from whether the application is installed. If the
                // resource key is missing, the button keeps its previous content.
                if (!GaltaRia.Alririo_Game_Sync.IsInstalled_CaldeVan)
                {
                    if (this.Resources["Install_Overwolf"] != null)
                        Button_Install_Overwolf.Content = this.Resources["Install_Overwolf"].ToString();
                }
                else
                {
                    if (this.Resources["Launch_Overwolf"] != null)
                        Button_Install_Overwolf.Content = this.Resources["Launch_Overwolf"].ToString();
                }

                // Game mode is the only mode that hides the brightness control.
                Grid_Brightness_Adjust.Visibility = Visibility.Hidden;
            }

            // Brightness is re-enabled after every mode switch. The unsupported screen case below
            // is the only place that disables it again.
            Grid_Brightness_Adjust.IsEnabled = true;
            Grid_Brightness_Adjust.Opacity = OPACITY_ENABLE_UI;

            // Apply is offered only when the selected mode differs from the applied one and the
            // call was not caused by the LED on/off toggle. For example, with MUSIC applied and
            // GAME selected, this branch is entered; selecting MUSIC again goes to the else branch
            // and disables Apply.
            if ((Is_Toggle_LED_OnOff_Checked_Event == false) && (Current_Apply_lighting_mode != Current_Select_lighting_mode))
            {
                // This support test is not tied to the selected mode. When Windows 10 and at least
                // one counted device are present, Apply and Discard are enabled for any mode
                // change.
                if ((IsWindows10) && (Get_Num_Current_Support_ScreenLighting() != 0))
                {
                    Apply_Button_Grid.IsEnabled = true;
                    Apply_Button_Grid.Opacity = OPACITY_ENABLE_UI;
                    Apply_Button_Grid.Visibility = Visibility.Visible;

                    button_Light_Effect_Discard.IsEnabled = true;
                    button_Light_Effect_Discard.Opacity = OPACITY_ENABLE_UI;
                }
                else
                {
                    // Without screen-lighting support, only a change to screen mode is blocked.
                    // Apply stays visible but disabled, brightness is disabled, and the Discard
                    // button is left as it was.
                    if (combobox_Lighting_Mode.SelectedIndex == LIGHTING_MODE_SCREEN)
                    {
                        Apply_Button_Grid.IsEnabled = false;
                        Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
                        Apply_Button_Grid.Visibility = Visibility.Visible;

                        Grid_Brightness_Adjust.IsEnabled = false;
                        Grid_Brightness_Adjust.Opacity = OPACITY_DISABLE_UI;
                    }
                    else
                    {
                        // Basic, music and game modes do not depend on screen support, so Apply
                        // and Discard stay usable for them.
                        Apply_Button_Grid.IsEnabled = true;
                        Apply_Button_Grid.Opacity = OPACITY_ENABLE_UI;
                        Apply_Button_Grid.Visibility = Visibility.Visible;

                        button_Light_Effect_Discard.IsEnabled = true;
                        button_Light_Effect_Discard.Opacity = OPACITY_ENABLE_UI;
                    }
                }
            }
            else
            {
                // Nothing to apply: the selection equals the applied mode, or the change came from
                // the LED toggle. The Discard button is not changed here.
                Apply_Button_Grid.IsEnabled = false;
                Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
                Apply_Button_Grid.Visibility = Visibility.Visible;
            }
            // The toggle flag lasts for one call only. Clearing it here means the next mode change
            // is treated as a user change again.
            Is_Toggle_LED_OnOff_Checked_Event = false;
            previous_lighting_mode = Current_Select_lighting_mode;
        }

        /// <summary>
        /// Marks each of the seven device rows whose label text is "GM300" or "X35" as unsupported
        /// for the current basic effect. It shows the row's overlay and message and disables its
        /// checkbox. The match ignores case, so "gm300" also counts. Rows that do not match are not
        /// touched, so the caller must reset all rows first. Every label must have non-null
        /// Content, or ToString throws.
        /// </summary>
        private void Check_Device_Name_for_Supported_Function()
        {
            if ((string.Compare(label_Light_Device_1.Content.ToString(), "GM300", true) == 0) || (string.Compare(label_Light_Device_1.Content.ToString(), "X35", true) == 0))
            {
                Canvas_Device_Not_Support_1.Visibility = Visibility.Visible;
                Label_Device_Not_Support_1.Visibility = Visibility.Visible;
                // Only a checked box is dimmed. An unchecked matching box keeps its opacity but is
                // still disabled below, so the user cannot tick it.
                if (CheckBox_Light_Device_1.IsChecked == true)
                {
                    CheckBox_Light_Device_1.Opacity = OPACITY_DISABLE_UI;
                }
                CheckBox_Light_Device_1.IsEnabled = false;
            }

            if ((string.Compare(label_Light_Device_2.Content.ToString(), "GM300", true) == 0) || (string.Compare(label_Light_Device_2.Content.ToString(), "X35", true) == 0))
            {
                Canvas_Device_Not_Support_2.Visibility = Visibility.Visible;
                Label_Device_Not_Support_2.Visibility = Visibility.Visible;
                if (CheckBox_Light_Device_2.IsChecked == true)
                {
                    CheckBox_Light_Device_2.Opacity = OPACITY_DISABLE_UI;
                }
                CheckBox_Light_Device_2.IsEnabled = false;
            }

            if ((string.Compare(label_Light_Device_3.Content.ToString(), "GM300", true) == 0) || (string.Compare(label_Light_Device_3.Content.ToString(), "X35", true) == 0))
            {
                Canvas_Device_Not_Support_3.Visibility = Visibility.Visible;
                Label_Device_Not_Support_3.Visibility = Visibility.Visible;
                if (CheckBox_Light_Device_3.IsChecked == true)
                {
                    CheckBox_Light_Device_3.Opacity = OPACITY_DISABLE_UI;
                }
                CheckBox_Light_Device_3.IsEnabled = false;
            }

            if ((string.Compare(label_Light_Device_4.Content.ToString(), "GM300", true) == 0) || (string.Compare(label_Light_Device_4.Content.ToString(), "X35", true) == 0))
            {
                Canvas_Device_Not_Support_4.Visibility = Visibility.Visible;
                Label_Device_Not_Support_4.Visibility = Visibility.Visible;
                if (CheckBox_Light_Device_4.IsChecked == true)
                {
                    CheckBox_Light_Device_4.Opacity = OPACITY_DISABLE_UI;
                }
                CheckBox_Light_Device_4.IsEnabled = false;
            }

            if ((string.Compare(label_Light_Device_5.Content.ToString(), "GM300", true) == 0) || (string.Compare(label_Light_Device_5.Content.ToString(), "X35", true) == 0))
            {
                Canvas_Device_Not_Support_5.Visibility = Visibility.Visible;
                Label_Device_Not_Support_5.Visibility = Visibility.Visible;
                if (CheckBox_Light_Device_5.IsChecked == true)
                {
                    CheckBox_Light_Device_5.Opacity = OPACITY_DISABLE_UI;
                }
                CheckBox_Light_Device_5.IsEnabled = false;
            }

            if ((string.Compare(label_Light_Device_6.Content.ToString(), "GM300", true) == 0) || (string.Compare(label_Light_Device_6.Content.ToString(), "X35", true) == 0))
            {
                Canvas_Device_Not_Support_6.Visibility = Visibility.Visible;
                Label_Device_Not_Support_6.Visibility = Visibility.Visible;
                if (CheckBox_Light_Device_6.IsChecked == true)
                {
                    CheckBox_Light_Device_6.Opacity = OPACITY_DISABLE_UI;
                }
                CheckBox_Light_Device_6.IsEnabled = false;
            }

            if ((string.Compare(label_Light_Device_7.Content.ToString(), "GM300", true) == 0) || (string.Compare(label_Light_Device_7.Content.ToString(), "X35", true) == 0))
            {
                Canvas_Device_Not_Support_7.Visibility = Visibility.Visible;
                Label_Device_Not_Support_7.Visibility = Visibility.Visible;
                if (CheckBox_Light_Device_7.IsChecked == true)
                {
                    CheckBox_Light_Device_7.Opacity = OPACITY_DISABLE_UI;
                }
                CheckBox_Light_Device_7.IsEnabled = false;
            }
        }

        /// <summary>
        /// Clears every row's unsupported overlay and message and re-enables all seven checkboxes.
        /// It then marks GM300 and X35 rows when the effect combobox's selected index is 2, 3, 4,
        /// 6, 7 or 8. Indices 0, 1 and 5, and any other value such as -1 for no selection, leave
        /// all rows enabled.
        /// </summary>
        private void Check_Device_Support_Function_To_UI(int Lighting_Effect_Index)
        {
            Canvas_Device_Not_Support_1.Visibility =
            Canvas_Device_Not_Support_2.Visibility =
            Canvas_Device_Not_Support_3.Visibility =
            Canvas_Device_Not_Support_4.Visibility =
            Canvas_Device_Not_Support_5.Visibility =
            Canvas_Device_Not_Support_6.Visibility =
            Canvas_Device_Not_Support_7.Visibility = Visibility.Hidden;

            Label_Device_Not_Support_1.Visibility =
            Label_Device_Not_Support_2.Visibility =
            Label_Device_Not_Support_3.Visibility =
            Label_Device_Not_Support_4.Visibility =
            Label_Device_Not_Support_5.Visibility =
            Label_Device_Not_Support_6.Visibility =
            Label_Device_Not_Support_7.Visibility = Visibility.Hidden;

            // Re-enabling all checkboxes here undoes any earlier mark, so switching to an effect
            // every device supports clears the greyed rows.
            CheckBox_Light_Device_1.Opacity = OPACITY_ENABLE_UI;
            CheckBox_Light_Device_1.IsEnabled = true;
            CheckBox_Light_Device_2.Opacity = OPACITY_ENABLE_UI;
            CheckBox_Light_Device_2.IsEnabled = true;
            CheckBox_Light_Device_3.Opacity = OPACITY_ENABLE_UI;
            CheckBox_Light_Device_3.IsEnabled = true;
            CheckBox_Light_Device_4.Opacity = OPACITY_ENABLE_UI;
            CheckBox_Light_Device_4.IsEnabled = true;
            CheckBox_Light_Device_5.Opacity = OPACITY_ENABLE_UI;
            CheckBox_Light_Device_5.IsEnabled = true;
            CheckBox_Light_Device_6.Opacity = OPACITY_ENABLE_UI;
            CheckBox_Light_Device_6.IsEnabled = true;
            CheckBox_Light_Device_7.Opacity = OPACITY_ENABLE_UI;
            CheckBox_Light_Device_7.IsEnabled = true;

            // Effects 0 and 1 (and 5 below) are supported by every listed model, so nothing is
            // marked for them.
            if ((LightingEffect_combobox.SelectedIndex == 0)
                || (LightingEffect_combobox.SelectedIndex == 1))
            {

            }
            else if (LightingEffect_combobox.SelectedIndex == 2)
            {
                Check_Device_Name_for_Supported_Function();
            }
            else if (LightingEffect_combobox.SelectedIndex == 3)
            {
                Check_Device_Name_for_Supported_Function();
            }
            else if (LightingEffect_combobox.SelectedIndex == 4)
            {
                Check_Device_Name_for_Supported_Function();
            }
            else if (LightingEffect_combobox.SelectedIndex == 5)
            {
            }
            else if (LightingEffect_combobox.SelectedIndex == 6)
            {
                Check_Device_Name_for_Supported_Function();
            }
            else if (LightingEffect_combobox.SelectedIndex == 8)
            {
                Check_Device_Name_for_Supported_Function();
            }
            else if (LightingEffect_combobox.SelectedIndex == 7)
            {
                Check_Device_Name_for_Supported_Function();
            }
        }

        /// <summary>
        /// Hides all seven hub setting buttons, then shows the button on each row whose label
        /// matches "CG437K P", "GH300" or the device table's model-name constant. The match ignores
        /// case. These are the same names used as registry keys when counting enabled hub ports, so
        /// each hub that takes part in the screen count gets a settings button. Each label's
        /// Content must be non-null.
        /// </summary>
        private void Check_Device_Name_To_Enable_Lighting_Hub_Button()
        {
            button_Hub_Setting_1.Visibility =
            button_Hub_Setting_2.Visibility =
            button_Hub_Setting_3.Visibility =
            button_Hub_Setting_4.Visibility =
            button_Hub_Setting_5.Visibility =
            button_Hub_Setting_6.Visibility =
            button_Hub_Setting_7.Visibility = Visibility.Hidden;

            if ((string.Compare(label_Light_Device_1.Content.ToString(), "CG437K P", true) == 0) || (string.Compare(label_Light_Device_1.Content.ToString(), "GH300", true) == 0)
                || (string.Compare(label_Light_Device_1.Content.ToString(), GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0))
            {
                button_Hub_Setting_1.Visibility = Visibility.Visible;
            }

            if ((string.Compare(label_Light_Device_2.Content.ToString(), "CG437K P", true) == 0) || (string.Compare(label_Light_Device_2.Content.ToString(), "GH300", true) == 0)
                || (string.Compare(label_Light_Device_2.Content.ToString(), GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0))
            {
                button_Hub_Setting_2.Visibility = Visibility.Visible;
            }

            if ((string.Compare(label_Light_Device_3.Content.ToString(), "CG437K P", true) == 0) || (string.Compare(label_Light_Device_3.Content.ToString(), "GH300", true) == 0)
                || (string.Compare(label_Light_Device_3.Content.ToString(), GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0))
            {
                button_Hub_Setting_3.Visibility = Visibility.Visible;
            }

            if ((string.Compare(label_Light_Device_4.Content.ToString(), "CG437K P", true) == 0) || (string.Compare(label_Light_Device_4.Content.ToString(), "GH300", true) == 0)
                || (string.Compare(label_Light_Device_4.Content.ToString(), GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0))
            {
                button_Hub_Setting_4.Visibility = Visibility.Visible;
            }

            if ((string.Compare(label_Light_Device_5.Content.ToString(), "CG437K P", true) == 0) || (string.Compare(label_Light_Device_5.Content.ToString(), "GH300", true) == 0)
                || (string.Compare(label_Light_Device_5.Content.ToString(), GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0))
            {
                button_Hub_Setting_5.Visibility = Visibility.Visible;
            }

            if ((string.Compare(label_Light_Device_6.Content.ToString(), "CG437K P", true) == 0) || (string.Compare(label_Light_Device_6.Content.ToString(), "GH300", true) == 0)
                || (string.Compare(label_Light_Device_6.Content.ToString(), GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0))
            {
                button_Hub_Setting_6.Visibility = Visibility.Visible;
            }

            if ((string.Compare(label_Light_Device_7.Content.ToString(), "CG437K P", true) == 0) || (string.Compare(label_Light_Device_7.Content.ToString(), "GH300", true) == 0)
                || (string.Compare(label_Light_Device_7.Content.ToString(), GaltaRia.Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0, true) == 0))
            {
                button_Hub_Setting_7.Visibility = Visibility.Visible;
            }
        }
    }
}
