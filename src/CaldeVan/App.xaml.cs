using System.Threading;
using System.Windows;


namespace CaldeVan
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Static keeps the named mutex held for this process's lifetime.
        /// </summary>
        private static Mutex _mutex = null;
        protected override void OnStartup(StartupEventArgs e)
        {
            //只能執行一個程式
            _mutex = new Mutex(true, "RGB Light Sense", out bool createMutex);
            // False means another copy already owns the name, so this launch exits.
            if (!createMutex)
            {
                Application.Current.Shutdown();
            }
            else
            {
                // WPF loads StartupUri after OnStartup, so only the copy that holds the name sets
                // it and builds the main window; App.xaml names none.
                StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
            }
            base.OnStartup(e);
        }
    }
}
