/*
 * Enumerates the firing patterns by name, numbered from zero in declaration order, with plain,
 * wide, aimed and boss groups.
 */
using Microsoft.Xna.Framework;

public enum DisplayMode
{
    /// <summary>
    /// As the zero value, DONOTHING is also what a default DisplayMode holds.
    /// </summary>
    DONOTHING,

    AIM_SINGLE_SLOW,
    AIM_SINGLE_MID,
    AIM_SINGLE_FAST,
    AIM_SINGLE_FAST_UMB,

    AIM_MULTI_SLOW,

    WIDE_TEST,

    WIDE_10_SLOW_LONG,  //10発
    WIDE_20_SLOW_LONG,  //20発

    WIDE_30_SLOW_SHORT_300f,  //30発
    WIDE_30_SLOW_SHORT_240f,  //30発
    WIDE_20_SLOW_SHORT_300f,  //20発
    WIDE_10_FAST_INF_ZAKO,
    WIDE_6_INF,

    WIDE_20_FAST_SHORT_300f,

    ZENHOUI_SLOW_UMB,

    GURUGURU_1,

    STRAIGHT_SINGLE_FAST_UMB,

    AIM_SINGLE_SLOW_UMB,
    AIM_CENTER_SINGLE_FAST_UMB,
    AIM_SLOWSTART_SINGLE_FAST_UMB,

    AIM_MULTI_FAST_QUICK,
    AIM_MULTI_FAST_QUICK_LONG,

    BOSS_WIDE1,

    BOSS_CDAN1,
    BOSS_CDAN2,
    BOSS_CDAN3,
    BOSS_CDAN4,

    BOSS_HOLELASER1,
    BOSS_DOUBLELASER1,

    BOSS_BARAMAKI1,
    BOSS_BARAMAKI_AIM1,
    BOSS_BARAMAKI_AIM_MIX1,

    BOSS_ZENHOUI1,
    BOSS_WHIP1,
    BOSS_TORNADO1,

    BOSS_ROLLING,
    BOSS_ROLLING2,

    /// <summary>
    /// MAX is a count sentinel: counted from DONOTHING = 0, it equals 38, one past BOSS_ROLLING2.
    /// </summary>
    MAX,
}
