using System;
using System.Diagnostics;
using System.IO;

namespace GaltaRia
{
    /// <summary>
    /// Starts and ends the screen-capture program that lies beside the program's exe. It
    /// connects to the pipe of Alririo_NamePiped_API and sends the colours at the screen's edges.
    /// The process is shared, so any instance ends it.
    /// </summary>
    class Alririo_DXGI_Histogram
    {
        public const string CAPTURE_PROGRAM = "Alririo_DXGI_Capture.exe";
        private static Process Capture_Process;

        public void Enable_DXGI_Process()
        {
            if (Capture_Process != null && !Capture_Process.HasExited)
                return;
            Capture_Process = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CAPTURE_PROGRAM))
            {
                UseShellExecute = false,
                CreateNoWindow = true
            });
        }

        public void Disable_DXGI_Process()
        {
            if (Capture_Process == null)
                return;
            if (!Capture_Process.HasExited)
                Capture_Process.Kill();
            Capture_Process.Dispose();
            Capture_Process = null;
        }
    }
}
