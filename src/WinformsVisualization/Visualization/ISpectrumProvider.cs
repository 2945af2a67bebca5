using WinformsVisualization.Visualization;
namespace WinformsVisualization.Visualization {
    /// <summary>
    /// Interface for audio data providers
    /// </summary>
    public interface ISpectrumProvider {
        /// <summary>
        /// Get audio data
        /// </summary>
        /// <param name="fftBuffer">FFT buffer array</param>
        /// <param name="context">Context (e.g. channelNumber)</param>
        /// <returns>true if successfull</returns>
        bool GetFftData(float[] fftBuffer, object context);
        /// <summary>
        /// Vaidate index for given frequency
        /// </summary>
        /// <param name="frequency">Frequncy [Hz]</param>
        /// <returns>Array index, or -1 if invalid</returns>
        int GetFftBandIndex(float frequency);
    }
}   
