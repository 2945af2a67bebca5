/*
 * Declares the Win32 calls this program needs, with the values they take. Two static message ids
 * are exchanged with the partner program by broadcast to all applications. The file also registers
 * a window for USB device-interface notices and registers or frees one global hotkey. The message
 * ids stay 0 until a caller stores results of RegisterWindowMessage in them, so broadcasts are
 * meaningful only after that.
 */
using System;
using System.Runtime.InteropServices;

namespace GaltaRia
{
    /// <summary>
    /// Window messages shared with the partner program. Both sides register the same strings, so
    /// they get the same message ids.
    /// </summary>
    static class Alririo_Handle_Message
    {
        /// <summary>
        /// Win32 flag value that selects all applications as broadcast recipients.
        /// </summary>
        private const int BSM_APPLICATIONS = 0x00000008;

        /// <summary>
        /// RegisterWindowMessage gives the same id to every process that registers the same string,
        /// in the range 0xC000 to 0xFFFF, and 0 on failure.
        /// </summary>
        public static int ALRIRIO_SEND_TO_BRASAZA_MESSAGE;
        public static int BRASAZA_SEND_TO_ALRIRIO_MESSAGE;
        /// <summary>
        /// The recipients of BroadcastSystemMessage: all applications.
        /// </summary>
        public static int Alririo_dwRecipients = BSM_APPLICATIONS;
        public static bool Is_Control_by_BRASAZA;

        /// <summary>
        /// CharSet.Auto binds to RegisterWindowMessageW on current Windows, and SetLastError lets
        /// Marshal.GetLastWin32Error report why 0 came back.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int RegisterWindowMessage(string lpString);

        /// <summary>
        /// WPARAM and LPARAM are pointer-sized, so this private import takes IntPtr to keep the
        /// right width on both 32- and 64-bit processes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "BroadcastSystemMessage", SetLastError = true)]
        private static extern int BroadcastSystemMessage(int dwFlags, ref int lpdwRecipients, int uiMessage, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// lpdwRecipients is in and out, because Windows may write the recipients actually reached
        /// back into it. Passing Alririo_dwRecipients by ref can therefore change the shared field.
        /// </summary>
        public static int BroadcastSystemMessage(int dwFlags, ref int lpdwRecipients, int uiMessage, int wParam, int lParam)
        {
            // new IntPtr(int) sign-extends, so a negative int stays negative in the 64-bit
            // parameter.
            return BroadcastSystemMessage(dwFlags, ref lpdwRecipients, uiMessage, new IntPtr(wParam), new IntPtr(lParam));
        }
    }

    /// <summary>
    /// The Windows values of the messages and parameters that MainWindow's hook handles.
    /// </summary>
    static class WindowsMessage_Define
    {
        public enum WindowMessage
        {
            WM_SETFOCUS = 0x0007,
            WM_DISPLAYCHANGE = 0x007E,
            WM_DEVICECHANGE = 0x0219
        }

        public enum WindowMessageParameter
        {
            /// <summary>
            /// These mix wParam codes of two messages: PBT_ codes belong to WM_POWERBROADCAST and
            /// DBT_ codes to WM_DEVICECHANGE.
            /// </summary>
            PBT_APMQUERYSTANDBY = 0x0001,
            DBT_DEVICEARRIVAL = 0x8000,
            DBT_DEVICEREMOVECOMPLETE = 0x8004
        }
    }

    /// <summary>
    /// Registers a window for USB device arrival and removal, so that WM_DEVICECHANGE reaches it.
    /// </summary>
    static class Alririo_USBNotification
    {
        /// <summary>
        /// The device-interface filter form, sent with a window handle as recipient, makes notices
        /// arrive as WM_DEVICECHANGE on that window.
        /// </summary>
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        private static readonly Guid GUID_DEVINTERFACE_USB_DEVICE = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

        /// <summary>
        /// Sequential layout mirrors the Win32 filter structure. dbcc_name stands for the start of
        /// a variable-length name that a filter leaves empty.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            public short dbcc_name;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, IntPtr notificationFilter, int flags);

        private static IntPtr Notification_Handle;

        public static void RegisterUsbDeviceNotification(IntPtr windowHandle)
        {
            var filter = new DEV_BROADCAST_DEVICEINTERFACE
            {
                dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE,
                dbcc_classguid = GUID_DEVINTERFACE_USB_DEVICE
            };
            // The API needs the structure's byte size in dbcc_size. It is set on the local copy
            // before that copy is marshalled.
            filter.dbcc_size = Marshal.SizeOf(filter);
            // The API takes a pointer, so the filter is copied into unmanaged memory.
            IntPtr buffer = Marshal.AllocHGlobal(filter.dbcc_size);
            try
            {
                // fDeleteOld is false because the freshly allocated buffer holds no earlier
                // structure to release.
                Marshal.StructureToPtr(filter, buffer, false);
                // RegisterDeviceNotification returns IntPtr.Zero on failure, with the reason
                // available through SetLastError.
                Notification_Handle = RegisterDeviceNotification(windowHandle, buffer, DEVICE_NOTIFY_WINDOW_HANDLE);
            }
            finally
            {
                // Runs even when marshalling throws, so the buffer is always released.
                Marshal.FreeHGlobal(buffer);
            }
        }
    }

    /// <summary>
    /// The program's global hotkey, Ctrl+Alt+D, which opens the demo video window.
    /// </summary>
    static class Alririo_HotKey
    {
        /// <summary>
        /// WM_HOTKEY carries this id in wParam. Ids for application hotkeys must lie in 0x0000 to
        /// 0xBFFF.
        /// </summary>
        private const int HOTKEY_ID = 0x4C53;
        private const int MOD_ALT = 0x0001;
        private const int MOD_CONTROL = 0x0002;
        /// <summary>
        /// Virtual-key codes of letters equal their uppercase ASCII codes.
        /// </summary>
        private const int VK_D = 0x44;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        public static void Alririo_RegisterHotKey(IntPtr hWnd)
        {
            // RegisterHotKey returns false when another program or thread already holds
            // Ctrl+Alt+D.
            RegisterHotKey(hWnd, HOTKEY_ID, MOD_CONTROL | MOD_ALT, VK_D);
        }

        public static void Alririo_UnregisterHotKey(IntPtr hWnd)
        {
            // Frees the hotkey only when called with the same window handle and id used to
            // register it.
            UnregisterHotKey(hWnd, HOTKEY_ID);
        }
    }
}
