/*
 * Extends CSCore's FftProvider so that several readers, each named by a context object, can each
 * take the FFT result once per new batch of samples. GetFftData records which contexts have read;
 * adding samples clears that record so every context may read again. GetFftBandIndex maps a
 * frequency to an FFT bin index.
 */
using System.Collections.Generic;
using CSCore.DSP;

namespace WinformsVisualization.Visualization
{
    public class BasicSpectrumProvider : FftProvider, ISpectrumProvider
    {
        private readonly int _sampleRate;
        private readonly List<object> _contexts;

        public BasicSpectrumProvider(int channels, int sampleRate, FftSize fftSize)
            : base(channels, fftSize)
        {
            if (sampleRate <= 0)
                throw new System.ArgumentOutOfRangeException("sampleRate");

            _sampleRate = sampleRate;
            _contexts = new List<object>();
        }

        /// <summary>
        /// Scales frequency against the Nyquist limit onto half the bins: at 44100 Hz with 4096
        /// points, 1000 Hz gives 1000 / 22050 * 2048 = 92.9, truncated to 92.
        /// </summary>
        public int GetFftBandIndex(float frequency)
        {
            int fftSize = (int) FftSize;
            double f = _sampleRate/2.0;
            // ReSharper disable once PossibleLossOfFraction
            return (int) ((frequency/f)*(fftSize/2));
        }

        public bool GetFftData(float[] fftResultBuffer, object context)
        {
            // A context that has already read since the last Add gets false and its buffer is left
            // untouched.
            if (!_contexts.Contains(context))
            {
                _contexts.Add(context);
                GetFftData(fftResultBuffer);
                return true;
            }

            return false;
        }

        public override void Add(float[] samples, int count)
        {
            base.Add(samples, count);

            // An empty batch leaves the record, so contexts that already read cannot read again.
            if (count > 0)
                _contexts.Clear();
        }

        public override void Add(float left, float right)
        {
            base.Add(left, right);
            _contexts.Clear();
        }
    }
}
