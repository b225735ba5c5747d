using Xunit;

namespace PrivaTra.Tests
{
    public class HLSRGBTests
    {
        // JBCCard.LoadOld turns an old project's hue (degrees), saturation and luminance into RGB.
        [Theory]
        [InlineData(0, 1, 0.5, 255, 0, 0)]
        [InlineData(120, 1, 0.5, 0, 255, 0)]
        [InlineData(240, 1, 0.75, 128, 128, 255)]
        [InlineData(30, 1, 0.25, 128, 64, 0)]
        [InlineData(300, 0, 0.5, 128, 128, 128)]
        public void ToRGBGivesTheColourOfHueSaturationAndLuminance(double hue, double sat, double lum, byte red, byte green, byte blue)
        {
            HLSRGB clr = new HLSRGB();
            clr.Hue = hue;
            clr.Saturation = sat;
            clr.Luminance = lum;
            clr.ToRGB();
            Assert.Equal(new[] { red, green, blue }, new[] { clr.Red, clr.Green, clr.Blue });
        }

        // JBCBg recolours each pixel through ToHLS and back, so its neutral settings keep the picture as it is.
        [Fact]
        public void ToHLSThenToRGBGivesTheSameColourBack()
        {
            HLSRGB clr = new HLSRGB();
            clr.Red = 0; clr.Green = 0; clr.Blue = 255;
            clr.ToHLS();
            Assert.Equal(240, clr.Hue, 6);
            Assert.Equal(1, clr.Saturation, 6);
            Assert.Equal(0.5, clr.Luminance, 6);

            for (int r = 0; r < 256; r += 17)
                for (int g = 0; g < 256; g += 51)
                    for (int b = 0; b < 256; b += 85)
                    {
                        clr.Red = (byte)r; clr.Green = (byte)g; clr.Blue = (byte)b;
                        clr.ToHLS();
                        clr.ToRGB();
                        Assert.Equal(new[] { r, g, b }, new int[] { clr.Red, clr.Green, clr.Blue });
                    }
        }

        // JBCBg adds its Hue to each pixel's hue unwrapped: a whole turn either way is the same colour.
        [Fact]
        public void HueOutsideOneTurnGoesRoundTheCircle()
        {
            HLSRGB clr = new HLSRGB();
            clr.Saturation = 1;
            clr.Luminance = 0.5;
            clr.Hue = 120 + 360;
            clr.ToRGB();
            Assert.Equal(new byte[] { 0, 255, 0 }, new[] { clr.Red, clr.Green, clr.Blue });
            clr.Hue = 120 - 360;
            clr.ToRGB();
            Assert.Equal(new byte[] { 0, 255, 0 }, new[] { clr.Red, clr.Green, clr.Blue });
        }
    }
}
