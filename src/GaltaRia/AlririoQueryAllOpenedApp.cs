/*
 * Lists the visible, titled top-level windows and turns them into three parallel static lists: a
 * description, an executable file name and a full path, with one entry per distinct executable.
 * GetOpenWindows clears those lists and returns a handle-to-title map. GetAllOpenedApp_info then
 * passes each handle to GetAppName, which finds the owning process and asks WMI for its executable
 * path before appending. Because GetOpenWindows clears the lists, it must run before a round of
 * GetAppName calls, or the entries pile up across refreshes. GetCortana_Handle reuses the same
 * enumeration to pick one window by title.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;

namespace GaltaRia
{
    public class AlririoQueryAllOpenedApp
    {
        [DllImport("USER32.DLL", EntryPoint = "EnumWindows")]
        private static extern bool EnumWindows(EnumWindowsProc enumFunc, int lParam);

        [DllImport("USER32.DLL", EntryPoint = "GetWindowText")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("USER32.DLL", EntryPoint = "GetWindowTextLength")]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("USER32.DLL", EntryPoint = "IsWindowVisible")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("USER32.DLL", EntryPoint = "GetShellWindow")]
        private static extern IntPtr GetShellWindow();

        [DllImport("user32")]
        private static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, out int ProcessId);

        private delegate bool EnumWindowsProc(IntPtr hWnd, int lParam);
        /// <summary>
        /// Index i in all three lists refers to the same application, because GetAppName always
        /// appends to all three together.
        /// </summary>
        public static List<string> Refresh_APP_Name_List = new List<string>();
        public static List<string> Refresh_APP_ExecuteFile_List = new List<string>();
        public static List<string> Refresh_APP_Path_List = new List<string>();
        /// <summary>
        /// The getters return the shared static lists themselves, so callers see later refreshes
        /// and can change the shared state.
        /// </summary>
        public List<string> Get_Refresh_APP_Name_List()
        {
            return Refresh_APP_Name_List;
        }
        public List<string> Get_Refresh_APP_ExecuteFile_List()
        {
            return Refresh_APP_ExecuteFile_List;
        }
        public List<string> Get_Refresh_APP_Path_List()
        {
            return Refresh_APP_Path_List;
        }
        public static IDictionary<IntPtr, string> GetOpenWindows()
        {
            Refresh_APP_Name_List.Clear();
            Refresh_APP_ExecuteFile_List.Clear();
            Refresh_APP_Path_List.Clear();

            IntPtr shellWindow = GetShellWindow();
            Dictionary<IntPtr, string> windows = new Dictionary<IntPtr, string>();

            // The callback returns true in every case, so enumeration always runs over every
            // top-level window.
            EnumWindows(delegate (IntPtr hWnd, int lParam)
            {
                // The desktop shell window is visible and may carry a title, so it is excluded by
                // handle.
                if (hWnd == shellWindow) return true;
                if (!IsWindowVisible(hWnd)) return true;

                int length = GetWindowTextLength(hWnd);
                if (length == 0) return true;

                // GetWindowText counts the terminating null in nMaxCount, so passing length + 1
                // lets a title of length 5 come back with all 5 characters.
                StringBuilder builder = new StringBuilder(length);
                GetWindowText(hWnd, builder, length + 1);

                // Assigning through the indexer means a repeated handle overwrites its entry
                // instead of throwing.
                windows[hWnd] = builder.ToString();
                return true;
            }, 0);

            return windows;
        }
        public static int GetWindowProcessID(IntPtr hwnd)
        {
            // The starting value is replaced by the out parameter when the call returns.
            int pid = 1;
            GetWindowThreadProcessId(hwnd, out pid);
            return pid;
        }

        public static void GetAppName(IntPtr hwnd)
        {
            string AppName = "";
            string DescriptionName = "";
            string ExecutablePath = "";
            int id = GetWindowProcessID(hwnd);
            // Process.GetProcessById throws ArgumentException if no process with that id is
            // running, and nothing here catches it.
            var myProc = Process.GetProcessById(id);
            bool AppFlag = true;
            var query = string.Format("SELECT ProcessId, ExecutablePath FROM Win32_Process WHERE ProcessId LIKE '{0}'", id.ToString());
            using (var searcher = new ManagementObjectSearcher(query))
            {
                ManagementObject mo = (from ManagementObject process in
                                           searcher.Get()
                                       select process).FirstOrDefault();
                // No object comes back when the process has exited since the window was listed.
                ExecutablePath = (string)mo?["ExecutablePath"];
            }
            if (ExecutablePath != null)
            {
                // Only the file name is kept, so C:\Apps\tool.exe becomes tool.exe; this is the
                // key used for duplicate checks below.
                AppName = Path.GetFileName(ExecutablePath);
                // A FileNotFoundException from reading version info is swallowed, and that window
                // adds nothing to the lists.
                try
                {
                    DescriptionName = FileVersionInfo.GetVersionInfo(ExecutablePath).FileDescription;
                    // An empty or missing file description falls back to the process name.
                    if (string.IsNullOrEmpty(DescriptionName))
                    {
                        DescriptionName = myProc.ProcessName;
                    }
                    // Windows whose description matches this name in any letter case are left out
                    // of the lists.
                    if (string.Compare(DescriptionName, "Alririo Display Widget", true) != 0)
                    {
                        if (Refresh_APP_ExecuteFile_List.Count == 0)
                        {
                            Refresh_APP_Name_List.Add(DescriptionName);
                            Refresh_APP_ExecuteFile_List.Add(AppName);
                            Refresh_APP_Path_List.Add(ExecutablePath);
                        }
                        else
                        {
                            // The file-name match ignores case, so TOOL.EXE and tool.exe count as
                            // one application. The first window seen keeps its description and
                            // path.
                            for (int i = 0; i < Refresh_APP_ExecuteFile_List.Count; i++)
                            {
                                if (string.Compare(AppName, Refresh_APP_ExecuteFile_List[i], true) == 0)
                                {
                                    AppFlag = false;
                                }
                            }
                            if (AppFlag)
                            {
                                Refresh_APP_Name_List.Add(DescriptionName);
                                Refresh_APP_ExecuteFile_List.Add(AppName);
                                Refresh_APP_Path_List.Add(ExecutablePath);
                            }
                        }
                    }
                }
                catch (FileNotFoundException)
                { }
            }
        }
        /// <summary>
        /// Runs a full refresh and writes each handle and title to the console while the lists
        /// fill.
        /// </summary>
        public static void GetAllOpenedApp_info()
        {
            var windows = GetOpenWindows();
            foreach (KeyValuePair<IntPtr, string> window in windows)
            {
                IntPtr handle = window.Key;
                string title = window.Value;
                GetAppName(handle);
                Console.WriteLine("{0}: {1}", handle, title);
            }
        }

        /// <summary>
        /// Also clears the three static lists as a side effect of calling GetOpenWindows.
        /// </summary>
        public static IntPtr GetCortana_Handle()
        {
            IntPtr handleTemp = IntPtr.Zero;
            var windows = GetOpenWindows();
            foreach (KeyValuePair<IntPtr, string> window in windows)
            {
                // handleTemp is reassigned on every pass. With no matching title, the method
                // returns the last handle iterated, or IntPtr.Zero when no windows were found.
                handleTemp = window.Key;
                string title = window.Value;
                
                // Contains is case-sensitive, so a title containing cortana in lower case does not
                // match.
                if((title == "Contana (小娜)") || (title.Contains("Cortana")) || (title.Contains("小娜")))
                {
                    Console.WriteLine("{0}", title);
                    return handleTemp;
                }
            }
            return handleTemp;
        }
    }
}
