// Stand-in for the product's screen-capture program, which is not part of this repository.
// It connects to the program's pipe "Alririo_Monitor_NamePipe" and, about every 30 ms, captures
// the primary screen, averages each of the 10 zones along the left, right and top edges, and
// writes one 90-byte frame: for zone z (top to bottom for the sides, left to right for the top)
// the bytes 9z..9z+8 are left R, G, B, right R, G, B, top R, G, B. It ends when the pipe closes.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;

namespace Alririo_DXGI_Capture
{
    static class Program
    {
        const string PIPE_NAME = "Alririo_Monitor_NamePipe";
        const int ZONE_NUMBER = 10;
        const int FRAME_RATE = 30;
        /// <summary>
        /// The edge strips are this fraction of the screen's width (sides) or height (top).
        /// </summary>
        const int EDGE_DIVIDER = 10;
        /// <summary>
        /// Every SAMPLE_STEP-th pixel in each direction is averaged.
        /// </summary>
        const int SAMPLE_STEP = 4;

        static void Main()
        {
            using (var pipe = new NamedPipeClientStream(".", PIPE_NAME, PipeDirection.Out))
            {
                pipe.Connect();
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                using (var bitmap = new Bitmap(screen.Width, screen.Height, PixelFormat.Format32bppArgb))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    try
                    {
                        while (pipe.IsConnected)
                        {
                            graphics.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
                            byte[] frame = Build_Frame(bitmap);
                            pipe.Write(frame, 0, frame.Length);
                            Thread.Sleep(FRAME_RATE);
                        }
                    }
                    catch (IOException)
                    {
                        // The program closed the pipe.
                    }
                }
            }
        }

        static byte[] Build_Frame(Bitmap bitmap)
        {
            int width = bitmap.Width, height = bitmap.Height;
            int side_width = Math.Max(1, width / EDGE_DIVIDER);
            int top_height = Math.Max(1, height / EDGE_DIVIDER);
            var frame = new byte[ZONE_NUMBER * 9];
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                var pixels = new byte[data.Stride * height];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                for (int zone = 0; zone < ZONE_NUMBER; zone++)
                {
                    int zone_top = height * zone / ZONE_NUMBER, zone_bottom = height * (zone + 1) / ZONE_NUMBER;
                    int zone_left = width * zone / ZONE_NUMBER, zone_right = width * (zone + 1) / ZONE_NUMBER;
                    Average(pixels, data.Stride, 0, side_width, zone_top, zone_bottom, frame, zone * 9);
                    Average(pixels, data.Stride, width - side_width, width, zone_top, zone_bottom, frame, zone * 9 + 3);
                    Average(pixels, data.Stride, zone_left, zone_right, 0, top_height, frame, zone * 9 + 6);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return frame;
        }

        /// <summary>
        /// Writes the average R, G and B of the rectangle [x0, x1) x [y0, y1) at frame[offset..].
        /// </summary>
        static void Average(byte[] pixels, int stride, int x0, int x1, int y0, int y1, byte[] frame, int offset)
        {
            long r = 0, g = 0, b = 0, count = 0;
            for (int y = y0; y < y1; y += SAMPLE_STEP)
            {
                for (int x = x0; x < x1; x += SAMPLE_STEP)
                {
                    int i = y * stride + x * 4;
                    b += pixels[i];
                    g += pixels[i + 1];
                    r += pixels[i + 2];
                    count++;
                }
            }
            if (count == 0)
                return;
            frame[offset] = (byte)(r / count);
            frame[offset + 1] = (byte)(g / count);
            frame[offset + 2] = (byte)(b / count);
        }
    }
}
