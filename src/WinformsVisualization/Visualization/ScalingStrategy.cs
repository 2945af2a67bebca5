/*
 * Three scaling choices, where the default value 0 selects Decibel, the first member.
 */
namespace WinformsVisualization.Visualization {

    public enum ScalingStrategy {
        Decibel,	
        Linear,		
        Sqrt,		
    }
}
