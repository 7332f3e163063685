using System;

namespace _3DSTG
{
    /// <summary>
    /// Sorting a list of these puts the highest score first.
    /// </summary>
    public class Scoredata : IComparable
    {
        public int score;
        public string gamertag;
        public string info;
        public string ID;
        public int version;

        public Scoredata()
        {
        }

        public Scoredata(int s, string g, string i, string id, int ver)
        {
            score = s;
            gamertag = g;
            info = i;
            ID = id;
            version = ver;
        }

        /// <summary>
        /// Throws if x is not a Scoredata; equal scores compare as zero, so their order after
        /// sorting is not fixed.
        /// </summary>
        public int CompareTo(object x)
        {
            Scoredata other = (Scoredata)x;
            return other.score.CompareTo(score);
        }
    }
}
