using System;
using CSCore.DSP;
using NAudio.Wave;
using WinformsVisualization.Visualization;

namespace GaltaRia
{
    /// <summary>
    /// Captures what the default output device plays (loopback) and turns it into spectrum bars
    /// from 0 to 1. The running capture is shared by all instances, so any instance stops it.
    /// </summary>
    class Alririo_Audio_Spectrum_Analyzer_API
    {
        private const FftSize FFT_SIZE = FftSize.Fft4096;
        private const double MIN_FREQUENCY = 20;
        private const double MAX_FREQUENCY = 20000;
        /// <summary>
        /// Magnitudes from MIN_DB (bar 0) to MAX_DB (bar 1); a full-scale sine reaches about -12 dB.
        /// </summary>
        private const double MIN_DB = -90;
        private const double MAX_DB = -12;
        /// <summary>
        /// Loopback capture hands samples over about every 50 ms while sound plays and none while
        /// the PC plays nothing, so only a gap of two 100 ms capture buffers counts as silence.
        /// </summary>
        internal const int SILENCE_MS = 200;

        private static readonly object Capture_Lock = new object();
        private static WasapiLoopbackCapture Capture;
        private static BasicSpectrumProvider Spectrum_Provider;
        /// <summary>
        /// Environment.TickCount when the capture last handed over samples.
        /// </summary>
        private static int Last_Samples_Tick;

        public void Alririo_Start_Audio_Spectrum_Capture()
        {
            lock (Capture_Lock)
            {
                if (Capture != null)
                    return;
                Capture = new WasapiLoopbackCapture();
                WaveFormat format = Capture.WaveFormat;
                var provider = new BasicSpectrumProvider(format.Channels, format.SampleRate, FFT_SIZE);
                Capture.DataAvailable += (sender, e) =>
                {
                    if (e.BytesRecorded > 0)
                        Last_Samples_Tick = Environment.TickCount;
                    Add_Samples(provider, e.Buffer, e.BytesRecorded, format);
                };
                Spectrum_Provider = provider;
                Capture.StartRecording();
            }
        }

        public void Alririo_Stop_Audio_Spectrum_Capture()
        {
            lock (Capture_Lock)
            {
                if (Capture == null)
                    return;
                Capture.StopRecording();
                Capture.Dispose();
                Capture = null;
                Spectrum_Provider = null;
            }
        }

        /// <summary>
        /// The latest bars, all 0 while nothing is captured or no sound came for SILENCE_MS.
        /// </summary>
        public float[] Alririo_Get_Audio_Spectrum_Bars(int bar_count)
        {
            BasicSpectrumProvider provider = Spectrum_Provider;
            return provider == null ? new float[bar_count] : Get_Spectrum_Bars(provider, unchecked(Environment.TickCount - Last_Samples_Tick), bar_count);
        }

        /// <summary>
        /// Hands the captured bytes to the provider as samples: 32-bit float or 16-bit PCM,
        /// interleaved by channel.
        /// </summary>
        internal static void Add_Samples(BasicSpectrumProvider provider, byte[] buffer, int bytes, WaveFormat format)
        {
            int bytes_per_sample = format.BitsPerSample / 8;
            var samples = new float[bytes / bytes_per_sample];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = bytes_per_sample == 4
                    ? BitConverter.ToSingle(buffer, i * 4)
                    : BitConverter.ToInt16(buffer, i * 2) / 32768f;
            }
            provider.Add(samples, samples.Length);
        }

        /// <summary>
        /// Splits MIN_FREQUENCY to MAX_FREQUENCY into bar_count bands of equal width on a log scale;
        /// each bar is the loudest bin of its band, in dB, scaled to 0..1. All bars are 0 when the
        /// last samples came more than SILENCE_MS before (ms_since_samples): loopback capture
        /// delivers nothing while the PC plays nothing.
        /// </summary>
        internal static float[] Get_Spectrum_Bars(BasicSpectrumProvider provider, int ms_since_samples, int bar_count)
        {
            var fft = new float[(int)FFT_SIZE];
            var bars = new float[bar_count];
            if (ms_since_samples > SILENCE_MS)
                return bars;
            provider.GetFftData(fft);
            for (int bar = 0; bar < bar_count; bar++)
            {
                int first = provider.GetFftBandIndex((float)Band_Edge(bar, bar_count));
                int last = Math.Max(first, provider.GetFftBandIndex((float)Band_Edge(bar + 1, bar_count)) - 1);
                float peak = 0;
                for (int i = first; i <= last && i < fft.Length / 2; i++)
                    peak = Math.Max(peak, fft[i]);
                double db = 20 * Math.Log10(Math.Max(peak, 1e-9));
                bars[bar] = (float)Math.Max(0, Math.Min(1, (db - MIN_DB) / (MAX_DB - MIN_DB)));
            }
            return bars;
        }

        internal static double Band_Edge(int bar, int bar_count)
        {
            return MIN_FREQUENCY * Math.Pow(MAX_FREQUENCY / MIN_FREQUENCY, (double)bar / bar_count);
        }
    }
}
