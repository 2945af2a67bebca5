/*
 * A settings page that shows the running assembly's file version and lets the user check for
 * updates through AutoUpdater. A check click disables the button, shows a waiting image and
 * attaches ShowWaitingUI and Reback_MainPage to AutoUpdater's events. Reback_MainPage detaches
 * both and restores the page once the updater form closes. Both close buttons navigate back and
 * hide the main window's frame, and Button_Close_Click also cancels a pending server query first.
 */
using AutoUpgradeLib;
using NamedPipeWrapper;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Forms;

namespace CaldeVan.Page
{
    /// <summary>
    /// System_Setting.xaml 的互動邏輯
    /// </summary>
    public partial class System_Setting: System.Windows.Controls.Page
    {        //宣告主視窗是為起始主視窗的資訊
        /// <summary>
        /// The application's first window, cast with as, so it is null if that window is not a
        /// MainWindow; the close handlers use its frame_main_page.
        /// </summary>
        MainWindow Form = System.Windows.Application.Current.Windows[0] as MainWindow;
        //呼叫Function存取版本資訊
        public System_Setting()
        {
            InitializeComponent();
            
            // Merges MainWindow's shared resource dictionary so resources defined there resolve in
            // this page.
            Resources.MergedDictionaries.Add(MainWindow.ResourceDic);

            ShowAppInfo();            
        }

        private void button_close_app_Click(object sender, RoutedEventArgs e)
        {
            // With no journal entry to return to, the click does nothing and the frame stays
            // visible.
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
            }
        }

        private void button_check_for_update_Click(object sender, RoutedEventArgs e)
        {
            image_waiting_gif_Alririo.Visibility = Visibility.Visible;
            image_waiting_gif_Alririo.IsEnabled = true;
            button_check_for_update.Opacity = MainWindow.OPACITY_DISABLE_UI;
            button_check_for_update.IsEnabled = false;
            // Background mode and owner are set before Start so they are in place when the check
            // runs.
            AutoUpdater.SetbackgroundUpdate = false;
            AutoUpdater.SetFormOwner(Form);
            AutoUpdater.Start("https://downloads.example/supportfiles/files/support/sourcefile/RGBLIGHTSENSE_version.xml");
            // Handlers are attached on every click, but the button stays disabled until
            // Reback_MainPage detaches them, so they are not attached twice.
            AutoUpdater.ServerStateChanged += ShowWaitingUI;
            AutoUpdater.UpdateFormCloseChanged += Reback_MainPage;
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            // Stops any pending server query before the page is left.
            AutoUpdater.Cancel_QueryServer_backgroundwoker();
            // A cancelled query raises no event, so this page's handlers are detached here.
            AutoUpdater.ServerStateChanged -= ShowWaitingUI;
            AutoUpdater.UpdateFormCloseChanged -= Reback_MainPage;
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
                Form.frame_main_page.Visibility = Visibility.Hidden;
            }
        }

        private void ShowAppInfo()
        {
            FileVersionInfo lVersInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            // Falls back to a fixed version text when the file carries no version resource.
            if (lVersInfo.FileVersion != null)
            {
                SW_verion.Content = lVersInfo.FileVersion;
            }
            else
            {
                SW_verion.Content = "1.0.0.0";
            }            
        }
        public void ShowWaitingUI(object sender, EventArgs e)
        {
            // Marshals onto the page's UI thread, since its controls may only be touched there;
            // Invoke waits until the change is applied.
            this.Dispatcher.Invoke(() =>
            {
                this.Page_System_Setting.Opacity = MainWindow.OPACITY_DISABLE_UI;
                this.Page_System_Setting.IsEnabled = false;
            });
        }
        public void Reback_MainPage(object sender, EventArgs e)
        {
            // Each check attaches both handlers, so they are detached once its result is closed.
            AutoUpdater.ServerStateChanged -= ShowWaitingUI;
            AutoUpdater.UpdateFormCloseChanged -= Reback_MainPage;
            // Undoes both ShowWaitingUI and the check click: hides the waiting image and
            // re-enables the page and the check button.
            this.Dispatcher.Invoke(() =>
            {
                image_waiting_gif_Alririo.Visibility = Visibility.Hidden;
                image_waiting_gif_Alririo.IsEnabled = false;
                this.Page_System_Setting.IsEnabled = true;
                this.Page_System_Setting.Opacity = MainWindow.OPACITY_ENABLE_UI;
                button_check_for_update.Opacity = MainWindow.OPACITY_ENABLE_UI;
                button_check_for_update.IsEnabled = true;
            });
        }
    }
}
