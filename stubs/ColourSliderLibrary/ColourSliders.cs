// Stand-in for ColourSliderLibrary, which no package registry here serves: sliders over the card
// background's hue, saturation and lightness, each showing its scale as a gradient.
using System.Windows.Controls;
using System.Windows.Media;

namespace ColourSliderLibrary
{
    /// <summary>
    /// Hue in degrees, 0 to 360.
    /// </summary>
    public class ColourSlider : Slider
    {
        public ColourSlider()
        {
            Minimum = 0;
            Maximum = 360;
            GradientStopCollection stops = new GradientStopCollection();
            Color[] hues = { Colors.Red, Colors.Yellow, Colors.Lime, Colors.Cyan, Colors.Blue, Colors.Magenta, Colors.Red };
            for (int i = 0; i != hues.Length; i++)
            {
                stops.Add(new GradientStop(hues[i], i / (hues.Length - 1.0)));
            }
            Background = new LinearGradientBrush(stops, 0);
        }
    }

    /// <summary>
    /// Saturation scale, 0 (grey) to 1 (unchanged).
    /// </summary>
    public class SatSlider : Slider
    {
        public SatSlider()
        {
            Minimum = 0;
            Maximum = 1;
            Background = new LinearGradientBrush(Colors.Gray, Colors.Red, 0);
        }
    }

    /// <summary>
    /// Lightness, 0 (black) to 1 (white); 0.5 leaves the picture as it is.
    /// </summary>
    public class LightnessSlider : Slider
    {
        public LightnessSlider()
        {
            Minimum = 0;
            Maximum = 1;
            Background = new LinearGradientBrush(new GradientStopCollection { new GradientStop(Colors.Black, 0), new GradientStop(Colors.Gray, 0.5), new GradientStop(Colors.White, 1) }, 0);
        }
    }
}
