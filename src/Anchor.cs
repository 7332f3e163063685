/// <summary>
/// Where ScreenLayout.Align places an item: one X bit and one Y bit, tested by bit.
/// </summary>
[System.Flags]
public enum Anchor
{
    UNDEFINED = 0,
    XBasisLEFT = 0x1,
    XBasisRIGHT = 0x2,
    XBasisCENTER = 0x4,
    YBasisTOP = 0x8,
    YBasisBOTTOM = 0x10,
    YBasisCENTER = 0x20,
    TopLeft = XBasisLEFT | YBasisTOP,
    Center = XBasisCENTER | YBasisCENTER
}
