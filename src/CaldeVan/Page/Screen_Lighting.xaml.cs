/*
 * Drives a WPF settings page where the user assigns the connected lighting devices to the top,
 * left and right edges of a screen, picks a layout profile and sets how many LEDs each edge has.
 * The constructor pauses the named-pipe lighting control, builds the device list, builds the
 * profile list from that device count, starts a background preview thread and then restores the
 * saved choices. The SelectionChanged handlers keep the three device comboboxes on different
 * entries where enough devices exist, and they enable the LED-count boxes only for port-style
 * devices. The demo buttons light one region of the chosen device in a fixed colour through the
 * shared HUB colour buffer, and a one-shot timer turns it off after two seconds. Apply copies the
 * choices into Alririo_NamePiped_API and the registry; Apply and Close then both stop the preview,
 * navigate back and resume lighting control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;

using CaldeVan;
using GaltaRia;

namespace CaldeVan.Page
{
    public partial class Screen_Lighting : System.Windows.Controls.Page
    {
        /// <summary>
        /// The application's first window, taken as the MainWindow; the Close and Apply handlers
        /// use it to hide frame_main_page after navigating back.
        /// </summary>
        MainWindow Form = Application.Current.Windows[0] as MainWindow;

        public bool IsEnable_CG437K_Screen = false;
        /// <summary>
        /// Loop condition for Screen_Capture_Proc. Start_Screen_Capture_Proc sets it true before
        /// starting the thread and Stop_Screen_Capture_Proc clears it.
        /// </summary>
        private bool IsEnable_Screen_Capture = true;
        private Thread Screen_Capture_Thread = null;
        /// <summary>
        /// Milliseconds the capture thread sleeps after each preview frame, so a frame lands about
        /// once a second plus the time the capture takes.
        /// </summary>
        private const int Screen_Capture_Event_Rate = 1000;

        /// <summary>
        /// Number of entries added by Get_Connected_Devices. It picks how many profiles
        /// Alririo_Set_Profile_Language offers (1 device gives 1, 2 give 3, 3 or more give 4) and
        /// which de-duplication the combobox handlers run.
        /// </summary>
        private int Current_connect_device_num;
        /// <summary>
        /// One list is the ItemsSource of all three device comboboxes, so an index means the same
        /// device string in each of them, which the collision handlers depend on when they compare
        /// SelectedIndex values.
        /// </summary>
        private List<string> Lighting_Devices_List { get; set; }
        /// <summary>
        /// Profile display names. The list index is the profile number used everywhere: 0 top only,
        /// 1 left and right, 2 left and right with the top strip on the right device, 3 all three
        /// regions.
        /// </summary>
        private List<string> Screen_Lighting_Profile_List { get; set; }

        /// <summary>
        /// Per-LED colour buffer, one array per channel, sized by CG437K_LED_MAX_Num and reused for
        /// every port-style device. Demo loops write by index with no bound check, so any LED
        /// count, or Right plus Top count in profile 2, must stay within this length or the write
        /// throws IndexOutOfRangeException.
        /// </summary>
        private int[] HUB_R = new int[Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num];
        private int[] HUB_G = new int[Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num];
        private int[] HUB_B = new int[Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num];

        /// <summary>
        /// Instance used only to load hub port flags from the registry; the port flags it fills are
        /// read back as static members of Alririo_Basic_Lighting_Control.
        /// </summary>
        private Alririo_Basic_Lighting_Control _Alririo_Basic_Lighting_Control = new Alririo_Basic_Lighting_Control();
        /// <summary>
        /// One-shot timer created by each successful demo branch that calls Timer_Demo_END after
        /// DEMO_DURATION seconds; Stop_Timer disposes the old one before a new one replaces it.
        /// </summary>
        private Timer Timer_Demo = null;
        /// <summary>
        /// Device string of the last demo, read by Turn_Off_Demo_Lighting to choose what to switch
        /// off. The starting text "null" matches no branch there, so the first turn-off only clears
        /// the buffer and sleeps.
        /// </summary>
        private string Current_demo_device = "null";
        /// <summary>
        /// Demo length in seconds; each Timer is given DEMO_DURATION * 1000 = 2000 ms as its due
        /// time and Timeout.Infinite as its period, so it fires once.
        /// </summary>
        private const int DEMO_DURATION = 2;
        /// <summary>
        /// Region codes passed to Screen_Setting_Demo and
        /// Check_Selected_Device_Support_LED_Num_Setting; left is 1 and right is 2.
        /// </summary>
        private const int REGION_INDEX_TOP = 0;
        private const int REGION_INDEX_LEFT = 1;
        private const int REGION_INDEX_RIGHT = 2;

        public Screen_Lighting()
        {
            // Lighting control stays paused while the page is open; only the Close and Apply
            // handlers call Resume_Lighting_Control, and only when navigation can go back.
            Alririo_NamePiped_API.Pause_Lighting_Control();

            InitializeComponent();

            // Must come before Alririo_Set_Profile_Language, which looks up the "Profile1" to
            // "Profile4" keys and falls back to fixed English text when a key is absent.
            this.Resources.MergedDictionaries.Add(MainWindow.ResourceDic);

            // Must run before Alririo_Set_Profile_Language because the number of profiles offered
            // comes from Current_connect_device_num set here.
            Get_Connected_Devices();
            Alririo_Set_Profile_Language();
            // The preview thread starts before the restore, so the first frame can be dispatched
            // while the constructor is still running on the UI thread; it is shown once the
            // constructor returns.
            Start_Screen_Capture_Proc();
            // Restoring selections raises the SelectionChanged handlers. Those read SelectedItem
            // on all three device comboboxes, so Get_Connected_Devices starts each of them on an
            // entry.
            Restore_Previous_Setting();
        }

        /// <summary>
        /// Closes without saving. When NavigationService cannot go back nothing happens at all: the
        /// preview keeps running and lighting control stays paused.
        /// </summary>
        private void Button_close_ScreenLighting_setting_Click(object sender, RoutedEventArgs e)
        {
            if (this.NavigationService.CanGoBack)
            {
                // The capture thread is stopped first, so it does not keep dispatching frames into
                // Image_Screen_Capture after the page is left.
                Stop_Screen_Capture_Proc();
                this.NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
                Alririo_NamePiped_API.Resume_Lighting_Control();
            }
        }

        /// <summary>
        /// Saves and leaves. Every step sits inside the CanGoBack check, so when navigation cannot
        /// go back nothing is saved.
        /// </summary>
        private void Button_apply_Click(object sender, RoutedEventArgs e)
        {
            if (this.NavigationService.CanGoBack)
            {
                // LED counts are read from all three boxes, including boxes the profile hides.
                // Convert.ToInt32 throws FormatException on text that is not a number; the
                // LostFocus handlers turn an empty box into "0" beforehand.
                Alririo_NamePiped_API.Current_profile = Setup_Profile_combobox.SelectedIndex;
                Alririo_NamePiped_API.Left_LED_Num = Convert.ToInt32(TextBox_Left_LED_Num.Text);
                Alririo_NamePiped_API.Right_LED_Num = Convert.ToInt32(TextBox_Right_LED_Num.Text);
                Alririo_NamePiped_API.Top_LED_Num = Convert.ToInt32(TextBox_Top_LED_Num.Text);

                // Maps the profile to the three region devices. The literal "null" marks an unused
                // region and is stored in the registry as it stands.
                if (Setup_Profile_combobox.SelectedIndex == 0)
                {
                    Alririo_NamePiped_API.Left_Lighting_Device = "null";
                    Alririo_NamePiped_API.Right_Lighting_Device = "null";
                    Alririo_NamePiped_API.Top_Lighting_Device = Top_combobox.SelectedItem.ToString();
                }
                else if (Setup_Profile_combobox.SelectedIndex == 1)
                {
                    Alririo_NamePiped_API.Left_Lighting_Device = Left_combobox.SelectedItem.ToString();
                    Alririo_NamePiped_API.Right_Lighting_Device = Right_combobox.SelectedItem.ToString();
                    Alririo_NamePiped_API.Top_Lighting_Device = "null";
                }
                else if (Setup_Profile_combobox.SelectedIndex == 2)
                {
                    // Profile 2 has no top combobox of its own, so the top region is stored with
                    // the right device's name, matching the demo, where top LEDs follow the right
                    // LEDs on that device.
                    Alririo_NamePiped_API.Left_Lighting_Device = Left_combobox.SelectedItem.ToString();
                    Alririo_NamePiped_API.Right_Lighting_Device = Right_combobox.SelectedItem.ToString();
                    Alririo_NamePiped_API.Top_Lighting_Device = Right_combobox.SelectedItem.ToString();
                }
                else if (Setup_Profile_combobox.SelectedIndex == 3)
                {
                    Alririo_NamePiped_API.Left_Lighting_Device = Left_combobox.SelectedItem.ToString();
                    Alririo_NamePiped_API.Right_Lighting_Device = Right_combobox.SelectedItem.ToString();
                    Alririo_NamePiped_API.Top_Lighting_Device = Top_combobox.SelectedItem.ToString();
                }
                else
                {
                    // Reached for any other index, including -1 when nothing is selected, so all
                    // three regions are cleared.
                    Alririo_NamePiped_API.Left_Lighting_Device = "null";
                    Alririo_NamePiped_API.Right_Lighting_Device = "null";
                    Alririo_NamePiped_API.Top_Lighting_Device = "null";
                }

                // The registry writes use the values just copied into Alririo_NamePiped_API, so
                // the stored data always matches what the page applied.
                AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_LED_Num_to_Registry(Alririo_NamePiped_API.POSITION_LEFT_NUM, Alririo_NamePiped_API.Left_LED_Num);
                AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_LED_Num_to_Registry(Alririo_NamePiped_API.POSITION_RIGHT_NUM, Alririo_NamePiped_API.Right_LED_Num);
                AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_LED_Num_to_Registry(Alririo_NamePiped_API.POSITION_TOP_NUM, Alririo_NamePiped_API.Top_LED_Num);
                AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_Profile_to_Registry(Alririo_NamePiped_API.Current_profile);
                AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_Device_to_Registry(Alririo_NamePiped_API.POSITION_LEFT_DEVICE, Alririo_NamePiped_API.Left_Lighting_Device);
                AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_Device_to_Registry(Alririo_NamePiped_API.POSITION_RIGHT_DEVICE, Alririo_NamePiped_API.Right_Lighting_Device);
                AlririoReadWriteRegistry.Alririo_Set_ScreenLighting_Device_to_Registry(Alririo_NamePiped_API.POSITION_TOP_DEVICE, Alririo_NamePiped_API.Top_Lighting_Device);

                // Same teardown as the Close handler, done only after the settings are stored.
                Stop_Screen_Capture_Proc();
                this.NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
                Alririo_NamePiped_API.Resume_Lighting_Control();
            }
        }

        /// <summary>
        /// In profile 2 the top combobox is hidden and the top LEDs run on the right device, so the
        /// top demo targets the right device's entry.
        /// </summary>
        private void Button_Top_Demo_Click(object sender, RoutedEventArgs e)
        {
            string TargetDevice = "";

            if (Setup_Profile_combobox.SelectedIndex == 2)
            {
                TargetDevice = Right_combobox.SelectedItem.ToString();
            }
            else
            {
                TargetDevice = Top_combobox.SelectedItem.ToString();
            }

            // The profile index is passed along so Screen_Setting_Demo can apply the profile 2
            // offset for the top and right regions.
            Screen_Setting_Demo(TargetDevice, Setup_Profile_combobox.SelectedIndex, REGION_INDEX_TOP);
        }

        private void Button_Left_Demo_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItem is null when the combobox has no selection, and ToString then throws
            // NullReferenceException.
            string TargetDevice = Left_combobox.SelectedItem.ToString();

            Screen_Setting_Demo(TargetDevice, Setup_Profile_combobox.SelectedIndex, REGION_INDEX_LEFT);
        }

        private void Button_Right_Demo_Click(object sender, RoutedEventArgs e)
        {
            string TargetDevice = Right_combobox.SelectedItem.ToString();

            Screen_Setting_Demo(TargetDevice, Setup_Profile_combobox.SelectedIndex, REGION_INDEX_RIGHT);
        }

        /// <summary>
        /// Shows the borders, device comboboxes and LED-count rows that the chosen profile uses,
        /// then re-evaluates which LED-count boxes are enabled.
        /// </summary>
        private void Setup_Profile_combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Setup_Profile_combobox.SelectedIndex == 0)
            {
                Border_Top.Visibility = Visibility.Visible;
                Border_Left.Visibility = Visibility.Hidden;
                Border_Right.Visibility = Visibility.Hidden;

                // Only profile 2 enlarges the right border to 110 and the top border to 180. Every
                // other branch sets 97 and 172 back, so leaving profile 2 undoes the change.
                Border_Right.Height = 97;
                Border_Top.Width = 172;

                Top_combobox.Visibility = Visibility.Visible;
                Left_combobox.Visibility = Visibility.Hidden;
                Right_combobox.Visibility = Visibility.Hidden;

                Grid_Top_LED_Num.Visibility = Visibility.Visible;
                Grid_Left_LED_Num.Visibility = Visibility.Hidden;
                Grid_Right_LED_Num.Visibility = Visibility.Hidden;
            }
            else if (Setup_Profile_combobox.SelectedIndex == 1)
            {
                Border_Top.Visibility = Visibility.Hidden;
                Border_Left.Visibility = Visibility.Visible;
                Border_Right.Visibility = Visibility.Visible;

                Border_Right.Height = 97;
                Border_Top.Width = 172;

                Top_combobox.Visibility = Visibility.Hidden;
                Left_combobox.Visibility = Visibility.Visible;
                Right_combobox.Visibility = Visibility.Visible;

                Grid_Top_LED_Num.Visibility = Visibility.Hidden;
                Grid_Left_LED_Num.Visibility = Visibility.Visible;
                Grid_Right_LED_Num.Visibility = Visibility.Visible;
                // Visible LED-count rows are stacked 33 units apart. In profile 1 left and right
                // take the first two slots (0 and 33); when the top row also shows, they move down
                // to 33 and 66.
                Grid_Left_LED_Num.Margin = new Thickness(0, 0, 0, 0);
                Grid_Right_LED_Num.Margin = new Thickness(0, 33, 0, 0);
            }
            else if (Setup_Profile_combobox.SelectedIndex == 2)
            {
                Border_Top.Visibility = Visibility.Visible;
                Border_Left.Visibility = Visibility.Visible;
                Border_Right.Visibility = Visibility.Visible;

                Border_Right.Height = 110;
                Border_Top.Width = 180;

                Top_combobox.Visibility = Visibility.Hidden;
                Left_combobox.Visibility = Visibility.Visible;
                Right_combobox.Visibility = Visibility.Visible;

                Grid_Top_LED_Num.Visibility = Visibility.Visible;
                Grid_Left_LED_Num.Visibility = Visibility.Visible;
                Grid_Right_LED_Num.Visibility = Visibility.Visible;
                Grid_Left_LED_Num.Margin = new Thickness(0, 33, 0, 0);
                Grid_Right_LED_Num.Margin = new Thickness(0, 66, 0, 0);
            }
            else if (Setup_Profile_combobox.SelectedIndex == 3)
            {
                Border_Top.Visibility = Visibility.Visible;
                Border_Left.Visibility = Visibility.Visible;
                Border_Right.Visibility = Visibility.Visible;

                Border_Right.Height = 97;
                Border_Top.Width = 172;

                Top_combobox.Visibility = Visibility.Visible;
                Left_combobox.Visibility = Visibility.Visible;
                Right_combobox.Visibility = Visibility.Visible;

                Grid_Top_LED_Num.Visibility = Visibility.Visible;
                Grid_Left_LED_Num.Visibility = Visibility.Visible;
                Grid_Right_LED_Num.Visibility = Visibility.Visible;
                Grid_Left_LED_Num.Margin = new Thickness(0, 33, 0, 0);
                Grid_Right_LED_Num.Margin = new Thickness(0, 66, 0, 0);
            }

            // All three regions are rechecked because a profile change alters visibility, and in
            // profile 2 it ties the top box to the right device.
            Check_Selected_Device_Support_LED_Num_Setting(REGION_INDEX_TOP);
            Check_Selected_Device_Support_LED_Num_Setting(REGION_INDEX_LEFT);
            Check_Selected_Device_Support_LED_Num_Setting(REGION_INDEX_RIGHT);
        }

        /// <summary>
        /// Stops Left from sharing a device with another combobox. With two devices a clash moves
        /// Right to the other index: Right 0 becomes 1, otherwise Right - 1 (left set to 1 while
        /// right is 1 gives right 0). With one device nothing is done, so all three share index 0.
        /// </summary>
        private void Left_combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Current_connect_device_num == 2)
            {
                if (Left_combobox.SelectedIndex == Right_combobox.SelectedIndex)
                {
                    if (Right_combobox.SelectedIndex == 0)
                    {
                        Right_combobox.SelectedIndex = 1;
                    }
                    else
                    {
                        Right_combobox.SelectedIndex = Right_combobox.SelectedIndex - 1;
                    }
                }
            }
            else if (Current_connect_device_num >= 3)
            {
                if (Left_combobox.SelectedIndex == Right_combobox.SelectedIndex)
                {
                    for (int i = 0; i < Lighting_Devices_List.Count; i++)
                    {
                        if (i != Left_combobox.SelectedIndex && i != Top_combobox.SelectedIndex)
                        {
                            // Setting SelectedIndex raises Right_combobox_SelectionChanged at
                            // once. The new index is free, so that handler makes no further change
                            // and only updates the right LED-count box.
                            Right_combobox.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else if (Left_combobox.SelectedIndex == Top_combobox.SelectedIndex)
                {
                    for (int i = 0; i < Lighting_Devices_List.Count; i++)
                    {
                        if (i != Left_combobox.SelectedIndex && i != Right_combobox.SelectedIndex)
                        {
                            Top_combobox.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            // Only the left region is rechecked here; handlers that ran because of the moves above
            // recheck their own regions.
            Check_Selected_Device_Support_LED_Num_Setting(REGION_INDEX_LEFT);
        }

        /// <summary>
        /// Mirror of Left_combobox_SelectionChanged with Right as the changed combobox: with two
        /// devices Left is moved (0 becomes 1, otherwise index - 1), and with three or more the
        /// clashing combobox takes the lowest unused index.
        /// </summary>
        private void Right_combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Current_connect_device_num == 2)
            {
                if (Right_combobox.SelectedIndex == Left_combobox.SelectedIndex)
                {
                    if (Left_combobox.SelectedIndex == 0)
                    {
                        Left_combobox.SelectedIndex = 1;
                    }
                    else
                    {
                        Left_combobox.SelectedIndex = Left_combobox.SelectedIndex - 1;
                    }
                }
            }
            else if (Current_connect_device_num >= 3)
            {
                if (Right_combobox.SelectedIndex == Left_combobox.SelectedIndex)
                {
                    for (int i = 0; i < Lighting_Devices_List.Count; i++)
                    {
                        if (i != Right_combobox.SelectedIndex && i != Top_combobox.SelectedIndex)
                        {
                            Left_combobox.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else if (Right_combobox.SelectedIndex == Top_combobox.SelectedIndex)
                {
                    for (int i = 0; i < Lighting_Devices_List.Count; i++)
                    {
                        if (i != Left_combobox.SelectedIndex && i != Right_combobox.SelectedIndex)
                        {
                            Top_combobox.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            Check_Selected_Device_Support_LED_Num_Setting(REGION_INDEX_RIGHT);
        }

        /// <summary>
        /// Top is checked only with three or more devices. Top appears beside both Left and Right
        /// only in profile 3, which Alririo_Set_Profile_Language offers only for three or more
        /// devices.
        /// </summary>
        private void Top_combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Current_connect_device_num >= 3)
            {
                if (Top_combobox.SelectedIndex == Left_combobox.SelectedIndex)
                {
                    for (int i = 0; i < Lighting_Devices_List.Count; i++)
                    {
                        if (i != Right_combobox.SelectedIndex && i != Top_combobox.SelectedIndex)
                        {
                            Left_combobox.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else if (Top_combobox.SelectedIndex == Right_combobox.SelectedIndex)
                {
                    for (int i = 0; i < Lighting_Devices_List.Count; i++)
                    {
                        if (i != Left_combobox.SelectedIndex && i != Top_combobox.SelectedIndex)
                        {
                            Right_combobox.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            // In profile 2 this check also follows the right device, because the top box is
            // enabled or disabled by what Right holds there.
            Check_Selected_Device_Support_LED_Num_Setting(REGION_INDEX_TOP);
        }

        /// <summary>
        /// After every key release the box text is replaced by the validator's result for the
        /// current text, with 120 as the limit argument, so the box only keeps text that the
        /// validator returns.
        /// </summary>
        private void TextBox_Top_LED_Num_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox_Top_LED_Num.Text = Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_Top_LED_Num.Text, 120, REGION_INDEX_TOP);
        }

        private void TextBox_Left_LED_Num_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox_Left_LED_Num.Text = Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_Left_LED_Num.Text, 120, REGION_INDEX_TOP);
        }

        private void TextBox_Right_LED_Num_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox_Right_LED_Num.Text = Alririo_Check_Input_String_Validate.Check_Input_String_Validate(TextBox_Right_LED_Num.Text, 120, REGION_INDEX_TOP);
        }

        /// <summary>
        /// Turns an emptied box into "0" when it loses focus, so Convert.ToInt32 in Apply and in
        /// the demos gets a number rather than an empty string.
        /// </summary>
        private void TextBox_Top_LED_Num_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_Top_LED_Num.Text == "")
            {
                TextBox_Top_LED_Num.Text = "0";
            }
        }

        private void TextBox_Left_LED_Num_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_Left_LED_Num.Text == "")
            {
                TextBox_Left_LED_Num.Text = "0";
            }
        }

        private void TextBox_Right_LED_Num_LostFocus(object sender, RoutedEventArgs e)
        {
            if (TextBox_Right_LED_Num.Text == "")
            {
                TextBox_Right_LED_Num.Text = "0";
            }
        }

        /// <summary>
        /// Creates a fresh thread on each call. It is a background thread, so it does not keep the
        /// process alive, and the flag is set before Start so the loop runs at least once.
        /// </summary>
        private void Start_Screen_Capture_Proc()
        {
            Screen_Capture_Thread = new Thread(Screen_Capture_Proc);
            Screen_Capture_Thread.IsBackground = true;
            IsEnable_Screen_Capture = true;
            Screen_Capture_Thread.Start();
        }

        /// <summary>
        /// Acts only on a live thread. Clearing the flag alone would end the loop after the current
        /// sleep; Abort stops it at once, even mid-sleep, and the field is then cleared for the
        /// next Start.
        /// </summary>
        private void Stop_Screen_Capture_Proc()
        {
            if (Screen_Capture_Thread != null && Screen_Capture_Thread.IsAlive)
            {
                IsEnable_Screen_Capture = false;
                Screen_Capture_Thread.Abort();
                Screen_Capture_Thread = null;
            }
        }

        /// <summary>
        /// Captures in a loop until the flag clears. Dispatcher.Invoke is synchronous, so the
        /// capture runs on the UI thread while this thread waits, and the one-second sleep starts
        /// only after the frame is set.
        /// </summary>
        private void Screen_Capture_Proc()
        {
            while (IsEnable_Screen_Capture)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Image_Screen_Capture belongs to the UI thread, so its Source can only be set
                    // through the dispatcher.
                    Image_Screen_Capture.Source = Alririo_Screen_Capture.Screen_Capture();
                }));

                Thread.Sleep(Screen_Capture_Event_Rate);
            }
        }

        /// <summary>
        /// Builds the device list in a fixed order: CG437K ports, ENE ports, GB100, GB300, GH300
        /// ports, then X35. For hubs it first loads port flags from the registry and adds one entry
        /// per enabled port. For example, CG437K with ports 1 and 3 enabled plus GB100 gives three
        /// entries and a count of 3.
        /// </summary>
        private void Get_Connected_Devices()
        {
            // A new list and count on every call, so calling again never doubles entries.
            Lighting_Devices_List = new List<string>();
            Current_connect_device_num = 0;

            if (MainWindow.IsEnable_CG437K)
            {
                //CG437K Support port1 ~ port4; 
                _Alririo_Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry("CG437K P");

                if (Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled)
                {
                    Lighting_Devices_List.Add("CG437K P: Port1");
                    Current_connect_device_num++;
                }
                if (Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled)
                {
                    Lighting_Devices_List.Add("CG437K P: Port2");
                    Current_connect_device_num++;
                }
                if (Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled)
                {
                    Lighting_Devices_List.Add("CG437K P: Port3");
                    Current_connect_device_num++;
                }
                if (Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled)
                {
                    Lighting_Devices_List.Add("CG437K P: Port4");
                    Current_connect_device_num++;
                }
            }

            if (MainWindow.IsEnable_XBXV273U)
            {
                // ENE 6k7752UA0 / XV273U Support port2 and port3
                _Alririo_Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0);

                if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled)
                {
                    Lighting_Devices_List.Add(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2);
                    Current_connect_device_num++;
                }
                if (Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled)
                {
                    Lighting_Devices_List.Add(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3);
                    Current_connect_device_num++;
                }
            }

            if (MainWindow.IsEnable_GB100)
            {
                Lighting_Devices_List.Add("GB100");
                Current_connect_device_num++;
            }

            if (MainWindow.IsEnable_GB300)
            {
                Lighting_Devices_List.Add("GB300");
                Current_connect_device_num++;
            }

            if (MainWindow.IsEnable_GH300)
            {
                //GH300 Support port1 ~ port4
                _Alririo_Basic_Lighting_Control.Get_Hub_Port_Status_From_Registry("GH300");

                if (Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled)
                {
                    Lighting_Devices_List.Add("GH300: Port1");
                    Current_connect_device_num++;
                }
                if (Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled)
                {
                    Lighting_Devices_List.Add("GH300: Port2");
                    Current_connect_device_num++;
                }
                if (Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled)
                {
                    Lighting_Devices_List.Add("GH300: Port3");
                    Current_connect_device_num++;
                }
                if (Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled)
                {
                    Lighting_Devices_List.Add("GH300: Port4");
                    Current_connect_device_num++;
                }
            }

            if (MainWindow.IsEnable_X35)
            {
                Lighting_Devices_List.Add("X35");
                Current_connect_device_num++;
            }

            // All three comboboxes share this single list, so an index means the same device in
            // each.
            Left_combobox.ItemsSource = Lighting_Devices_List;
            Right_combobox.ItemsSource = Lighting_Devices_List;
            Top_combobox.ItemsSource = Lighting_Devices_List;
            // The chained assignment sets Top first, then Right, then Left, and each one raises
            // its SelectionChanged handler. Starting from -1, two devices end at Left 0, Right 1,
            // Top 0, and three or more end at Left 0, Right 2, Top 1, because the Right and Left
            // handlers move the clashing combobox each time.
            Left_combobox.SelectedIndex = Right_combobox.SelectedIndex = Top_combobox.SelectedIndex = 0;
        }

        /// <summary>
        /// Offers one profile for one device, three for two and four for three or more; with no
        /// devices the list stays empty. Each name comes from the page resources, including the
        /// merged dictionary, or falls back to fixed English text when the key is missing.
        /// </summary>
        public void Alririo_Set_Profile_Language()
        {
            Screen_Lighting_Profile_List = new List<string>();

            if (Current_connect_device_num == 1)
            {
                if (Resources["Profile1"] != null)
                {
                    Screen_Lighting_Profile_List.Add(Resources["Profile1"].ToString());
                }
                else
                {
                    Screen_Lighting_Profile_List.Add("Profile 1");
                }
            }
            else if (Current_connect_device_num == 2)
            {
                if (Resources["Profile1"] != null)
                {
                    Screen_Lighting_Profile_List.Add(Resources["Profile1"].ToString());
                }
                else
                {
                    Screen_Lighting_Profile_List.Add("Profile 1");
                }

                if (Resources["Profile2"] != null)
                {
                    Screen_Lighting_Profile_List.Add(Resources["Profile2"].ToString());
                }
                else
                {
                    Screen_Lighting_Profile_List.Add("Profile 2");
                }

                if (Resources["Profile3"] != null)
                {
                    Screen_Lighting_Profile_List.Add(Resources["Profile3"].ToString());
                }
                else
                {
                    Screen_Lighting_Profile_List.Add("Profile 3");
                }
            }
            else if (Current_connect_device_num >= 3)
            {
                if (Resources["Profile1"] != null)
                {
                    Screen_Lighting_Profile_List.Add(Resources["Profile1"].ToString());
                }
                else
                {
                    Screen_Lighting_Profile_List.Add("Profile 1");
                }

                if (Resources["Profile2"] != null)
                {
                    Screen_Lighting_Profile_List.Add(Resources["Profile2"].ToString());
                }
                else
                {
                    Screen_Lighting_Profile_List.Add("Profile 2");
                }

                if (Resources["Profile3"] != null)
                {
                    Screen_Lighting_Profile_List.Add(Resources["Profile3"].ToString());
                }
                else
                {
                    Screen_Lighting_Profile_List.Add("Profile 3");
                }

                if (Resources["Profile4"] != null)
                {
                    Screen_Lighting_Profile_List.Add(Resources["Profile4"].ToString());
                }
                else
                {
                    Screen_Lighting_Profile_List.Add("Profile 4");
                }
            }

            // The list index is the profile number, so profile 3, the only one using all three
            // regions, exists only with three or more devices.
            Setup_Profile_combobox.ItemsSource = Screen_Lighting_Profile_List;
        }

        /// <summary>
        /// Enables the label and LED-count box of a region only when the region's device is a hub
        /// port: a CG437K port, an ENE port or a GH300 port, matched without regard to case. Other
        /// devices get the disabled opacity because their demos use one global colour. SelectedItem
        /// must not be null for the region being checked.
        /// </summary>
        public void Check_Selected_Device_Support_LED_Num_Setting(int Region_Select)
        {
            if (Region_Select == REGION_INDEX_TOP)
            {
                if (string.Compare("CG437K P: Port1", Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port2", Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port3", Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port4", Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port1", Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port2", Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port3", Top_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port4", Top_combobox.SelectedItem.ToString(), true) == 0)
                {
                    label_Top_LED_Num.IsEnabled = true;
                    label_Top_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                    TextBox_Top_LED_Num.IsEnabled = true;
                    TextBox_Top_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                }
                else 
                {
                    // In profile 2 the top LEDs run on the right device, so the top box follows
                    // the right device even though Top_combobox still has its own, hidden,
                    // selection.
                    if (Setup_Profile_combobox.SelectedIndex == 2)
                    {
                        if (string.Compare("CG437K P: Port1", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare("CG437K P: Port2", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare("CG437K P: Port3", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare("CG437K P: Port4", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare("GH300: Port1", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare("GH300: Port2", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare("GH300: Port3", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                            string.Compare("GH300: Port4", Right_combobox.SelectedItem.ToString(), true) == 0)
                        {
                            label_Top_LED_Num.IsEnabled = true;
                            label_Top_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                            TextBox_Top_LED_Num.IsEnabled = true;
                            TextBox_Top_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                        }
                        else
                        {
                            label_Top_LED_Num.IsEnabled = false;
                            label_Top_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                            TextBox_Top_LED_Num.IsEnabled = false;
                            TextBox_Top_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                        }
                    }
                    else
                    {
                        label_Top_LED_Num.IsEnabled = false;
                        label_Top_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                        TextBox_Top_LED_Num.IsEnabled = false;
                        TextBox_Top_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                    }
                }
            }
            else if (Region_Select == REGION_INDEX_RIGHT)
            {
                if (string.Compare("CG437K P: Port1", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port2", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port3", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port4", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port1", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port2", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port3", Right_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port4", Right_combobox.SelectedItem.ToString(), true) == 0)
                {
                    label_Right_LED_Num.IsEnabled = true;
                    label_Right_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                    TextBox_Right_LED_Num.IsEnabled = true;
                    TextBox_Right_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;

                    // Keeps the profile 2 top box in step whenever the right device changes, since
                    // the top check alone runs only when the top or profile selection changes.
                    if (Setup_Profile_combobox.SelectedIndex == 2)
                    {
                        label_Top_LED_Num.IsEnabled = true;
                        label_Top_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                        TextBox_Top_LED_Num.IsEnabled = true;
                        TextBox_Top_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                    }
                }
                else
                {
                    label_Right_LED_Num.IsEnabled = false;
                    label_Right_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                    TextBox_Right_LED_Num.IsEnabled = false;
                    TextBox_Right_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;

                    if (Setup_Profile_combobox.SelectedIndex == 2)
                    {
                        label_Top_LED_Num.IsEnabled = false;
                        label_Top_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                        TextBox_Top_LED_Num.IsEnabled = false;
                        TextBox_Top_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                    }
                }
            }
            else if (Region_Select == REGION_INDEX_LEFT)
            {
                if (string.Compare("CG437K P: Port1", Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port2", Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port3", Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("CG437K P: Port4", Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port1", Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port2", Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port3", Left_combobox.SelectedItem.ToString(), true) == 0 ||
                    string.Compare("GH300: Port4", Left_combobox.SelectedItem.ToString(), true) == 0)
                {
                    label_Left_LED_Num.IsEnabled = true;
                    label_Left_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                    TextBox_Left_LED_Num.IsEnabled = true;
                    TextBox_Left_LED_Num.Opacity = MainWindow.OPACITY_ENABLE_UI;
                }
                else
                {
                    label_Left_LED_Num.IsEnabled = false;
                    label_Left_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                    TextBox_Left_LED_Num.IsEnabled = false;
                    TextBox_Left_LED_Num.Opacity = MainWindow.OPACITY_DISABLE_UI;
                }
            }
        }

        /// <summary>
        /// Puts the saved profile, LED counts and devices back into the controls, with the profile
        /// set first. The profile's SelectionChanged handler therefore runs against the selections
        /// Get_Connected_Devices made, and the device assignments below then recheck their own
        /// regions.
        /// </summary>
        private void Restore_Previous_Setting()
        {
            // A saved profile beyond the offered list falls back to 0. For example, profile 3
            // saved with only two devices connected (three profiles, highest index 2) restores as
            // profile 0.
            if (Alririo_NamePiped_API.Current_profile > Screen_Lighting_Profile_List.Count() - 1)
            {
                Setup_Profile_combobox.SelectedIndex = 0;
            }
            else
            {
                Setup_Profile_combobox.SelectedIndex = Alririo_NamePiped_API.Current_profile;
            }

            // The counts go back into the boxes as they are, without going through the KeyUp
            // validator.
            TextBox_Left_LED_Num.Text = Alririo_NamePiped_API.Left_LED_Num.ToString();
            TextBox_Right_LED_Num.Text = Alririo_NamePiped_API.Right_LED_Num.ToString();
            TextBox_Top_LED_Num.Text = Alririo_NamePiped_API.Top_LED_Num.ToString();

            // Each saved name is matched without regard to case. A name that is not in the list,
            // such as "null" or a port that is no longer enabled, leaves that combobox where
            // Get_Connected_Devices put it. Every assignment raises the collision handlers, which
            // can move another combobox before the loop reaches it.
            for (int i = 0; i < Lighting_Devices_List.Count; i++)
            {
                if (string.Compare(Alririo_NamePiped_API.Left_Lighting_Device, Lighting_Devices_List[i], true) == 0)
                {
                    Left_combobox.SelectedIndex = i;
                }

                if (string.Compare(Alririo_NamePiped_API.Right_Lighting_Device, Lighting_Devices_List[i], true) == 0)
                {
                    Right_combobox.SelectedIndex = i;
                }

                // In profile 2 the stored top device is a copy of the right device. Restoring it
                // would put Top on Right's index, and the Top handler would then push Right onto
                // another device.
                if (Alririo_NamePiped_API.Current_profile != 2)
                {
                    if (string.Compare(Alririo_NamePiped_API.Top_Lighting_Device, Lighting_Devices_List[i], true) == 0)
                    {
                        Top_combobox.SelectedIndex = i;
                    }
                }
            }
        }
        /// <summary>
        /// Lights one region of the named device for a demo. It reads that region's LED count,
        /// clears the colour buffer, then runs the first branch whose name matches without regard
        /// to case and whose device is enabled. When no branch matches, nothing happens and any
        /// earlier demo runs until its own timer ends.
        /// </summary>
        private void Screen_Setting_Demo(string select_device_string, int setting_profile, int select_position)
        {
            int selected_profile = setting_profile;
            int Right_num = 0, Top_num = 0;
            int demo_number = 0;

            if (select_position == REGION_INDEX_TOP)
            {
                // The count is read even when the box is disabled. Convert.ToInt32 throws
                // FormatException on text that is not a number, and an unknown region leaves the
                // count at 0, so nothing lights.
                demo_number = Convert.ToInt32(TextBox_Top_LED_Num.Text);
            }
            else if (select_position == REGION_INDEX_LEFT)
            {
                demo_number = Convert.ToInt32(TextBox_Left_LED_Num.Text);
            }
            else if (select_position == REGION_INDEX_RIGHT)
            {
                demo_number = Convert.ToInt32(TextBox_Right_LED_Num.Text);
            }

            // The buffer is cleared first so that LEDs outside the demo range are sent as zero.
            Reset_Light_Hub_Array();

            // The CG437K ports are passed as 1, 2, 4 and 8 for Port1 to Port4, and each branch
            // sends red 0, green 255 and blue 255.
            if (string.Compare("CG437K P: Port1", select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled)
            {
                // Turns off the device of the previous demo and disposes its timer before the new
                // device is recorded, so only one demo is lit at a time.
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 255;
                            HUB_B[Right_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                1,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        // The top demo fills indices Right to Right+Top-1 and sends Right+Top
                        // LEDs, leaving the first Right LEDs at zero. For example, Right 10 and
                        // Top 20 light indices 10 to 29 with a count of 30.
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 255;
                            HUB_B[Top_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                1,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                }
                else
                {
                    // Every other case, including the left region in profile 2, lights indices 0
                    // to count-1 from the start of the strip.
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 255;
                        HUB_B[i] = 255;
                    }
                    LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                            1,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0, true
                                        );
                }

                // The timer fires once after 2000 ms on a thread-pool thread, and its callback
                // turns this device off.
                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("CG437K P: Port2", select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 255;
                            HUB_B[Right_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                2,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 255;
                            HUB_B[Top_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                2,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 255;
                        HUB_B[i] = 255;
                    }
                    LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                            2,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0, true
                                        );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("CG437K P: Port3", select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 255;
                            HUB_B[Right_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                4,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 255;
                            HUB_B[Top_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                4,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 255;
                        HUB_B[i] = 255;
                    }
                    LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                4,
                                                demo_number,
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("CG437K P: Port4", select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 255;
                            HUB_B[Right_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                8,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 255;
                            HUB_B[Top_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                8,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 255;
                        HUB_B[i] = 255;
                    }
                    LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                            8,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0, true
                                        );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 255;
                            HUB_B[Right_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_XV273US_Individual_Control(
                                                2,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 255;
                            HUB_B[Top_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_XV273US_Individual_Control(
                                                2,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 255;
                        HUB_B[i] = 255;
                    }
                    LED_Control_API.Alririo_Apply_XV273US_Individual_Control(
                                            2,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0, true
                                        );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 255;
                            HUB_B[Right_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_XV273US_Individual_Control(
                                                4,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 255;
                            HUB_B[Top_num] = 255;
                        }
                        LED_Control_API.Alririo_Apply_XV273US_Individual_Control(
                                                4,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0, true
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 255;
                        HUB_B[i] = 255;
                    }
                    LED_Control_API.Alririo_Apply_XV273US_Individual_Control(
                                            4,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0, true
                                        );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("GH300: Port1", select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 128;
                            HUB_B[Right_num] = 128;
                        }
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                1,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 128;
                            HUB_B[Top_num] = 128;
                        }
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                1,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 128;
                        HUB_B[i] = 128;
                    }
                    LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                            1,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0
                                        );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("GH300: Port2", select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 128;
                            HUB_B[Right_num] = 128;
                        }
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                2,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 128;
                            HUB_B[Top_num] = 128;
                        }
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                2,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 128;
                        HUB_B[i] = 128;
                    }
                    LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                            2,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0
                                        );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("GH300: Port3", select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 128;
                            HUB_B[Right_num] = 128;
                        }
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                4,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 128;
                            HUB_B[Top_num] = 128;
                        }
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                4,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 128;
                        HUB_B[i] = 128;
                    }
                    LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                            4,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0
                                        );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("GH300: Port4", select_device_string, true) == 0 && Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                //Profile 3 is special case = top + right
                if (selected_profile == 2 && (select_position == REGION_INDEX_RIGHT || select_position == REGION_INDEX_TOP))
                {
                    if (select_position == REGION_INDEX_RIGHT)
                    {
                        for (Right_num = 0; Right_num < Convert.ToInt32(TextBox_Right_LED_Num.Text); Right_num++)
                        {
                            HUB_R[Right_num] = 0;
                            HUB_G[Right_num] = 128;
                            HUB_B[Right_num] = 128;
                        }
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                8,
                                                Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0
                                            );
                    }
                    else if (select_position == REGION_INDEX_TOP)
                    {
                        for (Top_num = Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num < Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text); Top_num++)
                        {
                            HUB_R[Top_num] = 0;
                            HUB_G[Top_num] = 128;
                            HUB_B[Top_num] = 128;
                        }
                        LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                8,
                                                Convert.ToInt32(TextBox_Top_LED_Num.Text) + Convert.ToInt32(TextBox_Right_LED_Num.Text),
                                                HUB_R, HUB_G, HUB_B, 0
                                            );
                    }
                }
                else
                {
                    for (int i = 0; i < demo_number; i++)
                    {
                        HUB_R[i] = 0;
                        HUB_G[i] = 128;
                        HUB_B[i] = 128;
                    }
                    LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                            8,
                                            demo_number,
                                            HUB_R, HUB_G, HUB_B, 0
                                        );
                }

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("GB100", select_device_string, true) == 0 && MainWindow.IsEnable_GB100)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                for (int i = 0; i < MainWindow.Num_of_GB100; i++)
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, 0, 255, 255, Alririo_Basic_Lighting_Control.MAX_USB_BRIGHTNESS, 0, 0, 2, i);
                }
            }
            else if (string.Compare("GB300", select_device_string, true) == 0 && MainWindow.IsEnable_GB300)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                LED_Control_API.Alririo_Apply_GB300_Global_Control(0, Alririo_Basic_Lighting_Control.GB300_ALL_LIGHT_BAR, 0, 255, 255, Alririo_Basic_Lighting_Control.MAX_USB_BRIGHTNESS, 0, 0, 2, 0);
            }
            else if (string.Compare("GM310", select_device_string, true) == 0 && MainWindow.IsEnable_GM310)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Static, MainWindow.HID_Index_of_GM310);
                LED_Control_API.Alririo_Apply_GM310_LED_Enable_Color_Control(0, MainWindow.HID_Index_of_GM310);
                LED_Control_API.Alririo_Apply_GM310_LED_Color_Control(0, 255, 255, MainWindow.HID_Index_of_GM310);
                LED_Control_API.Alririo_Apply_GM310_LED_Brightness_Control(Alririo_Basic_Lighting_Control.GM310_MAX_BRIGHTNESS_LEVEL, MainWindow.HID_Index_of_GM310);

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("GK300", select_device_string, true) == 0 && MainWindow.IsEnable_GK300)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                // The four GK300 commands are sent with a 2 ms sleep between them, which blocks
                // the calling UI thread for about 6 ms.
                LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GK300_Static, MainWindow.HID_Index_of_GK300);
                Thread.Sleep(2);
                LED_Control_API.Alririo_Apply_GK300_LED_Enable_Color_Control(0, MainWindow.HID_Index_of_GK300);
                Thread.Sleep(2);
                LED_Control_API.Alririo_Apply_K92_LED_Color_Control(0, 255, 255, MainWindow.HID_Index_of_GK300);
                Thread.Sleep(2);
                LED_Control_API.Alririo_Apply_K92_LED_Brightness_Control(Alririo_Basic_Lighting_Control.GK300_MAX_BRIGHTNESS_LEVEL, MainWindow.HID_Index_of_GK300);

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("X35", select_device_string, true) == 0 && MainWindow.IsEnable_X35)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;

                // X35 receives the same colour, red 0, green 255 and blue 255, for both regions.
                LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(0, 255, 255, 0, 255, 255, 0);

                Timer_Demo = new Timer(Timer_Demo_END, null, DEMO_DURATION * 1000, Timeout.Infinite);
            }
            else if (string.Compare("GH300", select_device_string, true) == 0 && MainWindow.IsEnable_GH300)
            {
                Stop_Timer();
                Current_demo_device = select_device_string;
            }
        }
        
        /// <summary>
        /// Turns off the device recorded in Current_demo_device. For hub ports it sends an all-zero
        /// buffer at the device's maximum LED count, so every LED goes dark whatever count the demo
        /// used. It runs on the UI thread from Stop_Timer and on a thread-pool thread from
        /// Timer_Demo_END, and both paths use the shared buffer.
        /// </summary>
        private void Turn_Off_Demo_Lighting()
        {
            // Clearing gives the all-zero colours that the port calls below send.
            Reset_Light_Hub_Array();

            if (string.Compare("CG437K P: Port1", Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.CG437K_IsPort1_Enabled)
            {
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                    1,
                                                    Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0, true
                                                );
            }
            else if (string.Compare("CG437K P: Port2", Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.CG437K_IsPort2_Enabled)
            {
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                    2,
                                                    Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0, true
                                                );
            }
            else if (string.Compare("CG437K P: Port3", Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.CG437K_IsPort3_Enabled)
            {
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                    4,
                                                    Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0, true
                                                );
            }
            else if (string.Compare("CG437K P: Port4", Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.CG437K_IsPort4_Enabled)
            {
                LED_Control_API.Alririo_Apply_CG437K_Individual_Control(
                                                    8,
                                                    Alririo_Basic_Lighting_Control.CG437K_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0, true
                                                );
            }
            else if (string.Compare("GH300: Port1", Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.GH300_IsPort1_Enabled)
            {
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                    1,
                                                    Alririo_Basic_Lighting_Control.GH300_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0
                                                );
            }
            else if (string.Compare("GH300: Port2", Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.GH300_IsPort2_Enabled)
            {
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                    2,
                                                    Alririo_Basic_Lighting_Control.GH300_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0
                                                );
            }
            else if (string.Compare("GH300: Port3", Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.GH300_IsPort3_Enabled)
            {
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                    4,
                                                    Alririo_Basic_Lighting_Control.GH300_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0
                                                );
            }
            else if (string.Compare("GH300: Port4", Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.GH300_IsPort4_Enabled)
            {
                LED_Control_API.Alririo_Apply_GH300_Individual_Control(
                                                    8,
                                                    Alririo_Basic_Lighting_Control.GH300_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0
                                                );
            }
            else if (string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port2, Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.XBXV273U_IsPort2_Enabled)
            {
                LED_Control_API.Alririo_Apply_XV273US_Individual_Control(
                                                    2,
                                                    Alririo_Basic_Lighting_Control.XBXV273U_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0, true
                                                );
            }
            else if (string.Compare(Alririo_Lighting_Device_Table.Model_Name_ENE6K7752UA0_Port3, Current_demo_device, true) == 0 && Alririo_Basic_Lighting_Control.XBXV273U_IsPort3_Enabled)
            {
                LED_Control_API.Alririo_Apply_XV273US_Individual_Control(
                                                    4,
                                                    Alririo_Basic_Lighting_Control.XBXV273U_LED_MAX_Num,
                                                    HUB_R, HUB_G, HUB_B, 0, true
                                                );
            }
            else if (string.Compare("GB100", Current_demo_device, true) == 0 && MainWindow.IsEnable_GB100)
            {
                for (int i = 0; i < MainWindow.Num_of_GB100; i++) // turn off the control of all GB100
                {
                    LED_Control_API.Alririo_Apply_Lumic_Global_Control(0, 0, 0, 0, 0, 0, 0, 0, i);
                }
            }
            else if (string.Compare("GB300", Current_demo_device, true) == 0 && MainWindow.IsEnable_GB300)
            {
                LED_Control_API.Alririo_Apply_GB300_Global_Control(0, Alririo_Basic_Lighting_Control.GB300_ALL_LIGHT_BAR, 0, 0, 0, 0, 0, 0, 0, 0);
            }
            else if (string.Compare("GM310", Current_demo_device, true) == 0 && MainWindow.IsEnable_GM310)
            {
                // GM310 and GK300 are turned off through the target-HID getters, not the
                // MainWindow indices the demo used, by switching the light effect to its disable
                // value.
                LED_Control_API.Alririo_Apply_GM310_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GM310_Disable, LED_Control_API.Alririo_Get_GM310_Target_HID_Index());
            }
            else if (string.Compare("GK300", Current_demo_device, true) == 0 && MainWindow.IsEnable_GK300)
            {
                LED_Control_API.Alririo_Apply_K92_LED_Light_Effect_Control(Alririo_Basic_Lighting_Control.Lighting_Effect_GK300_Disable, LED_Control_API.Alririo_Get_K92_Target_HID_Index());
            }
            else if (string.Compare("X35", Current_demo_device, true) == 0 && MainWindow.IsEnable_X35)
            {
                LED_Control_API.Alririo_Apply_X35_Two_Region_RGB(0, 0, 0, 0, 0, 0, 0);
            }

            // Every call ends with a 30 ms pause, including one that matched no device, so each
            // Stop_Timer call from a demo adds that delay on the UI thread.
            Thread.Sleep(30);
        }

        /// <summary>
        /// Turns the current device off before disposing the timer. A demo started while the
        /// previous one is still lit therefore switches it off first, and a timer that has not
        /// fired yet never calls back.
        /// </summary>
        private void Stop_Timer()
        {
            Turn_Off_Demo_Lighting();

            if (Timer_Demo != null)
            {
                Timer_Demo.Dispose();
            }
        }

        /// <summary>
        /// Runs once on a thread-pool thread when the demo time ends; it touches no controls, only
        /// the device and the buffer.
        /// </summary>
        private void Timer_Demo_END(object state)
        {            
            Turn_Off_Demo_Lighting();
        }

        /// <summary>
        /// All three arrays are built from one constant length, so HUB_R.Length gives the length of
        /// each.
        /// </summary>
        private void Reset_Light_Hub_Array()
        {
            Array.Clear(HUB_R, 0, HUB_R.Length);
            Array.Clear(HUB_G, 0, HUB_R.Length);
            Array.Clear(HUB_B, 0, HUB_R.Length);
        }
    }
}
