using Microsoft.Xna.Framework;
using Xunit;

public class SceneLightingTests
{
    private static readonly SceneLighting Lighting = new SceneLighting();

    private static void Near(Vector4 expected, Vector4 actual)
    {
        Assert.Equal(expected.X, actual.X, 4);
        Assert.Equal(expected.Y, actual.Y, 4);
        Assert.Equal(expected.Z, actual.Z, 4);
        Assert.Equal(expected.W, actual.W, 4);
    }

    [Fact]
    public void RgbToHsvGivesHueSaturationAndValueInZeroToOneAndKeepsAlpha()
    {
        // Orange at 30 degrees is 0.5/6 of a turn, and alpha passes through unchanged.
        Near(new Vector4(0.5f / 6f, 1f, 1f, 0.7f), Lighting.RgbToHsv(new Vector4(1f, 0.5f, 0f, 0.7f)));
        Near(new Vector4(1f / 3f, 0.5f, 0.8f, 1f), Lighting.RgbToHsv(new Vector4(0.4f, 0.8f, 0.4f, 1f)));
        Near(new Vector4(2f / 3f, 1f, 0.5f, 1f), Lighting.RgbToHsv(new Vector4(0f, 0f, 0.5f, 1f)));
        // Grey has zero saturation, and its hue comes out as 0.
        Near(new Vector4(0f, 0f, 0.4f, 1f), Lighting.RgbToHsv(new Vector4(0.4f, 0.4f, 0.4f, 1f)));
    }

    [Fact]
    public void RgbToHsvWrapsTheNegativeHueOfRedAboveBlueAboveGreen()
    {
        // Red is the maximum with blue above green, giving a hue of -1/12 turn, which wraps to
        // 11/12.
        Near(new Vector4(11f / 12f, 1f, 1f, 1f), Lighting.RgbToHsv(new Vector4(1f, 0f, 0.5f, 1f)));
    }

    [Fact]
    public void HsvToRgbBlendsEachOfTheSixHueSectors()
    {
        Vector4[] expected =
        {
            new Vector4(1f, 0.25f, 0f, 1f), new Vector4(0.75f, 1f, 0f, 1f), new Vector4(0f, 1f, 0.25f, 1f),
            new Vector4(0f, 0.75f, 1f, 1f), new Vector4(0.25f, 0f, 1f, 1f), new Vector4(1f, 0f, 0.75f, 1f),
        };
        for (int sector = 0; sector < 6; sector++)
        {
            // A quarter into each sector, the channel that is rising or falling sits at 0.25 or
            // 0.75.
            Near(expected[sector], Lighting.HsvToRgb(new Vector4((sector + 0.25f) / 6f, 1f, 1f, 1f)));
        }
    }

    [Fact]
    public void HsvToRgbTreatsHueOneAsRedAndZeroSaturationAsGrey()
    {
        // Hue 1 wraps back to red. Zero saturation puts the value on all three channels.
        Near(new Vector4(0.6f, 0f, 0f, 0.5f), Lighting.HsvToRgb(new Vector4(1f, 1f, 0.6f, 0.5f)));
        Near(new Vector4(0.3f, 0.3f, 0.3f, 1f), Lighting.HsvToRgb(new Vector4(0.4f, 0f, 0.3f, 1f)));
    }
}
