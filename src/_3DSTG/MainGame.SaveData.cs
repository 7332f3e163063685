/*
 * Serializable per-player record: an ID and name, four score lists split by short or infinite mode
 * and local or global source, play time and play count totals, display toggles, window position
 * and size, flag and counter arrays, boss and enemy flags, a friends list and launch counters.
 */
namespace _3DSTG
{
    public sealed partial class MainGame
    {
        [System.Serializable]
        public struct SaveData
        {
            public string ID;
            public string name;

            /// <summary>
            /// List and array fields are references: in a default SaveData they are null until
            /// assigned, and copying the struct shares them.
            /// </summary>
            public System.Collections.Generic.List<Scoredata> scorelist_short_local;
            public System.Collections.Generic.List<Scoredata> scorelist_short_global;
            public System.Collections.Generic.List<Scoredata> scorelist_infinite_local;
            public System.Collections.Generic.List<Scoredata> scorelist_infinite_global;

            public int playtime_arcade;
            public int playtime_endless;
            public int playcount_arcade;
            public int playcount_endless;

            public int hidan;

            public bool showscore;
            public bool showmultiplier;
            public bool showrank;
            public bool showlasermultiplier;

            public bool unrotatebg;
            public float camerafx;

            /// <summary>
            /// Position and size are stored as floats rather than ints.
            /// </summary>
            public float windowposx;
            public float windowposy;
            public float windowsizex;
            public float windowsizey;

            public bool[] jissekiflag;
            public int[] jisseki;

            public bool[] bossbeatflagshort;
            public bool[] bossbeatflaginfinite;
            public bool[] enemybeatflaginfinite;

            public bool multiwindow;
            public int multirandom;

            public float bgbright;
            public int fxlevel;

            public System.Collections.Generic.List<string> friends;

            public int lastlaunch;

            public int launchcnt;
        }
    }
}
