/*
 * Holds four static string arrays. PrimaryStrings has two literals, and SecondaryStrings,
 * TertiaryStrings and QuaternaryStrings hold 15, 21 and 22 entries fetched from
 * StringTable.GetString by numeric key. C# runs these static field initializers once, before the
 * class is first used, so every GetString call happens at that point rather than on each array
 * access.
 */
using Microsoft.Xna.Framework;


public sealed class StringTables
{

    /// <summary>
    /// There is nothing to set here, because all of the data lives in static fields shared by every
    /// instance.
    /// </summary>
    public StringTables()
    {

    }
    public static string[] PrimaryStrings = new string[] { "random", "1933" };

    /// <summary>
    /// The order of entries in each initializer is their index order, so inserting or removing one
    /// shifts the index of every later entry.
    /// </summary>
    public static string[] SecondaryStrings = new string[] {
        StringTable.GetString(-1576646260), StringTable.GetString(-1576646237), StringTable.GetString(-1576646198),
        StringTable.GetString(-1576646163), StringTable.GetString(-1576646100), StringTable.GetString(-1576645993),
        StringTable.GetString(-1576645944), StringTable.GetString(-1576645883), StringTable.GetString(-1576645784),
        StringTable.GetString(-1576645665), StringTable.GetString(-1576651768), StringTable.GetString(-1576651673),
        StringTable.GetString(-1576651626), StringTable.GetString(-1576651561), StringTable.GetString(-1576651522)
    };

    /// <summary>
    /// Any code that indexes these arrays depends on these exact lengths; an index at or past the
    /// length throws an IndexOutOfRangeException.
    /// </summary>
    public static string[] TertiaryStrings = new string[] {
        StringTable.GetString(-1576651503), StringTable.GetString(-1576651426), StringTable.GetString(-1576651395),
        StringTable.GetString(-1576651358), StringTable.GetString(-1576651313), StringTable.GetString(-1576651284),
        StringTable.GetString(-1576651247), StringTable.GetString(-1576651220), StringTable.GetString(-1576651181),
        StringTable.GetString(-1576651160), StringTable.GetString(-1576651113), StringTable.GetString(-1576651066),
        StringTable.GetString(-1576650995), StringTable.GetString(-1576650948), StringTable.GetString(-1576650885),
        StringTable.GetString(-1576650820), StringTable.GetString(-1576650769), StringTable.GetString(-1576652754),
        StringTable.GetString(-1576652693), StringTable.GetString(-1576652646), StringTable.GetString(-1576652615)
    };

    public static string[] QuaternaryStrings = new string[] {
        StringTable.GetString(-1576652500), StringTable.GetString(-1576652469), StringTable.GetString(-1576652418),
        StringTable.GetString(-1576652375), StringTable.GetString(-1576652322), StringTable.GetString(-1576652265),
        StringTable.GetString(-1576652210), StringTable.GetString(-1576652157), StringTable.GetString(-1576652094),
        StringTable.GetString(-1576652043), StringTable.GetString(-1576651962), StringTable.GetString(-1576651909),
        StringTable.GetString(-1576651834), StringTable.GetString(-1576649715), StringTable.GetString(-1576649636),
        StringTable.GetString(-1576649569), StringTable.GetString(-1576649508), StringTable.GetString(-1576649437),
        StringTable.GetString(-1576649360), StringTable.GetString(-1576649279), StringTable.GetString(-1576649196),
        StringTable.GetString(-1576649131)
    };
}
