using Microsoft.Xna.Framework;
using Xunit;

public class ScreenLayoutTests
{
    private static readonly ScreenLayout Layout =
        new ScreenLayout(new Rectangle(0, 0, 1280, 720), new Rectangle(64, 36, 1152, 648));

    [Fact]
    public void RightAnchorTakesThePercentAsAMarginFromTheRightEdge()
    {
        // 10% of the width is 128, so x = 1280 - 128 - 100 = 1052. Likewise y = 720 - 72 - 50 =
        // 598.
        Rectangle r = Layout.Align(new Rectangle(0, 0, 100, 50), 0.1f, 0.1f, Anchor.XBasisRIGHT | Anchor.YBasisBOTTOM);
        Assert.Equal(1052, r.X);
        Assert.Equal(598, r.Y);
    }

    [Fact]
    public void CenterAnchorTakesThePercentAsAnOffsetFromTheCentre()
    {
        // x = 640 + 128 - 200/2 = 668 and y = 360 - 100/2 = 310.
        Vector2 v = Layout.Align(new Vector2(200, 100), 0.1f, 0f, Anchor.Center);
        Assert.Equal(new Vector2(668, 310), v);
    }

    [Fact]
    public void ItemsArePushedInsideTheSafeArea()
    {
        // A zero percent would give 0,0, but the safe area's corner 64,36 pushes it inside.
        Rectangle r = Layout.Align(new Rectangle(0, 0, 100, 50), 0f, 0f, Anchor.TopLeft);
        Assert.Equal(64, r.X);
        Assert.Equal(36, r.Y);
    }

    [Fact]
    public void WithoutAnAnchorTheIncomingPositionIsKept()
    {
        Rectangle r = Layout.Align(new Rectangle(300, 200, 10, 10), 0.5f, 0.5f, Anchor.UNDEFINED);
        Assert.Equal(300, r.X);
        Assert.Equal(200, r.Y);
    }
}
