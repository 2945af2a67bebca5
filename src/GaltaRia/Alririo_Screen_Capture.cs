using System;

using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Media.Imaging;
namespace GaltaRia
{
    /// <summary>
    /// Captures the whole primary screen as a WPF BitmapSource. Each call overwrites the static
    /// fields, so callers should keep the returned value rather than bSource.
    /// </summary>
    class Alririo_Screen_Capture
    {
        private static Bitmap Image_main_screen;
        private static Graphics graphic_main_screen;
        public static BitmapSource bSource;
        private static IntPtr handle;


        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        public static BitmapSource Screen_Capture()
        {
                // Only the primary screen is captured; other monitors are not included.
                Image_main_screen = new System.Drawing.Bitmap(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
                graphic_main_screen = Graphics.FromImage(Image_main_screen);
                handle = IntPtr.Zero;
            try
            {
                graphic_main_screen.CopyFromScreen(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 0), new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height));
                handle = Image_main_screen.GetHbitmap();

                // The BitmapSource holds its own copy of the pixels. That is why the GDI bitmap
                // and the System.Drawing objects can be released right after this call.
                bSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // The screen cannot be copied while the workstation is locked or a secure
                // desktop is shown; the last frame is returned until it can again.
            }
            finally
            {
                // Without DeleteObject, every frame would leak one GDI bitmap handle; the
                // objects are released on failure too.
                if (handle != IntPtr.Zero) DeleteObject(handle);
                Image_main_screen.Dispose();
                graphic_main_screen.Dispose();
            }
            return bSource;
        }
      } }
