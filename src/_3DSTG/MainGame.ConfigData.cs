/*
 * Serializable settings record: resolution and anti-aliasing as ints, fullscreen, update and tweet
 * flags, an input type, volumes, vibration and one int per button assignment.
 */
namespace _3DSTG
{
    public sealed partial class MainGame
    {
        /// <summary>
        /// Every field is a value type, so assigning the struct makes an independent copy; changing
        /// a copy leaves the stored settings unchanged.
        /// </summary>
        [System.Serializable]
        public struct ConfigData
        {
            public int RESOLUTION;

            public int AA;

            public bool FULLSCREEN;

            public bool AUTOUPDATE;

            public bool TWEETLAUNCH;
            public bool TWEETFINISH;

            public bool TWEETRESULT;
            public bool TWEETONLYHISCORE;

            public int INPUTTYPE;

            public float volume_bgm;

            public float volume_se;

            public float vibration;

            public int OKBUTTON;

            public int CANCELBUTTON;

            public int PAUSEBUTTON;

            public int SHOTBUTTON;

            public int LASERBUTTON;
            public int OVERDRIVEBUTTON;
            public int REVOLVELBUTTON;

            public int REVOLVERBUTTON;
        }
    }
}
