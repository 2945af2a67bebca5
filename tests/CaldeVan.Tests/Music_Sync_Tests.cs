/*
 * Feeds synthetic sine samples straight into a spectrum provider through
 * Alririo_Audio_Spectrum_Analyzer_API. It then reads back the bars and checks which bar peaks, how
 * loud it is, and how the music level holds and then falls with the milliseconds passed to
 * Get_Spectrum_Bars. No capture device is opened; the last test only checks that stopping and
 * reading with nothing running returns zeros.
 */
using System;
using System.Linq;
using CSCore.DSP;
using GaltaRia;
using NAudio.Wave;
using WinformsVisualization.Visualization;
using Xunit;

namespace CaldeVan.Tests
{
    public class Music_Sync_Tests
    {
        private const int SAMPLE_RATE = 44100;
        private const int BAR_COUNT = 50;

        /// <summary>
        /// Builds interleaved 32-bit float samples with the same value in every channel. For
        /// example, 4096 stereo frames give 4096 × 2 × 4 = 32768 bytes.
        /// </summary>
        private static byte[] Sine_Bytes(double frequency, float amplitude, int channels, int frames)
        {
            var bytes = new byte[frames * channels * 4];
            for (int i = 0; i < frames; i++)
            {
                float sample = (float)(amplitude * Math.Sin(2 * Math.PI * frequency * i / SAMPLE_RATE));
                for (int c = 0; c < channels; c++)
                    BitConverter.GetBytes(sample).CopyTo(bytes, (i * channels + c) * 4);
            }
            return bytes;
        }

        [Fact]
        public void Bars_peak_at_the_band_of_a_played_sine()
        {
            var format = WaveFormat.CreateIeeeFloatWaveFormat(SAMPLE_RATE, 2);
            var provider = new BasicSpectrumProvider(2, SAMPLE_RATE, FftSize.Fft4096);
            // 4096 frames fill one Fft4096 window exactly.
            byte[] sine = Sine_Bytes(1000, 0.8f, 2, 4096);

            Alririo_Audio_Spectrum_Analyzer_API.Add_Samples(provider, sine, sine.Length, format);
            float[] bars = Alririo_Audio_Spectrum_Analyzer_API.Get_Spectrum_Bars(provider, 0, BAR_COUNT);

            // The expected bar is the first whose upper edge, Band_Edge(bar + 1), lies above the
            // tone, that is, the band holding 1000 Hz.
            int expected = Enumerable.Range(0, BAR_COUNT).First(bar => Alririo_Audio_Spectrum_Analyzer_API.Band_Edge(bar + 1, BAR_COUNT) > 1000);
            Assert.Equal(BAR_COUNT, bars.Length);
            Assert.Equal(expected, Array.IndexOf(bars, bars.Max()));
            Assert.InRange(bars.Max(), 0.8f, 1f);
            // The lowest bar must stay quiet, showing the tone's energy is not spread down into
            // the bass.
            Assert.InRange(bars[0], 0f, 0.3f);
        }

        [Fact]
        public void Sixteen_bit_sound_reaches_the_same_band()
        {
            var format = new WaveFormat(SAMPLE_RATE, 16, 1);
            var provider = new BasicSpectrumProvider(1, SAMPLE_RATE, FftSize.Fft4096);
            var bytes = new byte[4096 * 2];
            for (int i = 0; i < 4096; i++)
                BitConverter.GetBytes((short)(20000 * Math.Sin(2 * Math.PI * 5000.0 * i / SAMPLE_RATE))).CopyTo(bytes, i * 2);

            Alririo_Audio_Spectrum_Analyzer_API.Add_Samples(provider, bytes, bytes.Length, format);
            float[] bars = Alririo_Audio_Spectrum_Analyzer_API.Get_Spectrum_Bars(provider, 0, BAR_COUNT);

            int expected = Enumerable.Range(0, BAR_COUNT).First(bar => Alririo_Audio_Spectrum_Analyzer_API.Band_Edge(bar + 1, BAR_COUNT) > 5000);
            Assert.Equal(expected, Array.IndexOf(bars, bars.Max()));
        }

        [Fact]
        public void Level_stays_full_between_capture_packets_and_falls_to_zero_after_the_silence_time()
        {
            var format = WaveFormat.CreateIeeeFloatWaveFormat(SAMPLE_RATE, 2);
            var provider = new BasicSpectrumProvider(2, SAMPLE_RATE, FftSize.Fft4096);
            byte[] loud = Sine_Bytes(200, 1f, 2, 4096);
            Alririo_Audio_Spectrum_Analyzer_API.Add_Samples(provider, loud, loud.Length, format);
            // The second argument is the time in milliseconds since the last samples. Readings at
            // 0 and 40 stay near full, while SILENCE_MS + 50 must drop the level to exactly 0.
            Assert.InRange(Alririo_Music_Sync.Music_Level(Alririo_Audio_Spectrum_Analyzer_API.Get_Spectrum_Bars(provider, 0, BAR_COUNT)), 0.95, 1.0);

            // Read again before the next capture packet: the latest samples still count.
            Assert.InRange(Alririo_Music_Sync.Music_Level(Alririo_Audio_Spectrum_Analyzer_API.Get_Spectrum_Bars(provider, 40, BAR_COUNT)), 0.95, 1.0);

            // The sound stops: capture adds nothing more, and the level falls to 0.
            Assert.Equal(0, Alririo_Music_Sync.Music_Level(Alririo_Audio_Spectrum_Analyzer_API.Get_Spectrum_Bars(provider, Alririo_Audio_Spectrum_Analyzer_API.SILENCE_MS + 50, BAR_COUNT)));
        }

        [Fact]
        public void Stopping_music_sync_when_nothing_runs_is_safe()
        {
            // Neither object has started anything, so each stop must return without throwing, and
            // a read must give an array of the requested count filled with zeros.
            new Alririo_Audio_Spectrum_Analyzer_API().Alririo_Stop_Audio_Spectrum_Capture();
            new Alririo_Music_Sync().All_Sync_Music_Control_Thread_Stop();
            Assert.Equal(new float[BAR_COUNT], new Alririo_Audio_Spectrum_Analyzer_API().Alririo_Get_Audio_Spectrum_Bars(BAR_COUNT));
        }
    }
}
