// Stand-in for AutoUpgradeLib, the program's updater (not served by any package registry).
// Start(url) reads the version file at that URL on a background worker; its form is given in
// README.md: <update><version>1.2.0.0</version><url>download link</url></update>.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;

namespace AutoUpgradeLib
{
    public static class AutoUpdater
    {
        /// <summary>
        /// True for the check at start-up, which prompts only when a newer version is found; false
        /// for the check the user asks for, which always shows its result.
        /// </summary>
        public static bool SetbackgroundUpdate { get; set; }

        public static event EventHandler ServerStateChanged;
        public static event EventHandler UpdateFormCloseChanged;

        private static Window Form_Owner;
        private static BackgroundWorker QueryServer_backgroundworker;
        private static Version Server_Version;
        private static string Download_Link;

        public static void SetFormOwner(Window owner)
        {
            Form_Owner = owner;
        }

        public static void Start(string url)
        {
            Server_Version = null;
            Download_Link = null;
            var worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.DoWork += (sender, e) =>
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        XElement update = XDocument.Parse(client.DownloadString(url)).Root;
                        Server_Version = new Version((string)update.Element("version"));
                        Download_Link = (string)update.Element("url");
                    }
                }
                catch (Exception)
                {
                    Server_Version = null;
                }
                e.Cancel = worker.CancellationPending;
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Cancelled)
                    return;
                ServerStateChanged?.Invoke(null, EventArgs.Empty);
                // The close event tells that a shown result was closed, so a start-up check that
                // shows nothing raises none.
                if (!SetbackgroundUpdate || IsWithNewversion())
                {
                    Show_Result();
                    UpdateFormCloseChanged?.Invoke(null, EventArgs.Empty);
                }
            };
            QueryServer_backgroundworker = worker;
            worker.RunWorkerAsync();
        }

        public static bool IsWithNewversion()
        {
            return Server_Version != null && Server_Version > Program_Version();
        }

        public static void Cancel_QueryServer_backgroundwoker()
        {
            if (QueryServer_backgroundworker != null && QueryServer_backgroundworker.IsBusy)
                QueryServer_backgroundworker.CancelAsync();
        }

        private static Version Program_Version()
        {
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;
            return new Version(version ?? "0.0.0.0");
        }

        private static void Show_Result()
        {
            const string caption = "RGB Light Sense";
            if (Server_Version == null)
            {
                MessageBox.Show(Form_Owner, "The update server could not be reached.", caption);
            }
            else if (!IsWithNewversion())
            {
                MessageBox.Show(Form_Owner, "RGB Light Sense is up to date.", caption);
            }
            else if (MessageBox.Show(Form_Owner, "Version " + Server_Version + " is available. Open the download page?",
                         caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Process.Start(Download_Link);
            }
        }
    }
}
