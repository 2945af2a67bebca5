/*
 * Event handlers for the main window's lighting controls, which keep two parallel sets of state:
 * the Current_Select_* values track what the user has picked, and the Current_Apply_* values hold
 * the last committed setting. The slider and colour handlers compare the picked value with the
 * committed one to enable the Apply and Discard buttons, and fall back to Is_Any_UI_Setting_Change
 * so that one matching control does not hide a change made elsewhere. Save copies the picked
 * values into the committed ones, writes brightness to the registry and pushes everything to the
 * devices through Apply_Current_Setting_to_Connected_Devices. Discard does the reverse and
 * restores the controls from the committed values. The device checkbox handlers and the
 * left-scroll handler share the IsControl_by_User flag, which tells a user click apart from a
 * checkbox change made in code while scrolling a seven-slot window over the device lists.
 */
using System.Drawing;
using System.IO.Pipes;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using SysPoint = System.Windows.Point;
using MediaColor = System.Windows.Media.Color;
using Application = System.Windows.Application;
using FontFamily = System.Windows.Media.FontFamily;
using ImageSource = System.Windows.Media.ImageSource;

using NamedPipeWrapper;
using GaltaRia;
using static GaltaRia.Alririo_NamePiped_API;


namespace CaldeVan 
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Runs on every slider move. It enables Apply and Discard when the picked speed differs
        /// from the committed one and LED control is on. Otherwise it disables Apply, but only when
        /// no other control holds a pending change. Discard is left as it is in that branch.
        /// </summary>
        private void slider_Speed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Both values are doubles compared exactly, so a slider that lands back on the
            // committed value (for example 3.0 against 3.0) counts as unchanged and can switch
            // Apply off.
            if ((slider_Speed.Value != Current_Apply_speed_level) && (IsEnable_LED_Control))
            {
                Apply_Button_Grid.IsEnabled = true;
                Apply_Button_Grid.Opacity = OPACITY_ENABLE_UI;
                button_Light_Effect_Discard.IsEnabled = true;
                button_Light_Effect_Discard.Opacity = OPACITY_ENABLE_UI;
            }
            else if(!Is_Any_UI_Setting_Change())
            {
                Apply_Button_Grid.IsEnabled = false;
                Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            }
                // The picked speed is recorded after the button check and in every branch, so it
                // follows the slider even while LED control is disabled.
                Current_Select_speed_level = slider_Speed.Value;

        }

        /// <summary>
        /// Commits the current selections, pushes them to the devices, then refreshes which panels
        /// are usable. Brightness and speed are read straight from the sliders, while mode, effect
        /// and colour come from the Current_Select_* fields or the button states. After this the
        /// picked and committed values match, which is why Apply is switched off near the end.
        /// </summary>
        private void button_Light_Effect_Save_Click(object sender, RoutedEventArgs e)
        { 
            Current_Apply_brightness_level = slider_Brightness.Value;
            // The registry gets the brightness truncated to int, so a slider value of 57.8 is
            // stored as 57, while the in-memory committed value keeps 57.8.
            AlririoReadWriteRegistry.AlririoSet_Brightness_to_Registry((int)Current_Apply_brightness_level);
            Current_Apply_speed_level = slider_Speed.Value;
            Current_Apply_lighting_mode = Current_Select_lighting_mode;
            // Only the effect that belongs to the chosen mode is committed. The other mode's
            // committed effect keeps its earlier value, and Discard depends on that when it
            // restores the effect selector.
            if(Current_Select_lighting_mode == LIGHTING_MODE_BASIC)
            {
                Current_Apply_basic_light_effect = Current_Select_basic_light_effect;
            }
            else if(Current_Select_lighting_mode == LIGHTING_MODE_MUSIC)
            {
                Current_Apply_music_light_effect = Current_Select_music_light_effect;
                // In music mode, whether the effect label and selector are shown depends only on
                // IsEnable_GB100. Hidden keeps their layout space, so the surrounding controls do
                // not shift.
                if (IsEnable_GB100)
                {
                    label_Light_Effect.Visibility = System.Windows.Visibility.Visible;
                    LightingEffect_combobox.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    label_Light_Effect.Visibility = System.Windows.Visibility.Hidden;
                    LightingEffect_combobox.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else if (Current_Select_lighting_mode == LIGHTING_MODE_SCREEN)
            {

                // The pipe API call runs before the count of screen-lighting devices is taken, so
                // the count and the panel state below come after that restore.
                Alririo_NamePiped_API.Restore_Previous_Setting();
                // With zero supporting devices, screen mode can't be applied. Apply and the
                // brightness panel are disabled, the screen button is hidden and a message is
                // shown. With one or more, the same elements are switched back.
                if (Get_Num_Current_Support_ScreenLighting() == 0)
                {
                    Apply_Button_Grid.IsEnabled = false;
                    Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
                    label_SupportScreenLighting_message.Visibility = System.Windows.Visibility.Visible;
                    Grid_Brightness_Adjust.IsEnabled = false;
                    Grid_Brightness_Adjust.Opacity = OPACITY_DISABLE_UI;
                    Grid_Screen_Button.Visibility = Visibility.Hidden;
                    Canvas_Light_Mode_Image.Opacity = OPACITY_DISABLE_UI;
                    TextBlock_light_mode_indroduction.Opacity = OPACITY_DISABLE_UI;
                }
                else
                {
                    Grid_Brightness_Adjust.IsEnabled = true;
                    Grid_Brightness_Adjust.Opacity = OPACITY_ENABLE_UI;
                    label_SupportScreenLighting_message.Visibility = System.Windows.Visibility.Hidden;
                    Grid_Screen_Button.Visibility = System.Windows.Visibility.Visible;
                    Canvas_Light_Mode_Image.Opacity = OPACITY_ENABLE_UI;
                    TextBlock_light_mode_indroduction.Opacity = OPACITY_ENABLE_UI;
                }

            }
            else if (Current_Select_lighting_mode == LIGHTING_MODE_GAME)
            {
                // Game mode only reveals its button here. Nothing in this method hides it again
                // when another mode is saved.
                Grid_Game_Button.Visibility = System.Windows.Visibility.Visible;
            }
            
            // The fourteen colour buttons (seven fixed, seven recent) are checked in a fixed order
            // and the first checked one wins. If none is checked, the committed colour keeps its
            // previous id.
            if(Color_Button1.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button1_ID;
            }
            else if (Color_Button2.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button2_ID;
            }
            else if (Color_Button3.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button3_ID;
            }
            else if (Color_Button4.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button4_ID;
            }
            else if (Color_Button5.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button5_ID;
            }
            else if (Color_Button6.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button6_ID;
            }
            else if (Color_Button7.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button7_ID;
            }
            else if (Color_Button1_Recent.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button1_Recent_ID;
            }
            else if (Color_Button2_Recent.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button2_Recent_ID;
            }
            else if (Color_Button3_Recent.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button3_Recent_ID;
            }
            else if (Color_Button4_Recent.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button4_Recent_ID;
            }
            else if (Color_Button5_Recent.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button5_Recent_ID;
            }
            else if (Color_Button6_Recent.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button6_Recent_ID;
            }
            else if (Color_Button7_Recent.IsChecked == true)
            {
                Current_Apply_Color_Button = Color_Button7_Recent_ID;
            }


            // Device output happens only after every committed field above has been updated, so
            // the devices receive the new mode, effect, brightness, speed and colour together.
            Apply_Current_Setting_to_Connected_Devices();

            // Apply is disabled because picked and committed values now match. The Discard button
            // only gets its opacity set here. Its IsEnabled state is not touched.
            Apply_Button_Grid.IsEnabled = false;
            Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            button_Light_Effect_Discard.Opacity = OPACITY_ENABLE_UI;
            // With no device connected, the on/off radio buttons, mode, background and brightness
            // panels are all disabled together. Otherwise they are re-enabled.
            if(!Check_Any_Device_Connected())
            {
                radioButton_device_light_off.IsEnabled = false;
                radioButton_device_light_off.Opacity = OPACITY_DISABLE_UI;
                radioButton_device_light_on.IsEnabled = false;
                radioButton_device_light_on.Opacity = OPACITY_DISABLE_UI;
                Mode_Change_Grid.IsEnabled = false;
                Mode_Change_Grid.Opacity = OPACITY_DISABLE_UI;
                Background_Grid.IsEnabled = false;
                Background_Grid.Opacity = OPACITY_DISABLE_UI;
                Grid_Brightness_Adjust.IsEnabled = false;
                Grid_Brightness_Adjust.Opacity = OPACITY_DISABLE_UI;
            }
            else
            {
                radioButton_device_light_off.IsEnabled = true;
                radioButton_device_light_off.Opacity = OPACITY_ENABLE_UI;
                radioButton_device_light_on.IsEnabled = true;
                radioButton_device_light_on.Opacity = OPACITY_ENABLE_UI;
                Mode_Change_Grid.IsEnabled = true;
                Mode_Change_Grid.Opacity = OPACITY_ENABLE_UI;
                Background_Grid.IsEnabled = true;
                Background_Grid.Opacity = OPACITY_ENABLE_UI;
                // In screen mode the brightness panel is skipped here, so the enabled or disabled
                // state chosen from the screen-lighting device count above is kept.
                if (Current_Select_lighting_mode != LIGHTING_MODE_SCREEN)
                {
                    Grid_Brightness_Adjust.IsEnabled = true;
                    Grid_Brightness_Adjust.Opacity = OPACITY_ENABLE_UI;
                }
            }
        }

        /// <summary>
        /// Restores every control from the committed values. Assigning SelectedIndex, slider Value
        /// or IsChecked can raise those controls' change events when the value actually changes, so
        /// any handlers wired to them may run during the restore.
        /// </summary>
        private void button_Light_Effect_Discard_Click(object sender, RoutedEventArgs e)
        {
            combobox_Lighting_Mode.SelectedIndex = Current_Apply_lighting_mode;
            // Only basic and music modes have a stored effect to restore. For screen and game
            // modes the effect selector keeps whatever index it has.
            if(Current_Apply_lighting_mode == LIGHTING_MODE_BASIC)
            {
                LightingEffect_combobox.SelectedIndex = Current_Apply_basic_light_effect;
            }
            else if(Current_Apply_lighting_mode == LIGHTING_MODE_MUSIC)
            {
                LightingEffect_combobox.SelectedIndex = Current_Apply_music_light_effect;
            }
            slider_Brightness.Value = Current_Apply_brightness_level;
            slider_Speed.Value = Current_Apply_speed_level;
            // Maps the committed colour id back to its button, in the same fourteen-button order
            // that Save and Color_Button_Checked use. An id matching none of them leaves the
            // buttons unchanged.
            if(Current_Apply_Color_Button == Color_Button1_ID)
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
            // Apply is switched off last, after the restores above, so this state holds after
            // those control assignments have run.
            Apply_Button_Grid.IsEnabled = false;
            Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
        }

        /// <summary>
        /// A mode change is passed straight to Set_current_Lighting_Mode_Function.
        /// </summary>
        private void combobox_Lighting_Mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Set_current_Lighting_Mode_Function();
        }

        /// <summary>
        /// The effect is recorded first, then devices are checked against the new selector index.
        /// The support check sees the effect that has just been set.
        /// </summary>
        private void LightingEffect_combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Set_Current_Lighting_Effect_Function();
            Check_Device_Support_Function_To_UI(LightingEffect_combobox.SelectedIndex);
        }


        /// <summary>
        /// Device checkboxes 1 to 7 follow one pattern. When IsControl_by_User is true the change
        /// came from a click, so the device named by the slot's label is switched and its checked
        /// state saved. The flag is reset to true in every case, so a code-driven change (flag set
        /// false beforehand) is skipped once and the next click is handled normally.
        /// </summary>
        private void CheckBox_Light_Device_1_Checked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {  
                // The device is identified by the label text shown next to the checkbox, not by
                // the slot number. After a scroll the same slot can therefore drive a different
                // device.
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_1.Content.ToString(), ENABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_1.Content.ToString(), ENABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Same as the Checked handler but passes DISABLE_DEVICE_CONTROL, for the device named in
        /// slot 1.
        /// </summary>
        private void CheckBox_Light_Device_1_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_1.Content.ToString(), DISABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_1.Content.ToString(), DISABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 2 version of the click-versus-code pattern described for slot 1.
        /// </summary>
        private void CheckBox_Light_Device_2_Checked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_2.Content.ToString(), ENABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_2.Content.ToString(), ENABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 2 uncheck. The device is looked up by its label text.
        /// </summary>
        private void CheckBox_Light_Device_2_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_2.Content.ToString(), DISABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_2.Content.ToString(), DISABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 3 check. It acts only when the change came from the user.
        /// </summary>
        private void CheckBox_Light_Device_3_Checked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_3.Content.ToString(), ENABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_3.Content.ToString(), ENABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 3 uncheck, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_3_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_3.Content.ToString(), DISABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_3.Content.ToString(), DISABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 4 check, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_4_Checked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_4.Content.ToString(), ENABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_4.Content.ToString(), ENABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 4 uncheck, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_4_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_4.Content.ToString(), DISABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_4.Content.ToString(), DISABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 5 check, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_5_Checked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_5.Content.ToString(), ENABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_5.Content.ToString(), ENABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 5 uncheck, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_5_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_5.Content.ToString(), DISABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_5.Content.ToString(), DISABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 6 check, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_6_Checked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_6.Content.ToString(), ENABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_6.Content.ToString(), ENABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 6 uncheck, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_6_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_6.Content.ToString(), DISABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_6.Content.ToString(), DISABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 7 check, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_7_Checked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_7.Content.ToString(), ENABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_7.Content.ToString(), ENABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// Slot 7 uncheck, same guard and flag reset.
        /// </summary>
        private void CheckBox_Light_Device_7_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsControl_by_User)
            {
                Set_Current_Device_ON_OFF_by_UI(label_Light_Device_7.Content.ToString(), DISABLE_DEVICE_CONTROL);
                Save_Current_Device_Checked_Status(label_Light_Device_7.Content.ToString(), DISABLE_DEVICE_CONTROL);
            }
            IsControl_by_User = true;
        }

        /// <summary>
        /// When Alririo_Game_Sync reports that the companion app is not installed, a web address is
        /// passed to Process.Start. Otherwise the executable at the stored install path is started
        /// with the stored launch arguments.
        /// </summary>
        private void Button_Install_Overwolf_Click(object sender, RoutedEventArgs e)
        {
            if(!Alririo_Game_Sync.IsInstalled_CaldeVan)
            {
                System.Diagnostics.Process.Start("https://www.overwolf.com/app/Alririo_Inc.-RGB_Light_Sense-LOL");
            }
            else
            {
                System.Diagnostics.Process Launch_Overwolf =new System.Diagnostics.Process ();
                Launch_Overwolf.StartInfo.FileName = Alririo_Game_Sync.OVERWOLF_INSTALL_PATH;
                Launch_Overwolf.StartInfo.Arguments = Alririo_Game_Sync.RGB_LIGHT_SENSE_LAUNCH_COMMAND;
                Launch_Overwolf.Start();
                // Disposing the Process object only releases this wrapper. The started program
                // keeps running.
                Launch_Overwolf.Dispose();
            }
            
        }

        /// <summary>
        /// One handler is shared by all fourteen colour buttons. It does not use sender but scans
        /// the buttons in fixed order to find the checked one, and leaves the picked colour
        /// unchanged if none is checked. The Apply/Discard logic then mirrors
        /// slider_Speed_ValueChanged.
        /// </summary>
        private void Color_Button_Checked(object sender, RoutedEventArgs e)
        {
            if(Color_Button1.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button1_ID;
            }
            else if (Color_Button2.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button2_ID;
            }
            else if (Color_Button3.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button3_ID;
            }
            else if (Color_Button4.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button4_ID;
            }
            else if (Color_Button5.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button5_ID;
            }
            else if (Color_Button6.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button6_ID;
            }
            else if (Color_Button7.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button7_ID;
            }
            else if (Color_Button1_Recent.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button1_Recent_ID;
            }
            else if (Color_Button2_Recent.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button2_Recent_ID;
            }
            else if (Color_Button3_Recent.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button3_Recent_ID;
            }
            else if (Color_Button4_Recent.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button4_Recent_ID;
            }
            else if (Color_Button5_Recent.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button5_Recent_ID;
            }
            else if (Color_Button6_Recent.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button6_Recent_ID;
            }
            else if (Color_Button7_Recent.IsChecked == true)
            {
                Current_Select_Color_Button = Color_Button7_Recent_ID;
            }
            // A colour change enables Apply and Discard only while LED control is on. Otherwise
            // Apply is switched off only if Is_Any_UI_Setting_Change finds no other pending
            // change.
            if ((Current_Select_Color_Button != Current_Apply_Color_Button) && (IsEnable_LED_Control))
            {
                Apply_Button_Grid.IsEnabled = true;
                Apply_Button_Grid.Opacity = OPACITY_ENABLE_UI;
                button_Light_Effect_Discard.IsEnabled = true;
                button_Light_Effect_Discard.Opacity = OPACITY_ENABLE_UI;
            }
            else if (!Is_Any_UI_Setting_Change())
            {
                Apply_Button_Grid.IsEnabled = false;
                Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            }
        }

        /// <summary>
        /// Scrolls the seven visible device slots one place toward the start of the lists. Slot n
        /// shows list entry Device_UI_Index + n - 1, so the lists must hold at least
        /// Device_UI_Index + 7 entries after the decrement. For example, index 3 becomes 2 and the
        /// slots then show entries 2 to 8.
        /// </summary>
        private void button_Select_Left_Click(object sender, RoutedEventArgs e)
        {
            // At index 0 the window is already at the start, and nothing changes.
            if(Device_UI_Index > 0)
            {
                Device_UI_Index--;
                // Each checkbox is updated only when its state differs, because setting an equal
                // value raises no Checked or Unchecked event. The flag is set false just before a
                // real change so the slot handler skips device control and resets it to true.
                // Setting the flag without a change would leave it false and swallow the next user
                // click.
                if (CheckBox_Light_Device_1.IsChecked != Current_Device_List[Device_UI_Index].IsChecked)
                {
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
                // Styles and labels are reassigned after the checked states. While the checkbox
                // events above were running, the labels still named the previous devices, but the
                // flag kept those handlers from acting on them.
                CheckBox_Light_Device_1.Style = (System.Windows.Style)this.FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index]);
                label_Light_Device_1.Content = Current_Connected_Devices_Model_List[Device_UI_Index];
                CheckBox_Light_Device_2.Style = (System.Windows.Style)this.FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 1]);
                label_Light_Device_2.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 1];
                CheckBox_Light_Device_3.Style = (System.Windows.Style)this.FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 2]);
                label_Light_Device_3.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 2];
                CheckBox_Light_Device_4.Style = (System.Windows.Style)this.FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 3]);
                label_Light_Device_4.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 3];
                CheckBox_Light_Device_5.Style = (System.Windows.Style)this.FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 4]);
                label_Light_Device_5.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 4];
                CheckBox_Light_Device_6.Style = (System.Windows.Style)this.FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 5]);
                label_Light_Device_6.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 5];
                CheckBox_Light_Device_7.Style = (System.Windows.Style)this.FindResource(Current_Connected_Devices_GUI_Style_List[Device_UI_Index + 6]);
                label_Light_Device_7.Content = Current_Connected_Devices_Model_List[Device_UI_Index + 6];
                // Once the slots show the new devices, effect support is re-checked for the
                // current effect index and the lighting hub button state is refreshed from the
                // visible device names.
                Check_Device_Support_Function_To_UI(LightingEffect_combobox.SelectedIndex);
                Check_Device_Name_To_Enable_Lighting_Hub_Button();
            }
        }
    }
}
