/*
 * Holds the helper half of the main game class. On first run, Initialize sets camera, post-process
 * and lighting defaults, opens attached game controllers through DirectInput, hooks the window
 * procedure and subscribes device-reset and exit handlers. The score submitters add a finished run
 * to the local list, save records, decide whether to post a result and fill the GameFlow banner
 * fields. Posting starts an external process built from StringTable strings, and failures go to
 * SetError, which writes the same GameFlow dialog fields as SetErrorWithTimer. The rest are math
 * and colour helpers, shuffles and random pickers, plus a tone-curve builder that fills four
 * lookup tables by five-point interpolation.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Microsoft.DirectX.DirectInput;

namespace _3DSTG
{
    public sealed partial class MainGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The setup inside the Initialized guard runs only when that flag is false. The
        /// window-procedure hook and the event subscriptions run on every call. base.Initialize()
        /// comes after the hook, so the components added above are initialized by XNA at that
        /// point.
        /// </summary>
        protected override void Initialize()
        {
            if (!Initialized)
            {
                //console debug window
                debugManager = new DebugSample.DebugManager(this);
                // Both components are added before base.Initialize(), which is what makes XNA
                // initialize them along with the game.
                Components.Add(debugManager);
                Components.Add(new FpsOverlay(this));

                CameraPosition.X = 0f;
                CameraPosition.Y = 2f;
                CameraPosition.Z = 20f;
                CameraTarget.X = 0f;
                CameraTarget.Y = 0f;
                CameraTarget.Z = 0f;
                FieldOfView = 45f;
                // 1.7777778 is 16/9.
                aspectRatio = 1.7777778f;
                PostProcess.Visible = true;
                Lighting.InitializeScene();
                CurrentMode = GameMode.Title;

                // There are eight fixed slots. Any slot without an attached controller stays null,
                // so readers must check each entry before use.
                InputDevices = new Device[8];
                for (int i = 0; i < 8; i++)
                {
                    InputDevices[i] = null;
                }
                // Any DirectInput failure is swallowed by the handlers below. The game then starts
                // with whatever slots were filled before the error, and the rest stay null.
                try
                {
                    // AttachedOnly limits enumeration to connected controllers, and each one takes
                    // the next slot in enumeration order.
                    DeviceList devices = Manager.GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AttachedOnly);
                    int count = 0;
                    foreach (DeviceInstance instance in devices)
                    {
                        InputDevices[count] = new Device(instance.InstanceGuid);
                        count++;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        if (InputDevices != null)
                        {
                            foreach (DeviceObjectInstance deviceObject in InputDevices[i].Objects)
                            {
                                // Only objects whose id has one of the two low bits set get the
                                // symmetric range -AxisRange..AxisRange; other objects are left as
                                // they are.
                                if ((deviceObject.ObjectId & 3) != 0)
                                {
                                    InputDevices[i].Properties.SetRange(ParameterHow.ById, deviceObject.ObjectId, new InputRange(-AxisRange, AxisRange));
                                }
                            }
                            // Absolute axis mode reports positions rather than movement deltas.
                            InputDevices[i].Properties.AxisModeAbsolute = true;
                            // NonExclusive with Background lets input be read while the window
                            // lacks focus, without locking other programs out of the device.
                            InputDevices[i].SetCooperativeLevel(Window.Handle, CooperativeLevelFlags.NonExclusive | CooperativeLevelFlags.Background);
                            // Acquire comes after the property and cooperative-level setup because
                            // DirectInput does not accept those changes on an acquired device.
                            InputDevices[i].Acquire();
                        }
                    }
                }
                catch (System.IO.IOException)
                { }
                catch (ArgumentException)
                { }
                catch (InvalidOperationException)
                { }
                catch (UnauthorizedAccessException)
                { }
                catch (Exception)
                { }
            }

            // The delegate is kept in the gameState field so the garbage collector does not free
            // it while native code still calls through the pointer. SetWindowLong with index -4
            // replaces the window procedure and returns the previous one, which is stored in
            // originalWndProc.
            gameState = new GameState(CustomWndProc);
            originalWndProc = (IntPtr)SetWindowLong(Window.Handle, -4,
                (int)Marshal.GetFunctionPointerForDelegate(gameState));

            base.Initialize();

            try
            {
                // DeviceResetting pairs with HandleDeactivated and DeviceReset with
                // HandleActivated, so together they bracket each graphics device reset. Any
                // failure while subscribing is ignored.
                this.graphics.DeviceResetting += new EventHandler(HandleDeactivated);
                this.graphics.DeviceReset += new EventHandler(HandleActivated);
                // Exiting posts the finish message through OnGameExiting.
                this.Exiting += new EventHandler(OnGameExiting);
            }
            catch
            { }
        }

        private void OnGameExiting(object sender, EventArgs e)
        {
            PostTweet(TweetEvent.Finish);
        }

        /// <summary>
        /// Builds a parameter string from StringTable pieces and the run's numbers, then starts an
        /// external process whose target is another StringTable entry. Each case is gated by its
        /// Config flag. Any exception, including a failed Process.Start, becomes a TweetError
        /// dialog through SetError instead of propagating.
        /// </summary>
        public static void PostTweet(TweetEvent kind)
        {
            try
            {
                string parameter;
                switch (kind)
                {
                    case TweetEvent.Launch:
                        if (Config.TWEETLAUNCH == true)
                        {
                            int er;
                            // Gives the day difference between this launch and the saved last
                            // launch. A negative gap is wrapped by adding 365 up to three times;
                            // for example LaunchDay 5 and lastlaunch 360 give -355, then 10.
                            er = (LaunchDay - Save.lastlaunch);
                            if (er < 0) er = er + 365;
                            if (er < 0) er = er + 365;
                            if (er < 0) er = er + 365;

                            parameter = StringTable.GetString(-1576633776) + er +
                                        StringTable.GetString(-1576633731) + Save.launchcnt +
                                        StringTable.GetString(-1576633714);

                            System.Diagnostics.ProcessStartInfo processStartInfo =
                                new System.Diagnostics.ProcessStartInfo(StringTable.GetString(-1576633665), parameter);
                            System.Diagnostics.Process.Start(processStartInfo);
                        }
                        break;
                    case TweetEvent.Finish:
                        if (Config.TWEETFINISH == true)
                        {
                            int ds;
                            // Integer division gives whole hours of play, so 7199 seconds give 1.
                            ds = PlayTimeSeconds / 3600;

                            parameter = StringTable.GetString(-1576633637) + ds.ToString() + StringTable.GetString(-1576633594);

                            System.Diagnostics.ProcessStartInfo processStartInfo =
                                new System.Diagnostics.ProcessStartInfo(StringTable.GetString(-1576633665), parameter);
                            System.Diagnostics.Process.Start(processStartInfo);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            { SetError(Dialog.TweetError); }
        }

        /// <summary>
        /// Formats Stage.PeakChain with a separator every three digits; the score argument is not
        /// formatted. Score appears only in the Normal display-mode text, while the other mode puts
        /// Stage.StageNumber in that place. Posting happens only for the Result kind with
        /// Config.TWEETRESULT set.
        /// </summary>
        public static void PostScoreTweet(TweetEvent kind, string score)
        {
            string score_under_coma = Stage.PeakChain.ToString();
            // Each insertion counts back from the end, and the -7 and -11 offsets include the
            // separators already inserted, so they line up when the separator is one character.
            // For example, 1234567 gets a separator after the 4, then after the 1.
            if (Stage.PeakChain >= 1000) score_under_coma = score_under_coma.Insert(score_under_coma.Length - 3, StringTable.GetString(-1576633533));
            if (Stage.PeakChain >= 1000000) score_under_coma = score_under_coma.Insert(score_under_coma.Length - 7, StringTable.GetString(-1576633533));
            if (Stage.PeakChain >= 1000000000) score_under_coma = score_under_coma.Insert(score_under_coma.Length - 11, StringTable.GetString(-1576633533));
            // The formatting above sits outside the try, so only building and starting the process
            // are covered by the TweetError fallback.
            try
            {
                if (kind == TweetEvent.Result && Config.TWEETRESULT == true)
                {
                    string parameter;
                    if (ScoreDisplayMode == FillState.Normal)
                    {
                        parameter = StringTable.GetString(-1576633525) + score_under_coma +
                                    StringTable.GetString(-1576633506) + score +
                                    StringTable.GetString(-1576633491);
                    }
                    else
                    {
                        parameter = StringTable.GetString(-1576633525) + score_under_coma +
                                    StringTable.GetString(-1576633424) + Stage.StageNumber +
                                    StringTable.GetString(-1576633401);
                    }

                    System.Diagnostics.ProcessStartInfo processStartInfo =
                        new System.Diagnostics.ProcessStartInfo(StringTable.GetString(-1576633665), parameter);
                    System.Diagnostics.Process.Start(processStartInfo);
                }
            }
            catch
            { SetError(Dialog.TweetError); }
        }

        /// <summary>
        /// Records a finished short-mode run. It builds a record string with a four-character rate,
        /// the current time and the locale name, refreshes global scores for board 0, then appends,
        /// sorts and saves. The best-score check must come after Sort because it reads the first
        /// element of the sorted list.
        /// </summary>
        public static void SubmitShortScore()
        {
            System.DateTime dt = System.DateTime.Now;
            // DateTime.ToString follows the current culture, so the stored time text varies with
            // machine settings.
            String currenttime = dt.ToString();


            // This is float division, so 25 ticks over 2 lives gives 12.5, and Lives of zero
            // yields infinity or NaN text rather than an exception.
            float ssgssg = (float)Stage.ScoreTicks / (float)Lives;
            string gametime_display = ssgssg.ToString();
            // The steps below force exactly four characters. A one-character value gets one
            // StringTable suffix, shorter values are padded with another entry, and Remove trims
            // longer ones, so 12.3456 becomes 12.3.
            if (gametime_display.Length == 1) { gametime_display = gametime_display + StringTable.GetString(-1576639476); }

            while (gametime_display.Length < 4)
            {
                gametime_display = gametime_display + StringTable.GetString(-1576634946);
            }
            gametime_display = gametime_display.Remove(4, gametime_display.Length - 4);

            string score_data_all_short = StringTable.GetString(-1576639462) + gametime_display +
                                          StringTable.GetString(-1576639450) + currenttime +
                                          StringTable.GetString(-1576639450) + GetLocaleName(LocaleId) +
                                          StringTable.GetString(-1576639442);

            LoadGlobalScores(0);
            // The run is added before Sort so it competes for first place in the list.
            Save.scorelist_short_local.Add(new Scoredata(Stage.PeakChain, Save.name, score_data_all_short, Save.ID, PlayerSlot));
            Save.scorelist_short_local.Sort();
            // SaveRecords receives the time text with CleanTweetText's three substrings removed.
            SaveFiles.SaveRecords(CleanTweetText(currenttime));


            //tweet if score is the BEST
            if (Stage.PeakChain >= Save.scorelist_short_local[0].score)
            {
                // This branch is reached when the run is at least the sorted list's first score.
                // If a global entry under the same player ID scores higher, the method returns
                // early and skips the post, the banner and the ShortLocalIndex update.
                for (int temp_i = 0; temp_i < Save.scorelist_short_global.Count; temp_i++)
                {
                    if (Save.ID == Save.scorelist_short_global[temp_i].ID &&
                        Save.scorelist_short_global[temp_i].score > Stage.PeakChain)
                    {
                        //not switch over the global best score.
                        return;
                    }
                }
                // The win banner fields in GameFlow are filled after the post, and the banner
                // animation restarts at frame zero.
                PostScoreTweet(TweetEvent.Result, gametime_display); //result-Tweet
                GameFlow.IsWon = true;
                GameFlow.AnimationFrame = 0;
                GameFlow.StatusText = score_data_all_short;
                GameFlow.Multiplier = Stage.PeakChain;
                GameFlow.HintText = Save.name;
            }
            else if (Config.TWEETONLYHISCORE == false)
            {
                // With TWEETONLYHISCORE off, runs that are not the best are posted too, but
                // without the banner.
                PostScoreTweet(TweetEvent.Result, gametime_display); //result-Tweet
            }

            // The run was added above, so a match always exists. With ties, ShortLocalIndex ends
            // at the last equal entry.
            for (int temp_i = 0; temp_i < Save.scorelist_short_local.Count; temp_i++)
            {
                if (Save.scorelist_short_local[temp_i].score == Stage.PeakChain)
                    ShortLocalIndex = temp_i;
            }
        }

        /// <summary>
        /// Follows the same flow as SubmitShortScore for board 1, with three differences. The stage
        /// number replaces the rate, the time text is stripped first, and PostScoreTweet gets an
        /// empty score, which that method reads only in Normal display mode.
        /// </summary>
        public static void SubmitInfiniteScore()
        {
            System.DateTime dt = System.DateTime.Now;
            String currenttime = dt.ToString();
            // Two StringTable substrings are stripped from the time text before it goes into the
            // record, which the short-mode record does not do.
            currenttime = currenttime.Replace(StringTable.GetString(-1576639433), string.Empty);
            currenttime = currenttime.Replace(StringTable.GetString(-1576639427), string.Empty);

            string score_data_all_linfi = StringTable.GetString(-1576639413) + Stage.StageNumber.ToString() +
                                          StringTable.GetString(-1576639450) + currenttime +
                                          StringTable.GetString(-1576639450) + GetLocaleName(LocaleId) +
                                          StringTable.GetString(-1576639442);

            LoadGlobalScores(1);
            Save.scorelist_infinite_local.Add(new Scoredata(Stage.PeakChain, Save.name, score_data_all_linfi, Save.ID, PlayerSlot));
            Save.scorelist_infinite_local.Sort();
            SaveFiles.SaveRecords(CleanTweetText(currenttime));


            //tweet if score is the BEST
            if (Stage.PeakChain >= Save.scorelist_infinite_local[0].score)
            {
                // A higher global score under the same player ID ends the method early, skipping
                // the post, the banner and the InfiniteLocalIndex update.
                for (int temp_i = 0; temp_i < Save.scorelist_infinite_global.Count; temp_i++)
                {
                    if (Save.ID == Save.scorelist_infinite_global[temp_i].ID &&
                        Save.scorelist_infinite_global[temp_i].score > Stage.PeakChain)
                    {
                        //make me not switch over the best score.
                        return;
                    }
                }
                PostScoreTweet(TweetEvent.Result, string.Empty); //result-Tweet
                GameFlow.IsWon = true;
                GameFlow.AnimationFrame = 0;
                GameFlow.StatusText = score_data_all_linfi;
                GameFlow.Multiplier = Stage.PeakChain;
                GameFlow.HintText = Save.name;
            }
            else if (Config.TWEETONLYHISCORE == false)
            {
                PostScoreTweet(TweetEvent.Result, string.Empty); //result-Tweet
            }

            // A match always exists because the run was added above. With ties, InfiniteLocalIndex
            // ends at the last equal entry.
            for (int temp_i = 0; temp_i < Save.scorelist_infinite_local.Count; temp_i++)
            {
                if (Save.scorelist_infinite_local[temp_i].score == Stage.PeakChain)
                    InfiniteLocalIndex = temp_i;
            }
        }

        /// <summary>
        /// Finds the player's first row in the chosen global list and turns it into a 70-unit step
        /// per row relative to row 13, so row 10 gives 210 and row 20 gives -490. Boards other than
        /// 0 and 1, or a player absent from the list, fall back to GameFlow.RightBound.
        /// </summary>
        public static float GetRankOffset(int board)
        {
            float offset = 0;
            if (board == 0)
            {
                for (int temp_i = 0; temp_i < Save.scorelist_short_global.Count; temp_i++)
                {
                    if (Save.scorelist_short_global[temp_i].ID == Save.ID)
                    {
                        offset = (temp_i - 13) * -70;
                        break;
                    }
                }
            }
            if (board == 1)
            {
                for (int temp_i = 0; temp_i < Save.scorelist_infinite_global.Count; temp_i++)
                {
                    if (Save.scorelist_infinite_global[temp_i].ID == Save.ID)
                    {
                        offset = (temp_i - 13) * -70;
                        break;
                    }
                }
            }
            // Zero stands for "not found", so row 13 also falls back to GameFlow.RightBound because
            // its real offset is zero.
            if (offset == 0) offset = GameFlow.RightBound;

            return offset;
        }

        /// <summary>
        /// Returns true when any global entry with the player's ID scores above the first local
        /// entry of the same board. If such an entry is reached with an empty local list, the index
        /// throws. Board values other than 0 and 1 return false.
        /// </summary>
        public static bool HasBeatenGlobalBest(int board)
        {
            if (board == 0)
            {
                for (int temp_i = 0; temp_i < Save.scorelist_short_global.Count; temp_i++)
                {
                    if (Save.scorelist_short_global[temp_i].ID == Save.ID &&
                        Save.scorelist_short_global[temp_i].score > Save.scorelist_short_local[0].score)
                    {
                        return true;
                    }
                }
            }
            if (board == 1)
            {
                for (int temp_i = 0; temp_i < Save.scorelist_infinite_global.Count; temp_i++)
                {
                    if (Save.scorelist_infinite_global[temp_i].ID == Save.ID &&
                        Save.scorelist_infinite_global[temp_i].score > Save.scorelist_infinite_local[0].score)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Splits on single spaces, joins the third and fourth words, and removes the same three
        /// substrings as CleanTweetText. Text with fewer than four words throws
        /// IndexOutOfRangeException, and consecutive spaces produce empty words that still count
        /// toward the index.
        /// </summary>
        public static string ExtractScoreText(string text)
        {
            string testing_tweet = text;
            char[] delimiterChar = { ' ' };
            string[] words = testing_tweet.Split(delimiterChar);
            string all = words[2] + words[3];

            all = all.Replace(StringTable.GetString(-1576639450), string.Empty);
            all = all.Replace(StringTable.GetString(-1576639401), string.Empty);
            all = all.Replace(StringTable.GetString(-1576632406), string.Empty);

            return all;
        }

        /// <summary>
        /// Removes every occurrence of three StringTable substrings in turn; empty input returns
        /// empty.
        /// </summary>
        public static string CleanTweetText(string text)
        {
            string all = text;

            all = all.Replace(StringTable.GetString(-1576639450), string.Empty);
            all = all.Replace(StringTable.GetString(-1576639401), string.Empty);
            all = all.Replace(StringTable.GetString(-1576632406), string.Empty);

            return all;
        }

        /// <summary>
        /// SelectedIndex serves as the dialog timer and MenuIndex holds the dialog id. This method
        /// and SetError write the same three GameFlow fields, so a newer error replaces one already
        /// shown.
        /// </summary>
        public static void SetErrorWithTimer(Dialog message, int timer)
        {
            GameFlow.SelectedIndex = timer;
            GameFlow.MenuIndex = (int)message;
            GameFlow.AnimationFrame = 0;
        }

        public static void SetError(Dialog message)
        {
            // Uses a fixed 90 where SetErrorWithTimer takes a caller value.
            GameFlow.SelectedIndex = 90;    //error mess
            GameFlow.MenuIndex = (int)message;
            GameFlow.AnimationFrame = 0;
        }

        /// <summary>
        /// Strips thirteen StringTable substrings, then searches the remainder for each BannedWords
        /// key, ignoring case. A hit sets GameFlow.ComboCount to 60 and returns false. Keys are
        /// matched against the stripped text, so removed pieces can join neighbouring letters into
        /// a match, and text that becomes empty is allowed.
        /// </summary>
        public static bool IsTextAllowed(string toitsu)
        {
            string check = toitsu;
            check = check.Replace(StringTable.GetString(-1576639393), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639385), string.Empty);
            check = check.Replace(StringTable.GetString(-1576632931), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639377), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639369), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639361), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639353), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639345), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639337), string.Empty);
            check = check.Replace(StringTable.GetString(-1576632414), string.Empty);
            check = check.Replace(StringTable.GetString(-1576632390), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639329), string.Empty);
            check = check.Replace(StringTable.GetString(-1576639321), string.Empty);
            if (check.Length > 0)
            {
                for (int temp_i = 0; temp_i < BannedWords.LookupKeys.Length; temp_i++)
                {
                    if (check.IndexOf(BannedWords.LookupKeys[temp_i], StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        GameFlow.ComboCount = 60;
                        return false;
                    }    //if contain
                }
            }
            return true;
        }

        /// <summary>
        /// Points on an axis go to the first test they pass. (0,0) and (0,5) give 2, (5,0) and
        /// (0,-5) give 3, and only x &gt; 0 with y &gt; 0 reaches 1.
        /// </summary>
        public static uint GetQuadrant(float x, float y)
        {
            if (x <= 0f && y >= 0f) return 2u;
            if (x >= 0f && y <= 0f) return 3u;
            if (x <= 0f && y <= 0f) return 4u;
            return 1u;
        }

        /// <summary>
        /// Reads the decimal digits of binary as bits, so 101 maps to 5. Only the seven values 1
        /// through 111 written with 0 and 1 digits are mapped; anything else, including 0, gives 0.
        /// </summary>
        public static uint BinaryToIndex(int binary)
        {
            if (binary == 1) return 1u;
            if (binary == 10) return 2u;
            if (binary == 11) return 3u;
            if (binary == 100) return 4u;
            if (binary == 101) return 5u;
            if (binary == 110) return 6u;
            if (binary == 111) return 7u;
            return 0u;
        }

        /// <summary>
        /// Inverse of BinaryToIndex for 1 through 7; every other index gives 0.
        /// </summary>
        public static int IndexToBinary(uint index)
        {
            if (index == 1u) return 1;
            if (index == 2u) return 10;
            if (index == 3u) return 11;
            if (index == 4u) return 100;
            if (index == 5u) return 101;
            if (index == 6u) return 110;
            if (index == 7u) return 111;
            return 0;
        }

        /// <summary>
        /// This helper and the variants below take degrees; the Int versions differ only in
        /// parameter type.
        /// </summary>
        public static float SinDegrees(float deg)
        {
            return (float)Math.Sin(MathHelper.ToRadians(deg));
        }

        public static float CosDegrees(float deg)
        {
            return (float)Math.Cos(MathHelper.ToRadians(deg));
        }

        public static float SinDegreesInt(int deg)
        {
            return (float)Math.Sin(MathHelper.ToRadians(deg));
        }

        /// <summary>
        /// Shifts sine from -1..1 into 0..1, so 90 gives 1, 0 gives 0.5 and 270 gives 0.
        /// </summary>
        public static float SinDegreesUnit(int deg)
        {
            return (float)((Math.Sin(MathHelper.ToRadians(deg)) + 1d) * 0.5);
        }

        public static float CosDegreesInt(int deg)
        {
            return (float)Math.Cos(MathHelper.ToRadians(deg));
        }

        public static Color SineAlphaColor(float deg)
        {
            return new Color(255f, 255f, 255f, (float)Math.Sin(MathHelper.ToRadians(deg) * 255f));
        }

        /// <summary>
        /// Alpha follows |sin|, so it peaks at 90 and 270 and is zero at 0 and 180.
        /// </summary>
        public static Color AbsSineAlphaColor(int deg)
        {
            return new Color(1f, 1f, 1f, (float)Math.Abs(Math.Sin(MathHelper.ToRadians(deg))));
        }

        /// <summary>
        /// Alpha stays within 0.5..0.7, so the colour never becomes fully transparent.
        /// </summary>
        public static Color PulseAlphaColor(int deg)
        {
            return new Color(1f, 1f, 1f, (float)Math.Abs(Math.Sin(MathHelper.ToRadians(deg))) * 0.2f + 0.5f);
        }

        /// <summary>
        /// Returns an opaque gray whose level pulses between 0.5 and 0.7.
        /// </summary>
        public static Color PulseGrayColor(int deg)
        {
            float level = (float)Math.Abs(Math.Sin(MathHelper.ToRadians(deg))) * 0.2f + 0.5f;
            return new Color(level, level, level, 1f);
        }

        /// <summary>
        /// Returns an opaque gray whose level stays between 0.8 and 0.9.
        /// </summary>
        public static Color SoftGrayColor(int deg)
        {
            float level = (float)Math.Abs(Math.Sin(MathHelper.ToRadians(deg))) * 0.1f + 0.8f;
            return new Color(level, level, level, 1f);
        }

        /// <summary>
        /// Uses signed sine, so the gray swings from 0.4 to 0.8 over a full turn and is darkest at
        /// 270.
        /// </summary>
        public static Color SineGrayColor(int deg)
        {
            float level = (float)Math.Sin(MathHelper.ToRadians(deg)) * 0.2f + 0.6f;
            return new Color(level, level, level, 1f);
        }

        /// <summary>
        /// Forces PostProcess visible and moves the bloom pass by step, wrapping the range 0..4
        /// only once. A result below 0 lands on 4 and one above 4 lands on 0, so from 4 a step of 2
        /// gives 0, not 1.
        /// </summary>
        public static void ShiftScene(int step)
        {
            PostProcess.Visible = true;
            SceneSelector selector = PostProcess;
            selector.SetPass((SceneSelector.BloomPass)((int)selector.GetPass() + step));
            if ((int)PostProcess.GetPass() < 0)
            {
                PostProcess.SetPass((SceneSelector.BloomPass)4);
            }
            if ((int)PostProcess.GetPass() > 4)
            {
                PostProcess.SetPass((SceneSelector.BloomPass)0);
            }
        }

        /// <summary>
        /// Near 1 and far 101 give (1.01, -0.01). Equal near and far divide by zero and give
        /// infinities.
        /// </summary>
        public static Vector2 ComputePerspectiveRatio(float near, float far)
        {
            return new Vector2(far / (far - near), -1f / (far - near));
        }

        /// <summary>
        /// Interpolates through exactly five points, xs[0..4] and ys[0..4]; extra entries are
        /// ignored and shorter arrays throw. Each term multiplies ys[j] by the product of (t -
        /// xs[k]) / (xs[j] - xs[k]) over the other points, so duplicate x values divide by zero.
        /// With distinct xs equal to ys, the result is t itself.
        /// </summary>
        public static float EvaluateLagrange(float[] xs, float[] ys, float t)
        {
            float result = 0f;
            for (int j = 0; j <= 4; j++)
            {
                float numerator = 1f;
                float denominator = 1f;
                for (int k = 0; k <= 4; k++)
                {
                    if (k != j)
                    {
                        numerator *= t - xs[k];
                        denominator *= xs[j] - xs[k];
                    }
                }
                result += ys[j] * numerator / denominator;
            }
            return result;
        }

        /// <summary>
        /// Samples the four current tone curves at 256 inputs i/255, from 0 to 1. LutA holds the
        /// first curve minus the input plus 0.5, so an identity curve yields 0.5 everywhere, while
        /// LutB, LutC and LutD hold curve values directly. Each table needs at least 256 entries,
        /// and CurveScratch is a shared static, so calls must not overlap.
        /// </summary>
        public static void BuildColorLookup()
        {
            for (int i = 0; i < 256; i++)
            {
                CurveScratch = 0f;
                CurveScratch = EvaluateLagrange(CurrentToneFx, CurrentToneFy, i / 255f);
                LutA[i] = CurveScratch + 0.5f - i / 255f;
                CurveScratch = EvaluateLagrange(CurrentToneRx, CurrentToneRy, i / 255f);
                LutB[i] = CurveScratch;
                CurveScratch = EvaluateLagrange(CurrentToneGx, CurrentToneGy, i / 255f);
                LutC[i] = CurveScratch;
                CurveScratch = EvaluateLagrange(CurrentToneBx, CurrentToneBy, i / 255f);
                LutD[i] = CurveScratch;
            }
        }

        /// <summary>
        /// Returns a random point on a radius-12 circle in the YZ plane, with the angle NextFloat()
        /// times 2π. x grows 0.8 per Combo unit above 70, so Combo 70 gives 0 and 80 gives 8.
        /// </summary>
        public static Vector3 GetOrbitPosition()
        {
            double radians = NextFloat() * Math.PI * 2d;

            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);

            float x, y, z;
            //no speed
            x = (Combo - 70) * 0.8f;
            y = (sin * 12) + 0;
            z = (cos * 12) + 0;

            return new Vector3(x, y, z);
        }

        /// <summary>
        /// The radius is NextNoise() times 9 and the angle is a separate draw. The variable named
        /// sin holds the cosine and vice versa, so y gets the sine and z the cosine; x is fixed at
        /// 22.
        /// </summary>
        public static Vector3 GetRandomOrbitPoint()
        {
            float r = NextNoise() * 9;
            double radians = NextNoise() * Math.PI * 2d;

            float sin = (float)Math.Cos(radians);
            float cos = (float)Math.Sin(radians);

            float x, y, z;

            //no speed
            x = 22;
            y = (cos * r);
            z = (sin * r);

            return new Vector3(x, y, z);
        }

        /// <summary>
        /// deg 0 gives (22, 0, radius) and deg 90 gives (22, radius, 0).
        /// </summary>
        public static Vector3 GetCircularPosition(int deg, int radius)
        {
            double radians = Microsoft.Xna.Framework.MathHelper.ToRadians(deg);

            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);

            float x, y, z;

            //no speed
            x = 22;
            y = (sin * radius);
            z = (cos * radius);

            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Same as GetCircularPosition, but placed at x 35.
        /// </summary>
        public static Vector3 GetCircularPositionFar(int deg, int radius)
        {
            double radians = Microsoft.Xna.Framework.MathHelper.ToRadians(deg);

            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);

            float x, y, z;

            //no speed
            x = 35;
            y = (sin * radius);
            z = (cos * radius);

            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Builds a circle in the XY plane at z 0, so deg 0 gives (radius, 0, 0).
        /// </summary>
        public static Vector3 GetCirclePointXY(int deg, int radius)
        {
            double radians = Microsoft.Xna.Framework.MathHelper.ToRadians(deg);

            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);

            float x, y, z;

            //no speed
            x = (cos * radius);
            y = (sin * radius);
            z = 0;

            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Uses a fixed radius of 20 in XY, with the angle taken from NextNoise.
        /// </summary>
        public static Vector3 GetRandomPointOnCircle()
        {
            double radians = NextNoise() * Math.PI * 2d;

            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);

            float x, y, z;

            //r radius for xyz axis.
            x = (cos * 20);
            y = (sin * 20);
            z = 0;


            return new Vector3(x, y, z);
        }

        /// <summary>
        /// The names are swapped, so sin holds the cosine, and idx is taken as degrees. idx 0 gives
        /// (0.2, 0, 0.4) and idx 90 gives (0, 0.4, 0).
        /// </summary>
        public static Vector3 GetTiltedOffset(int idx)
        {
            double radians = Microsoft.Xna.Framework.MathHelper.ToRadians(idx);

            float sin = (float)Math.Cos(radians);
            float cos = (float)Math.Sin(radians);

            float x, y, z;

            //r radius for xyz axis.
            x = ((sin) * 0.2f);
            y = ((cos) * 0.4f);
            z = ((sin) * 0.4f);

            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Fills ShuffledOrder[0..9] with a permutation of 0..9 by rejection: each slot keeps
        /// drawing until it gets a value not yet placed.
        /// </summary>
        public static void ShuffleSlots()
        {
            int temp_i = 0;
            int temp_ii = 0;
            for (int i = 0; i < 10; i++)
            {
                // 11 marks an empty slot; it lies outside 0..9, so the membership check never
                // mistakes it for a drawn value.
                ShuffledOrder[i] = 11;
            }
            for (int kk = 0; kk < 10; kk++)
            {
                bool atesuto = true;
                while (atesuto)
                {
                    temp_ii = 0;
                    temp_i = (int)(NextNoise() * 10); //rnd 0~9
                    // temp_ii counts the slots that differ from the draw, and reaching 10 means
                    // the draw is unused. The last slot has one free value left, so it needs about
                    // ten draws on average.
                    for (int i = 0; i < 10; i++)
                    {
                        if (ShuffledOrder[i] != temp_i)
                            temp_ii = temp_ii + 1;
                    }
                    if (temp_ii >= 10) atesuto = false;
                }
                ShuffledOrder[kk] = temp_i;
            }
        }

        /// <summary>
        /// Same rejection shuffle for any size; the sentinel size + 1 lies outside 0..size-1. Size 0
        /// returns an empty array.
        /// </summary>
        public static int[] CreateShuffledOrder(int size)
        {
            int[] aho_hako = new int[size];
            int temp_i = 0;
            int temp_ii = 0;
            for (int i = 0; i < size; i++)
            {
                aho_hako[i] = size + 1;
            }
            for (int kk = 0; kk < size; kk++)
            {
                bool atesuto = true;
                while (atesuto)
                {
                    temp_ii = 0;
                    // As in ShuffleSlots, a draw is retried while it is already placed, so the
                    // final slot averages size draws.
                    temp_i = (int)(NextNoise() * size);
                    for (int i = 0; i < size; i++)
                    {
                        if (aho_hako[i] != temp_i)
                            temp_ii = temp_ii + 1;
                    }
                    if (temp_ii >= size) atesuto = false;
                }
                aho_hako[kk] = temp_i;
            }
            return aho_hako;
        }

        /// <summary>
        /// amount is in hundredths, so 5 adds 0.05 to Stage.Tempo and negative values slow it.
        /// </summary>
        public static void AdjustGameSpeed(int amount)
        {
            Stage.Tempo += amount * 0.01f;
        }

        /// <summary>
        /// Makes a weighted pick from seven buckets. With NextNoise in [0,1) the draw is 0..104,
        /// giving buckets 0 through 6 widths of 21, 20, 15, 15, 20, 5 and 9 out of 105.
        /// </summary>
        public static int PickRandomBucket()
        {
            int meteor_kind = (int)(NextNoise() * 105);
            int meteor_kind_return = 0;

            if (meteor_kind <= 20) { meteor_kind_return = 0; }
            else if (meteor_kind > 20 && meteor_kind <= 40) { meteor_kind_return = 1; }
            else if (meteor_kind > 40 && meteor_kind <= 55) { meteor_kind_return = 2; }
            else if (meteor_kind > 55 && meteor_kind <= 70) { meteor_kind_return = 3; }
            else if (meteor_kind > 70 && meteor_kind <= 90) { meteor_kind_return = 4; }
            else if (meteor_kind > 90 && meteor_kind <= 95) { meteor_kind_return = 5; }
            else if (meteor_kind > 95 && meteor_kind <= 105) { meteor_kind_return = 6; }

            return meteor_kind_return;
        }

        /// <summary>
        /// Maps numeric locale ids to StringTable names. 3084 and 4105 return the same entry, and
        /// any id not listed returns the default entry.
        /// </summary>
        public static string GetLocaleName(int localeId)
        {
            switch (localeId)
            {
                case 1041:
                    return StringTable.GetString(-1576639313);
                case 4:
                    return StringTable.GetString(-1576639307);
                case 9:
                    return StringTable.GetString(-1576639293);
                case 1028:
                    return StringTable.GetString(-1576639287);
                case 1031:
                    return StringTable.GetString(-1576639273);
                case 1032:
                    return StringTable.GetString(-1576639267);
                case 1033:
                    return StringTable.GetString(-1576639253);
                case 1034:
                    return StringTable.GetString(-1576639247);
                case 1036:
                    return StringTable.GetString(-1576639233);
                case 1040:
                    return StringTable.GetString(-1576639227);
                case 1042:
                    return StringTable.GetString(-1576639213);
                case 1043:
                    return StringTable.GetString(-1576639207);
                case 1046:
                    return StringTable.GetString(-1576639193);
                case 1049:
                    return StringTable.GetString(-1576639187);
                case 1053:
                    return StringTable.GetString(-1576639173);
                case 1057:
                    return StringTable.GetString(-1576639167);
                case 2057:
                    return StringTable.GetString(-1576639153);
                case 2070:
                    return StringTable.GetString(-1576639148);
                case 3076:
                    return StringTable.GetString(-1576639134);
                case 3081:
                    return StringTable.GetString(-1576639128);
                case 3084:
                    return StringTable.GetString(-1576639114);
                case 4105:
                    return StringTable.GetString(-1576639114);
                case 5129:
                    return StringTable.GetString(-1576639108);
                case 11274:
                    return StringTable.GetString(-1576639094);
                default:
                    return StringTable.GetString(-1576639088);
            }

        }
    }
}
