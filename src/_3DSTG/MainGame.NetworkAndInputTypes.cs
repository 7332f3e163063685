/*
 * Holds MainGame's download and host-address helpers and the pad, progress and input-state
 * structs. DownloadAsset builds a local path and a matching remote path from the same name pieces,
 * copies the remote file to the local path and records the outcome in the static DownloadFailed
 * flag. ShowHostAddresses shows each of this machine's addresses in message boxes and then
 * resolves one back to a host name.
 */
namespace _3DSTG
{
    public sealed partial class MainGame : Microsoft.Xna.Framework.Game
    {
        private delegate nint GameState(nint p0, uint p1, nint p2, nint p3);

        public static bool DownloadFailed;
        /// <summary>
        /// s picks the directory prefix: 0 and 1 each choose a string-table prefix, and any other
        /// value leaves it empty, so the path is g plus ExtractScoreText(i) plus a suffix; the
        /// remote path also starts with keyNameC.
        /// </summary>
        public static void DownloadAsset(string g, string i, int s)
        {
            // When isOnline is false, CheckConnection runs once; if isOnline is still false, no
            // download is attempted and DownloadFailed keeps its previous value.
            if (!isOnline)
            {
                CheckConnection();
            }

            if (isOnline)
            {
                try
                {
                    string x = string.Empty;
                    if (s == 0)
                        x = StringTable.GetString(-1576637515);
                    if (s == 1)
                        x = StringTable.GetString(-1576637495);

                    x = System.IO.Path.Combine(x, g + ExtractScoreText(i) + StringTable.GetString(-1576637472));

                    string @as = string.Empty;
                    if (s == 0)
                        @as = keyNameC + StringTable.GetString(-1576637515);
                    if (s == 1)
                        @as = keyNameC + StringTable.GetString(-1576637495);

                    @as = System.IO.Path.Combine(@as, g + ExtractScoreText(i) + StringTable.GetString(-1576637472));

                    System.Net.WebClient by = new();
                    by.DownloadFile(@as, x);
                    by.Dispose();

                    DownloadFailed = false;
                }
                catch
                {
                    // Any exception from building the paths or downloading sets the flag and goes
                    // to SetError instead of propagating.
                    DownloadFailed = true;
                    SetError(Dialog.bny);
                }
            }
        }

        public void ShowHostAddresses()
        {
            string g = System.Net.Dns.GetHostName();

            string i = StringTable.GetString(-1576643446);

            System.Net.IPAddress[] s = System.Net.Dns.GetHostAddresses(g);

            foreach (System.Net.IPAddress x in s)
            {
                System.Windows.Forms.MessageBox.Show(x.ToString());
                // i ends up as the last address shown; with no addresses it keeps the string-table
                // value, which then goes to GetHostEntry.
                i = x.ToString();
            }

            System.Net.IPHostEntry @as = System.Net.Dns.GetHostEntry(i);
            System.Windows.Forms.MessageBox.Show(@as.HostName);
        }

        public struct PadInput
        {
            public sbyte StickX;
            public sbyte StickY;
            public byte ButtonsA;
            public byte ButtonsB;
            public byte ButtonsC;
        }

        public struct StageProgress
        {
            public uint[] Values;
        }

        /// <summary>
        /// Pad state that InputController fills each frame (MainGame.inputState): a held-frame
        /// count per button and direction (0 when up, 1 on the first frame down), the analog
        /// triggers and the sticks.
        /// </summary>
        public struct InputState
        {
            public int AFrames;
            public int BFrames;
            public int XFrames;
            public int YFrames;
            public int LeftShoulderFrames;
            public int RightShoulderFrames;
            public int UpFrames;
            public int DownFrames;
            public int LeftFrames;
            public int RightFrames;
            public int BackFrames;
            public int StartFrames;
            public int LeftTriggerFrames;
            public int RightTriggerFrames;
            public float LeftTrigger;
            public float RightTrigger;
            public Microsoft.Xna.Framework.Vector2 LeftStick;
            public Microsoft.Xna.Framework.Vector2 RightStick;
        }
    }
}
