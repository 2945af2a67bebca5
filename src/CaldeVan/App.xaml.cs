using System.Diagnostics;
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
            string processName = Process.GetCurrentProcess().ProcessName;
            //只能執行一個程式
            _mutex = new Mutex(true, "RGB Light Sense", out bool createMutex);
            // False means another copy already owns the name, so this launch exits.
            if (!createMutex)
            {
                // WPF reads StartupUri after OnStartup, so without this the main window is built.
                StartupUri = null;
                Application.Current.Shutdown();
            }
            base.OnStartup(e);
        }
    }
}
