// Stand-in for CSCore.DSP's FftProvider and FftSize (CSCore is not served by any package
// registry): the base class of WinformsVisualization's BasicSpectrumProvider. It buffers the
// samples, mixing the channels to one, and hands the transform of the latest FftSize samples
// on to NAudio.Core's FastFourierTransform.
using System;
using NAudio.Dsp;

namespace CSCore.DSP
{
    public enum FftSize
    {
        Fft64 = 64,
        Fft128 = 128,
        Fft256 = 256,
        Fft512 = 512,
        Fft1024 = 1024,
        Fft2048 = 2048,
        Fft4096 = 4096,
        Fft8192 = 8192,
        Fft16384 = 16384
    }

    public class FftProvider
    {
        private readonly int _channels;
        private readonly float[] _samples;
        private int _position;
        private readonly object _lock = new object();

        public FftSize FftSize { get; private set; }

        public FftProvider(int channels, FftSize fftSize)
        {
            if (channels < 1)
                throw new ArgumentOutOfRangeException("channels");
            _channels = channels;
            FftSize = fftSize;
            _samples = new float[(int)fftSize];
        }

        /// <summary>
        /// Takes count interleaved samples, that is count / channels frames, each mixed to one value.
        /// </summary>
        public virtual void Add(float[] samples, int count)
        {
            lock (_lock)
            {
                for (int i = 0; i + _channels <= count; i += _channels)
                {
                    float sum = 0;
                    for (int c = 0; c < _channels; c++)
                        sum += samples[i + c];
                    Store(sum / _channels);
                }
            }
        }

        public virtual void Add(float left, float right)
        {
            lock (_lock)
            {
                Store((left + right) / 2);
            }
        }

        private void Store(float value)
        {
            _samples[_position] = value;
            _position = (_position + 1) % _samples.Length;
        }

        /// <summary>
        /// Fills result with the magnitude of each frequency bin, up to FftSize / 2 bins, of the
        /// latest FftSize samples.
        /// </summary>
        public bool GetFftData(float[] result)
        {
            int size = (int)FftSize;
            var data = new Complex[size];
            lock (_lock)
            {
                for (int i = 0; i < size; i++)
                {
                    data[i].X = _samples[(_position + i) % size] * (float)FastFourierTransform.HannWindow(i, size);
                }
            }
            FastFourierTransform.FFT(true, (int)Math.Log(size, 2), data);
            for (int i = 0; i < result.Length && i < size / 2; i++)
            {
                result[i] = (float)Math.Sqrt(data[i].X * data[i].X + data[i].Y * data[i].Y);
            }
            return true;
        }
    }
}
