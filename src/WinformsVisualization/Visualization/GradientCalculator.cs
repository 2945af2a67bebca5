/*
 * Maps a fraction to a colour by blending linearly between neighbouring entries of a colour list,
 * with alpha fixed at 255; with one colour it returns that colour, and with none the default
 * Color.
 */
using System;
using System.Drawing;
using System.Linq;

namespace WinformsVisualization.Visualization
{
    internal class GradientCalculator
    {
        private Color[] _colors;

        public GradientCalculator()
        {
        }

        public GradientCalculator(params Color[] colors)
        {
            _colors = colors;
        }

        public Color[] Colors
        {
            get { return _colors ?? (_colors = new Color[0]); }
            set { _colors = value; }
        }

        public Color GetColor(float perc)
        {
            if (Colors.Length > 1)
            {
                // Subtracting 0.5 before Convert.ToInt32's rounding picks the lower colour of the
                // segment, and the modulo gives the place within it. With three colours and perc
                // 0.6: index ToInt32(0.7) = 1, position 0.1 * 2 = 0.2, so the result is 80% colour
                // 1 and 20% colour 2.
                int leftPosition = Convert.ToInt32(((_colors.Length - 1)*perc) - 0.5f);
                float position = perc%(1f/(_colors.Length - 1))*(_colors.Length - 1);

                // Clamps the index so leftPosition + 1 stays inside the array.
                if (leftPosition + 1 >= Colors.Length)
                    leftPosition = Colors.Length - 2;

                return Color.FromArgb(255, (byte)(_colors[leftPosition + 1].R * position + _colors[leftPosition].R * (1f - position)),
                    (byte) (_colors[leftPosition + 1].G * position + _colors[leftPosition].G * (1f - position)),
                    (byte) (_colors[leftPosition + 1].B * position + _colors[leftPosition].B * (1f - position)));
            }
            
            return Colors.FirstOrDefault();
        }
    }
}
