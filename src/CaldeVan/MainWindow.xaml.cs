/*
 * Runs the main window of a lighting-control app. The constructor builds the tray icon and
 * registers two named window messages. It then starts device detection, reads the saved settings
 * and starts a named-pipe server and a background version check. Once the window handle exists, a
 * hook on its message loop reacts to USB arrival and removal by detecting devices again, to one
 * registered message by switching two device models off, and to a hotkey by opening a demo video
 * window. Closing undoes the hook, the hotkey, the tray icon and the pipe. The brightness slider
 * compares the selected level with the applied one to decide whether Apply is enabled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using System.ComponentModel;

using GaltaRia;
using System.Windows.Input;
using GlobalLowLevelHooks;
using Microsoft.Win32;
using NamedPipeWrapper;
using System.Collections.ObjectModel;
using System.Windows.Threading;

using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Baml2006;
using System.Xaml;

namespace CaldeVan
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        private MouseHook mouseHook;
        private KeyboardHook keyboardHook;
        /// <summary>
        /// Fixed pipe name that the string-typed server below is created on when the window is
        /// constructed.
        /// </summary>
        const string PIPE_NAME = "Alririo_Monitor_NamePipe";
        private readonly NamedPipeServer<string> _server =
        new NamedPipeServer<string>(PIPE_NAME);
        /// <summary>
        /// A hash set, so adding a client name that is already present leaves the set unchanged.
        /// </summary>
        private readonly ISet<string> _clients =
        new HashSet<string>();

        public static ResourceDictionary ResourceDic = null;

        public static List<string> Lighting_Effect_List
        {
            get;
            set;
        }

        public static List<string> Lighting_Mode_List
        {
            get;
            set;
        }

        public static List<string> Music_Style_List
        {
            get;
            set;
        }

        /// <summary>
        /// These lists are static, so every window instance and page reads the same lists; each
        /// constructor run replaces the two device lists with new ones.
        /// </summary>
        public static List<string> Current_Connected_Devices_Model_List
        {
            get;
            set;
        }

        public static List<string> Current_Connected_Devices_GUI_Style_List
        {
            get;
            set;
        }

        #region Default R G B
        /// <summary>
        /// The three arrays are read column by column: index i gives the default colour of colour
        /// button i+1, so index 0 is (255, 0, 0) and index 6 is (0, 150, 255). There are seven
        /// entries, one per button ID 1 to 7.
        /// </summary>
        private int[] Default_R = { 255, 255, 255, 255, 100, 0, 0 };
        private int[] Default_G = { 0, 80, 125, 200, 255, 100, 150 };
        private int[] Default_B = { 0, 0, 0, 0, 0, 50, 255 };

        /// <summary>
        /// The seven recent-colour slots all start white (255, 255, 255).
        /// current_recent_color_index walks them from 0 up to MAX_RECENT_COLOR_INDEX, which is 6.
        /// </summary>
        private int[] Recent_R = { 255, 255, 255, 255, 255, 255, 255 };
        private int[] Recent_G = { 255, 255, 255, 255, 255, 255, 255 };
        private int[] Recent_B = { 255, 255, 255, 255, 255, 255, 255 };
        #endregion

        /// <summary>
        /// Brightness and speed are doubles because they hold slider values; both start at level 5.
        /// </summary>
        public double Current_Select_brightness_level = 5;
        public int previous_lighting_mode;
        public double Current_Select_speed_level = 5;
        public int Current_Select_lighting_mode;
        public int Current_Apply_lighting_mode;
        public int previous_light_effect;
        public int previous_music_light_effect;
        /// <summary>
        /// The previous and current RGB values both start at mid grey, 128 on each channel.
        /// </summary>
        public int previous_R = 128;
        public int previous_G = 128;
        public int previous_B = 128;
        public int Current_R = 128;
        public int Current_G = 128;
        public int Current_B = 128;
        /// <summary>
        /// All three button fields start on button 1, the button whose Checked event the
        /// constructor wires to Color_Button_Checked.
        /// </summary>
        public int Current_Apply_Color_Button = Color_Button1_ID;
        public int Current_Select_Color_Button = Color_Button1_ID;
        public int Previous_Select_Color_Button = Color_Button1_ID;
        private int current_recent_color_index = 0;
        /// <summary>
        /// Adding this offset to a button ID gives that button's recent-colour ID: Color_Button3_ID
        /// 3 + 10 = Color_Button3_Recent_ID 13.
        /// </summary>
        private const int CURRENT_COLOR_INDEX_OFFSET = 10;
        private string current_string_Basic = "";
        private string current_string_Music = "";
        private string current_string_Screen = "";
        private string current_string_Game = "";

        const int Max_GM310_Brightness_Level = 3;
        private bool Is_Toggle_LED_OnOff_Checked_Event = true;

        /// <summary>
        /// These opacities are paired with IsEnabled: a disabled control is dimmed to 0.3 and an
        /// enabled one is shown at 1.0.
        /// </summary>
        public const double OPACITY_DISABLE_UI = 0.3;
        public const double OPACITY_ENABLE_UI = 1.0;

        /// <summary>
        /// A Windows Forms tray icon hosted by this WPF window. It stays visible until OnClosing
        /// disposes it.
        /// </summary>
        private System.Windows.Forms.NotifyIcon AlririoNotifyIcon = new System.Windows.Forms.NotifyIcon();
        private Alririo_Detect_OS_Version Detect_Current_OS = new Alririo_Detect_OS_Version();
        private Alririo_Get_Current_DPI Get_Current_DPI = new Alririo_Get_Current_DPI();
        private Alririo_Basic_Lighting_Control Basic_Lighting_Control = new Alririo_Basic_Lighting_Control();
        private Alririo_Music_Sync _Alririo_Music_Sync = new Alririo_Music_Sync();
        private Alririo_Audio_Spectrum_Analyzer_API _Alririo_Audio_Spectrum_Analyzer_API = new Alririo_Audio_Spectrum_Analyzer_API();
        private Alririo_KB_Mouse_LightEffect _Alririo_KB_Mouse_LightEffect = new Alririo_KB_Mouse_LightEffect();
        private Alririo_ColorSpace_Convert Color_Space_Convert = new Alririo_ColorSpace_Convert();
        private Alririo_DXGI_Histogram DXGI_Histogram = new Alririo_DXGI_Histogram();

        private BackgroundWorker background_Detect_Lighting_Device = new BackgroundWorker();
        private ObservableCollection<Alririo_Lighting_Device_Information> Current_Device_List = new ObservableCollection<Alririo_Lighting_Device_Information>();
        private Alririo_Lighting_Hub_Restore_Info GH300_Port1_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info GH300_Port2_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info GH300_Port3_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info GH300_Port4_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info GH300_LOGO_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();

        private Alririo_Lighting_Hub_Restore_Info CG437K_Port1_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info CG437K_Port2_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info CG437K_Port3_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info CG437K_Port4_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info XBXV273U_Port1_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info XBXV273U_Port2_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();
        private Alririo_Lighting_Hub_Restore_Info XBXV273U_Port3_Restore_Info = new Alririo_Lighting_Hub_Restore_Info();

        public const int Color_Button1_ID = 1;
        public const int Color_Button2_ID = 2;
        public const int Color_Button3_ID = 3;
        public const int Color_Button4_ID = 4;
        public const int Color_Button5_ID = 5;
        public const int Color_Button6_ID = 6;
        public const int Color_Button7_ID = 7;

        public const int Color_Button1_Recent_ID = 11;
        public const int Color_Button2_Recent_ID = 12;
        public const int Color_Button3_Recent_ID = 13;
        public const int Color_Button4_Recent_ID = 14;
        public const int Color_Button5_Recent_ID = 15;
        public const int Color_Button6_Recent_ID = 16;
        public const int Color_Button7_Recent_ID = 17;

        /// <summary>
        /// The mode numbers run from 0 to 3, and each has its own current_string field above.
        /// </summary>
        public const int LIGHTING_MODE_BASIC = 0;
        public const int LIGHTING_MODE_MUSIC = 1;
        public const int LIGHTING_MODE_SCREEN = 2;
        public const int LIGHTING_MODE_GAME = 3;
        private bool IsControl_by_User = true;
        private const int MAX_RECENT_COLOR_INDEX = 6;
        private bool Is_Control_by_BRASAZA = false;
        private bool IsWindows10 = false;
        private CaldeVan.Page.Window_Demo_Video demo_video_window;

        /// <summary>
        /// Matches the seven label/checkbox pairs, label_Light_Device_1 to 7, that the
        /// window-message handler searches.
        /// </summary>
        private const int MAX_NUM_OF_UI_SUPPORTED_DEVICES = 7;
        /// <summary>
        /// Three parallel arrays of 75 entries, where the same index in each forms one colour.
        /// </summary>
        private int[] Rainbow_R = new int[75];
        private int[] Rainbow_G = new int[75];
        private int[] Rainbow_B = new int[75];
        private int Restore_GB100_Light_Effect_Index;
        private int Restore_GB100_R;
        private int Restore_GB100_G;
        private int Restore_GB100_B;
        private int Restore_GB100_Brightness;
        private int Restore_GB100_Speed;
        private bool Is_GB100_Loss_Control;
        private bool Is_GH300_Loss_Control;
        private bool Is_CG437K_Loss_Control;
        private bool Is_XBXV273U_Loss_Control;
        private int Device_UI_Index;
        private IntPtr _windowHandle;
        private HwndSource hwndSource;

        private const int AMBIENT_LEVEL_1 = 400;
        private const int AMBIENT_LEVEL_2 = 100;
        private const int AMBIENT_LEVEL_3 = 20;

        private const int LED_BRIGHTNESS_LEVEL_1 = 0;
        private const int LED_BRIGHTNESS_LEVEL_2 = 128;
        private const int LED_BRIGHTNESS_LEVEL_3 = 32;

        #region Background thread
        Thread Open_Lighting_Thread;
        #endregion

        public MainWindow()
        {
            // Bindings in the XAML resolve against this window's own properties.
            DataContext = this;

            // Creates the named controls. Every later step touches them, so this call must come
            // first.
            InitializeComponent();
            // Attached here, as the colour page does with its slider: the initial XAML values
            // would run these handlers while the controls they read are not created yet.
            slider_Brightness.ValueChanged += slider_Brightness_ValueChanged;
            slider_Speed.ValueChanged += slider_Speed_ValueChanged;
            Color_Button1.Checked += Color_Button_Checked;
            // The frame starts on a blank entry, so each page opened in it has one to go back to.
            frame_main_page.Navigate(new Grid());
            // Runs before Alririo_Notification_config, which reads the "Exit" text from this
            // window's resources.
            SetAppLanguage();
            Alririo_Set_Lighting_Mode_Language();
            Alririo_Set_Basic_Light_Effect_List_Language();

            // The OS check is done once, and its result is kept for the life of the window.
            IsWindows10 = Detect_Current_OS.IsWindows10();
            this.Closing += OnClosing;
            this.Closed += MainWindow_Closed;

            Alririo_Notification_config();

            Current_Connected_Devices_Model_List = new List<string> { "GB100", "GM310", "GM300", "GK300", "GH300", "X35", "GB300", "CG437K P", "XB/XV273U S" };
            Current_Connected_Devices_GUI_Style_List = new List<string> { "Light_Bar_Checkbox_Style", "Mouse_Checkbox_Style", "KB_Checkbox_Style", "Light_Hub_Checkbox_Style", "Monitor_Checkbox_Style" };

            // RegisterWindowMessage returns the same ID in every process that registers the same
            // string, so another process can post these two messages. Alririo_WndProc matches
            // incoming messages against the stored IDs.
            GaltaRia.Alririo_Handle_Message.ALRIRIO_SEND_TO_BRASAZA_MESSAGE = Alririo_Handle_Message.RegisterWindowMessage("{4695579F-999A-41d4-9FAF-EFFCE93EBF17}");
            GaltaRia.Alririo_Handle_Message.BRASAZA_SEND_TO_ALRIRIO_MESSAGE = Alririo_Handle_Message.RegisterWindowMessage("{4695579F-999A-41d4-9FAF-EFFCE93EBF16}");

            // Apply starts disabled and dimmed. Handlers such as slider_Brightness_ValueChanged
            // enable it once a setting differs from the applied one.
            Apply_Button_Grid.IsEnabled = false;
            Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;

            Hide_Device_Status_UI();
            Background_Detect_Lighting_Device();
            Get_Basic_Setting_From_Registry();

            // Started here and closed in OnClosing.
            Alririo_NamePiped_API.Init_NamePiped_Server();
            Background_Version_Detect();
        }

        /// <summary>
        /// Drags the window only while the left button is held and the cursor is above the top edge
        /// of tabControl_MainPage. At Y = -10 the window moves; at Y = 5 nothing happens, so
        /// presses inside the tab area are left to the controls.
        /// </summary>
        private void Move_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (Mouse.GetPosition(tabControl_MainPage).Y < 0)
                {
                    this.DragMove();
                }
            }
        }

        /// <summary>
        /// hwndSource and _windowHandle are set in OnSourceInitialized. The hook and hotkey
        /// registered there are released here, and so are the histogram process and the pipe
        /// server.
        /// </summary>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            AlririoNotifyIcon.Dispose();
            // A new delegate over the same method and target compares equal to the one added, so
            // RemoveHook removes the hook that was installed.
            hwndSource.RemoveHook(new HwndSourceHook(Alririo_WndProc));
            // Releases the hotkey that OnSourceInitialized registered, passing the saved window
            // handle.
            GaltaRia.Alririo_HotKey.Alririo_UnregisterHotKey(_windowHandle);
            DXGI_Histogram.Disable_DXGI_Process();

            Alririo_NamePiped_API.Close_NamePiped_Server();
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // radioButton_device_light_checked, further down, calls turn_off_LED_control when this
            // button is the one that is checked.
            radioButton_device_light_off.IsChecked = true;
        }

        private void AlririoNotifyIcon_Click(object sender, EventArgs e)
        {
            // Show reverses the Hide done in button_min_app_Click; the window state is then
            // restored from Minimized.
            this.Show();
            this.WindowState = WindowState.Normal;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void CaldeVan_Exit(Object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void Alririo_Notification_config()
        {
            AlririoNotifyIcon.Text = "RGB Light Sense";
            // The icon is read from a pack resource stream built into the application.
            AlririoNotifyIcon.Icon = new System.Drawing.Icon(Application.GetResourceStream(new Uri("pack://application:,,,/UI/RGB Light Sense-APP_256X256.ico")).Stream);
            AlririoNotifyIcon.Click += new EventHandler(AlririoNotifyIcon_Click);

            System.Windows.Forms.ContextMenu AlririoMenuItem = new System.Windows.Forms.ContextMenu();
            System.Windows.Forms.MenuItem AlririoSubMenuItem = new System.Windows.Forms.MenuItem();
            AlririoSubMenuItem.Index = 0;
            // Uses the localized "Exit" text when this window's resources hold that key; otherwise
            // it falls back to the literal "Exit".
            if (this.Resources["Exit"] != null)
            {
                AlririoSubMenuItem.Text = this.Resources["Exit"].ToString();
            }
            else
            {
                AlririoSubMenuItem.Text = "Exit";
            }
            AlririoSubMenuItem.Click += new EventHandler(CaldeVan_Exit);
            AlririoMenuItem.MenuItems.Add(AlririoSubMenuItem);

            AlririoNotifyIcon.ContextMenu = AlririoMenuItem;
            // Made visible only after the text, icon, click handler and menu are all set.
            AlririoNotifyIcon.Visible = true;
        }

        /// <summary>
        /// The window handle exists only from this point, so the message hook, the USB notification
        /// registration and the hotkey registration happen here and not in the constructor. If no
        /// HwndSource is found, none of them take place.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            if (hwndSource != null)
            {
                hwndSource.AddHook(new HwndSourceHook(Alririo_WndProc));
                Alririo_USBNotification.RegisterUsbDeviceNotification(hwndSource.Handle);
                _windowHandle = hwndSource.Handle;
                Alririo_HotKey.Alririo_RegisterHotKey(_windowHandle);
            }
        } 

        /// <summary>
        /// Returns IntPtr.Zero and never sets handled, so WPF still processes every message after
        /// this hook has looked at it.
        /// </summary>
        private IntPtr Alririo_WndProc(IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled)
        {
            WindowsMessage_Define.WindowMessage _windowsMessage = (WindowsMessage_Define.WindowMessage)msg;
            WindowsMessage_Define.WindowMessageParameter wParamCode = (WindowsMessage_Define.WindowMessageParameter)wParam.ToInt32();

            if ((_windowsMessage == WindowsMessage_Define.WindowMessage.WM_DISPLAYCHANGE) || (_windowsMessage == WindowsMessage_Define.WindowMessage.WM_SETFOCUS))
            {
            }
            else if (_windowsMessage == WindowsMessage_Define.WindowMessage.WM_DEVICECHANGE) // USB plug-in & plug-out
            {
                // Arrival and removal both run full detection again and then refresh the device
                // UI. Only arrival waits first.
                switch(wParamCode)
                {
                    case WindowsMessage_Define.WindowMessageParameter.DBT_DEVICEARRIVAL:
                        Thread.Sleep(50); //if we find device immediately, firmlare version read will fail.
                        Alririo_Detect_Lighting_Device.Do_All_Lighting_Device_Detection();
                        Do_Lighting_Device_UI_Update(true);
                    break;

                    case WindowsMessage_Define.WindowMessageParameter.DBT_DEVICEREMOVECOMPLETE:
                        Alririo_Detect_Lighting_Device.Do_All_Lighting_Device_Detection();
                        Do_Lighting_Device_UI_Update(true);
                    break;
                }
            }
            else if (msg == Alririo_Handle_Message.ALRIRIO_SEND_TO_BRASAZA_MESSAGE)
            {
                if (wParamCode == WindowsMessage_Define.WindowMessageParameter.PBT_APMQUERYSTANDBY)
                {

                }
            }
            else if (msg == Alririo_Handle_Message.BRASAZA_SEND_TO_ALRIRIO_MESSAGE)
            {
                if (wParamCode == WindowsMessage_Define.WindowMessageParameter.PBT_APMQUERYSTANDBY)
                {
                    // The flag is reset first, so any lParam other than 1 leaves it false.
                    Alririo_Handle_Message.Is_Control_by_BRASAZA = false;

                    if(lParam.ToInt32() == 1)
                    {
                        Alririo_Handle_Message.Is_Control_by_BRASAZA = true;

                        // For each of the two models, if enabled: mark it disabled, then uncheck
                        // the first of the seven device checkboxes whose label matches the model
                        // name. String.Compare with ignoreCase true returns 0 for a match, so a
                        // label with different letter case also counts. If no label matches, the
                        // device is switched off and its checked status saved directly.
                        if (IsEnable_GM310)
                        {
                            IsEnable_GM310 = false;
                            if (String.Compare(label_Light_Device_1.Content.ToString(),"GM310",true) == 0)
                            {
                                CheckBox_Light_Device_1.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_2.Content.ToString(), "GM310", true) == 0)
                            {
                                CheckBox_Light_Device_2.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_3.Content.ToString(), "GM310", true) == 0)
                            {
                                CheckBox_Light_Device_3.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_4.Content.ToString(), "GM310", true) == 0)
                            {
                                CheckBox_Light_Device_4.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_5.Content.ToString(), "GM310", true) == 0)
                            {
                                CheckBox_Light_Device_5.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_6.Content.ToString(), "GM310", true) == 0)
                            {
                                CheckBox_Light_Device_6.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_7.Content.ToString(), "GM310", true) == 0)
                            {
                                CheckBox_Light_Device_7.IsChecked = false;
                            }
                            else
                            {
                                Set_Current_Device_ON_OFF_by_UI("GM310", false);
                                Save_Current_Device_Checked_Status("GM310", false);
                            }
                        }

                        if (IsEnable_GK300)
                        {
                            IsEnable_GK300 = false;

                            if (String.Compare(label_Light_Device_1.Content.ToString(), "GK300", true) == 0)
                            {
                                CheckBox_Light_Device_1.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_2.Content.ToString(), "GK300", true) == 0)
                            {
                                CheckBox_Light_Device_2.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_3.Content.ToString(), "GK300", true) == 0)
                            {
                                CheckBox_Light_Device_3.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_4.Content.ToString(), "GK300", true) == 0)
                            {
                                CheckBox_Light_Device_4.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_5.Content.ToString(), "GK300", true) == 0)
                            {
                                CheckBox_Light_Device_5.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_6.Content.ToString(), "GK300", true) == 0)
                            {
                                CheckBox_Light_Device_6.IsChecked = false;
                            }
                            else if (String.Compare(label_Light_Device_7.Content.ToString(), "GK300", true) == 0)
                            {
                                CheckBox_Light_Device_7.IsChecked = false;
                            }
                            else
                            {
                                Set_Current_Device_ON_OFF_by_UI("GK300", false);
                                Save_Current_Device_Checked_Status("GK300", false);
                            }
                        }
                    }
                }
            }
            else if (msg == 0x0312) // WM_HOTKEY
            {
                // The hotkey opens the demo video window, one at a time.
                if (demo_video_window == null)
                {
                    demo_video_window = new CaldeVan.Page.Window_Demo_Video();
                    // Clearing the field on Closed lets the next hotkey press open a new window.
                    demo_video_window.Closed += (sender, e) => demo_video_window = null;
                    demo_video_window.Show();
                }
            }
            return IntPtr.Zero;
        }


        private void Background_Version_Detect()
        {
            // Sets the updater to background mode and gives it this window as owner before Start.
            // After that it subscribes to the server-state and update-form-closed events.
            AutoUpgradeLib.AutoUpdater.SetbackgroundUpdate = true;
            AutoUpgradeLib.AutoUpdater.SetFormOwner(this);
            AutoUpgradeLib.AutoUpdater.Start("https://download-host.example/supportfiles/files/support/sourcefile/RGBLIGHTSENSE_version.xml");
            AutoUpgradeLib.AutoUpdater.ServerStateChanged += ShowQueryResult;
            AutoUpgradeLib.AutoUpdater.UpdateFormCloseChanged += RebackMainPage;
        }

        public void ShowQueryResult(object sender, EventArgs e)
        {
            // Dispatcher.Invoke runs the change on the window's thread, as WPF controls require,
            // whichever thread raises the event. The frame is shown only when the updater reports
            // a newer version.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (AutoUpgradeLib.AutoUpdater.IsWithNewversion())
                {
                    frame_main_page.Visibility = Visibility.Visible;
                }
            }));
        }

        public void RebackMainPage(object sender, EventArgs e)
        {
            // Hides the frame again on the window's thread when the update form closes.
            this.Dispatcher.Invoke(new Action(() =>
            {
                frame_main_page.Visibility = Visibility.Hidden;
            }));
  
        }
        private void button_close_tips_Click(object sender, RoutedEventArgs e)
        {
            // Closing the no-device tip ends the whole application, not just the tip.
            Grid_No_Device.Visibility = Visibility.Hidden;
            Application.Current.Shutdown();
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void button_SystemSetting_Click(object sender, RoutedEventArgs e)
        {
            // Stops the updater's background server query before the frame is taken over by the
            // settings page.
            AutoUpgradeLib.AutoUpdater.Cancel_QueryServer_backgroundwoker();
            frame_main_page.NavigationService.Navigate(new System.Uri("Page\\System_Setting.xaml", System.UriKind.Relative));
            frame_main_page.Visibility = System.Windows.Visibility.Visible;
            // The frame is shown with its navigation bar hidden, so the page's own controls handle
            // leaving it.
            frame_main_page.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden;
        }

        private void button_min_app_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            // Hide removes the window from the taskbar, and the tray icon becomes the way back
            // through AlririoNotifyIcon_Click. A balloon tip announces this.
            this.Hide();
            AlririoNotifyIcon.BalloonTipText = "RGB Light Sense";
            AlririoNotifyIcon.ShowBalloonTip(100);
        }

        private void button_close_app_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void EnterToMainPage_Navigated(object sender, NavigationEventArgs e)
        {
            // The colour picker's RGB is read only when the flag is set. The flag is then cleared
            // so a later navigation does not apply it again.
            if (Color_Picker_IsChanged)
            {
                Get_RGB_from_Color_Picker_for_UI();
            }
            Color_Picker_IsChanged = false;
        }

        private void Toggle_LED_OnOff_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void Toggle_LED_OnOff_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void radioButton_device_light_checked(object sender, RoutedEventArgs e)
        {
            // Turns LED control on or off to match whichever radio button is checked. If neither
            // is checked, nothing is done.
            if (radioButton_device_light_on.IsChecked.Value)
            {
                turn_on_LED_control();
            }
            else if (radioButton_device_light_off.IsChecked.Value)
            {
                turn_off_LED_control();
            }
        }

        private void Button_More_Color_Click(object sender, RoutedEventArgs e)
        {
            // Opens the colour page in the frame, shown with its navigation bar hidden.
            frame_main_page.NavigationService.Navigate(new System.Uri("Page\\Color_Customized.xaml", System.UriKind.Relative));
            frame_main_page.Visibility = System.Windows.Visibility.Visible;
            frame_main_page.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden;
        }

        private void slider_Brightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Apply and Discard are enabled when the slider differs from the applied brightness
            // and LED control is on. Otherwise Apply is disabled only if no other setting differs,
            // and Discard is left as it was. With the applied level at 5, moving to 7 enables
            // both; moving back to 5 disables Apply if nothing else has changed.
            if ((slider_Brightness.Value != Current_Apply_brightness_level) && IsEnable_LED_Control)
            {
                Apply_Button_Grid.IsEnabled = true;
                Apply_Button_Grid.Opacity = OPACITY_ENABLE_UI;

                button_Light_Effect_Discard.IsEnabled = true;
                button_Light_Effect_Discard.Opacity = OPACITY_ENABLE_UI; 
            }
            else if (Is_Any_UI_Setting_Change() == false)
            {
                Apply_Button_Grid.IsEnabled = false;
                Apply_Button_Grid.Opacity = OPACITY_DISABLE_UI;
            }
            // The selected level is stored whichever branch ran.
            Current_Select_brightness_level = slider_Brightness.Value;
        }
    }
}
