using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using _3DSTG;
using GameMode = _3DSTG.MainGame.GameMode;
using FillState = _3DSTG.MainGame.FillState;
using MenuKind = _3DSTG.MainGame.MenuKind;

public sealed partial class GameFlowComponent : DrawableGameComponent
{
    /// <summary>
    /// Timing here is counted in Update calls rather than elapsed time. StateFrame, FrameCount and
    /// the countdown fields each move by one per call, so every duration below is a number of
    /// frames.
    /// </summary>
    public override void Update(GameTime g)
    {
        // Up, down, right and left each turn a held-frame count into a pulse stored in CursorY,
        // ItemCount, PageCount and PageIndex respectively. The pulse is 1 on the first held frame,
        // then 1 on every fourth frame from frame 20 on (20, 24, 28 and so on), and 0 otherwise or
        // when released. So holding a direction steps once, pauses for frames 2 to 19, then
        // auto-repeats, and screens below read these fields as cursor steps.
        if (MainGame.inputState.UpFrames > 0)
        {
            if (MainGame.inputState.UpFrames == 1)
            {
                CursorY = 1;
            }
            else if (MainGame.inputState.UpFrames >= 20 && MainGame.inputState.UpFrames % 4 == 0)
            {
                CursorY = 1;
            }
            else
            {
                CursorY = 0;
            }
        }
        else
        {
            CursorY = 0;
        }
        // Down uses the same rule and feeds ItemCount, which the gallery reads as a row step down
        // and the rankings as a downward snap direction.
        if (MainGame.inputState.DownFrames > 0)
        {
            if (MainGame.inputState.DownFrames == 1)
            {
                ItemCount = 1;
            }
            else if (MainGame.inputState.DownFrames >= 20 && MainGame.inputState.DownFrames % 4 == 0)
            {
                ItemCount = 1;
            }
            else
            {
                ItemCount = 0;
            }
        }
        else
        {
            ItemCount = 0;
        }
        // Right feeds PageCount, read as a forward step by the tutorial pages, the gallery and the
        // ranking board switch.
        if (MainGame.inputState.RightFrames > 0)
        {
            if (MainGame.inputState.RightFrames == 1)
            {
                PageCount = 1;
            }
            else if (MainGame.inputState.RightFrames >= 20 && MainGame.inputState.RightFrames % 4 == 0)
            {
                PageCount = 1;
            }
            else
            {
                PageCount = 0;
            }
        }
        else
        {
            PageCount = 0;
        }
        // Left feeds PageIndex, the backward counterpart of PageCount.
        if (MainGame.inputState.LeftFrames > 0)
        {
            if (MainGame.inputState.LeftFrames == 1)
            {
                PageIndex = 1;
            }
            else if (MainGame.inputState.LeftFrames >= 20 && MainGame.inputState.LeftFrames % 4 == 0)
            {
                PageIndex = 1;
            }
            else
            {
                PageIndex = 0;
            }
        }
        else
        {
            PageIndex = 0;
        }
        // Both timers are counted down only here, before any screen reads them. A block that waits
        // for CurtainTimer == 1 therefore sees it reach 1 on the (N - 1)th Update after it was set
        // to N, e.g. 49 frames after the title sets 50.
        if (this.CurtainTimer > 0)
        {
            this.CurtainTimer--;
        }
        if (this.NoticeTimer > 0)
        {
            this.NoticeTimer--;
        }
        // Achievements unlock from the saved counters in any mode; DrawGameScreen counts their
        // popups down.
        MainGame.achievements.CheckAchievements();
        // A CursorPhase of n produces n AnimateScroll calls, one per frame, while it counts down
        // to 0.
        if (CursorPhase > 0)
        {
            CursorPhase--;
            AnimateScroll();
        }
        // Level drives the sideways slide between the four ranking boards, with Round as the
        // horizontal offset drawn from it. The Ranking input sets Level to 20 or -20 and it moves
        // one step toward 0 per frame. In the first half the old board slides out to an offset of
        // 10, the board is swapped when Level reaches 9 or -9, and in the second half the new
        // board slides in from the other side back to 0.
        if (this.Level != 0)
        {
            if (this.Level > 0)
            {
                // Level is decremented before use, so a slide started at 20 first computes with 19
                // and finishes on the frame it reaches 0, 20 frames later.
                this.Level--;
                if (this.Level >= 10)
                {
                    // Out phase, Level 19 to 10: Round = sin((Level - 10) * 9°) * 10 - 10,
                    // truncated. Level 19 gives sin 81° ≈ 0.99, so -0.12 → 0; Level 15 gives 7.07
                    // - 10 → -2; Level 10 gives -10. The board moves left, fastest near the end.
                    this.Round = this.Level - 10;
                    this.Round = (int)((Math.Sin(MathHelper.ToRadians(this.Round*9))) * 10 - 10);
                }
                else
                {
                    // In phase, Level 9 to 0: Round = 10 - sin((10 - Level) * 9°) * 10. Level 9
                    // gives 10 - 1.56 → 8 and Level 0 gives 0, so the new board enters from the
                    // right and eases to rest.
                    this.Round = this.Level * -1 + 10;
                    this.Round = (int)(10 - (Math.Sin(MathHelper.ToRadians(this.Round * 9))) * 10);
                    // The swap runs once, on the first in-phase frame. Moving right steps through
                    // (Offset, BoardKind) as (0, 0) → (1, 0) → (0, 1) → (1, 1): Offset 0 becomes
                    // 1, and (1, 0) becomes (0, 1) with the display mode set to Endless. (1, 1)
                    // has no successor, and the Ranking input never starts a rightward slide from
                    // it.
                    if (this.Level == 9)
                    {
                        if (this.Offset == 0)
                        {
                            this.Offset = 1;
                        }
                        else if (this.Offset == 1 && this.BoardKind == 0)
                        {
                            this.Offset = 0;
                            this.BoardKind = 1;
                            MainGame.ScoreDisplayMode = FillState.Endless;
                        }
                        // After the swap, an Offset 0 board is scrolled back to RightBound, the
                        // top of the list, and an Offset 1 board starts at MainGame.GetRankOffset
                        // for its kind. Gap is set to 2 either way.
                        if (this.Offset == 0)
                        {
                            this.LeftBound = this.RightBound;
                        }
                        if (this.Offset == 1)
                        {
                            this.LeftBound = MainGame.GetRankOffset(this.BoardKind);
                        }
                        this.Gap = 2;
                    }
                }
            }
            else
            {
                // Leftward slide, the mirror of the branch above: Level climbs from -20 toward 0,
                // first computing with -19.
                this.Level++;
                if (this.Level <= -10)
                {
                    // Out phase, Level -19 to -10: Round = 10 - sin((-Level - 10) * 9°) * 10,
                    // going from 0 at -19 to 10 at -10, so the old board leaves to the right.
                    this.Round = this.Level * -1 - 10;
                    this.Round = (int)(10-(Math.Sin(MathHelper.ToRadians(this.Round * 9))) * 10);
                }
                else
                {
                    // In phase, Level -9 to 0: Round = sin((Level + 10) * 9°) * 10 - 10, from -8
                    // at -9 to 0 at 0; the new board enters from the left.
                    this.Round = this.Level + 10;
                    this.Round = (int)(- 10 + (Math.Sin(MathHelper.ToRadians(this.Round * 9))) * 10);
                    // Moving left reverses the order: an Offset 1 board becomes Offset 0 of the
                    // same kind, and (0, 1) becomes (1, 0) with the display mode set back to
                    // Normal. (0, 0) has no predecessor, and the Ranking input never starts a
                    // leftward slide from it.
                    if (this.Level == -9)
                    {
                        if (this.Offset == 1)
                        {
                            this.Offset = 0;
                        }
                        else if (this.Offset == 0 && this.BoardKind == 1)
                        {
                            this.Offset = 1;
                            this.BoardKind = 0;
                            MainGame.ScoreDisplayMode = FillState.Normal;
                        }
                    }
                    // In this branch the LeftBound and Gap assignments sit outside the Level == -9
                    // test, so they repeat on each in-phase frame from -9 up to 0.
                    if (this.Offset == 0)
                    {
                        this.LeftBound = this.RightBound;
                    }
                    if (this.Offset == 1)
                    {
                        this.LeftBound = MainGame.GetRankOffset(this.BoardKind);
                    }
                    this.Gap = 2;
                }
            }
        }
        // lineHeight shrinks by 2 per frame at the start of a screen: FrameCount 0 gives 44, 5
        // gives 34, 10 gives 24, and from 11 on it stays 22. Mode changes that zero FrameCount
        // restart this shrink.
        if (this.FrameCount <= 10)
        {
            this.lineHeight = 44 - this.FrameCount * 2;
        }
        else
        {
            this.lineHeight = 22;
        }
        // While the stage's FlashTimer runs and the game is not paused, TextPosition is moved each
        // frame by NextSignedRandom times 30 on each axis. On all other frames it is zeroed and
        // GoodColor, OkColor and BadColor are set to their fixed values, so those colours are
        // restored only once the flash stops.
        if (MainGame.Stage.FlashTimer > 0 && !MainGame.IsPaused)
        {
            this.TextPosition.X = MainGame.NextSignedRandom() * 30;
            this.TextPosition.Y = MainGame.NextSignedRandom() * 30;
        }
        else
        {
            this.TextPosition.X = 0;
            this.TextPosition.Y = 0;
            GoodColor = Color.White;
            OkColor = new Color(70, 255, 200);
            BadColor = new Color(0, 190, 100);
        }
        // LastScroll takes LeftBound after the slide swap above but before this frame's Ranking
        // scrolling, snapping and clamping, so it holds where the list stood before this frame's
        // input moved it.
        this.LastScroll = this.LeftBound;
        // Main menu: BonusPanel is the highlighted entry, and a fresh OK or Pause press acts on
        // it. Input is ignored for the first 10 frames and while the curtain runs, so a started
        // run cannot be started again during its curtain.
        if (MainGame.CurrentMode == GameMode.Menu)
        {
            //各種設定
            MainGame.StateFrame ++;
            this.FrameCount ++;
            // The menu music is started again whenever its cue reports stopped, whatever stopped
            // it.
            if (MainGame.soundManager.MusicCue.IsStopped)
            {
                MainGame.soundManager.PlayMenuMusic();
            }
            if (MainGame.StateFrame > 10 && this.CurtainTimer == 0)
            {
                // ApplyVolume runs on every input-ready frame here, not only when a volume
                // changes.
                MainGame.soundManager.ApplyVolume();
                // PrevOkFrames or PrevPauseFrames (last frame's count) must be 0 for its press to
                // count.
                if (MainGame.OkFrames == 1&& MainGame.PrevOkFrames ==0|| MainGame.PauseFrames == 1 && MainGame.PrevPauseFrames == 0)
                {
                    // BonusPanel 0 is refused with the SE_BIGBLOCK error and the cancel sound.
                    if (this.BonusPanel == 0)
                    {
                        MainGame.SetError(Dialog.SE_BIGBLOCK);
                        MainGame.soundManager.PlayCancel();
                    }
                    if (this.BonusPanel == BonusTracker.YOES)
                    {
                        // A new run: the component is marked inactive, the game is reset and then
                        // seeded afresh (UseSavedSeed off), the camera gets its start values, and
                        // the display mode is Endless at stage 1 unless a trigger picks otherwise
                        // below.
                        this.IsActive = false;
                        MainGame.UseSavedSeed = false;
                        // Nothing switches to play here. The curtain counts down from 100 at the
                        // top of Update, and the switch to Playing happens when it reads
                        // 1, about 99 frames later.
                        this.CurtainTimer = 100;
                        this.CurtainClosing = true;
                        MainGame.ResetGame();
                        MainGame.SeedRandom();
                        MainGame.Camera.CooldownFrames = 120;
                        MainGame.Camera.CameraScale = 1.0f;
                        MainGame.Camera.SmoothFactor = 2.0f;
                        MainGame.Camera.ZoomLevel = 0.5f;
                        MainGame.Camera.FovBlend = 0.5f;
                        MainGame.ScoreDisplayMode = FillState.Endless;
                        MainGame.Stage.StageNumber = 1;
                        // A trigger held at exactly 1 picks a later start stage as a trial once
                        // enough endless play time is saved. Left gives stage 50 when
                        // playtime_endless exceeds 216000 and jisseki[13] exceeds 40, or when
                        // playtime_endless alone exceeds 432000. Right gives stage 100 for over
                        // 432000 with jisseki[13] above 80, or over 648000 alone. Left is tested
                        // first, so holding both with playtime 300000 and jisseki[13] 50 starts at
                        // 50. Any other case clears IsTrial and starts at 1.
                        if (MainGame.inputState.LeftTrigger == 1 && MainGame.Save.playtime_endless > 216000 && MainGame.Save.jisseki[13] >40)
                        {
                            MainGame.Stage.StageNumber = 50;
                            MainGame.Stage.IsTrial = true;
                        }
                        else if (MainGame.inputState.LeftTrigger == 1 && MainGame.Save.playtime_endless > 432000)
                        {
                            MainGame.Stage.StageNumber = 50;
                            MainGame.Stage.IsTrial = true;
                        }
                        else if (MainGame.inputState.RightTrigger == 1 && MainGame.Save.playtime_endless > 432000 && MainGame.Save.jisseki[13] > 80)
                        {
                            MainGame.Stage.StageNumber = 100;
                            MainGame.Stage.IsTrial = true;
                        }
                        else if (MainGame.inputState.RightTrigger == 1 && MainGame.Save.playtime_endless > 648000)
                        {
                            MainGame.Stage.StageNumber = 100;
                            MainGame.Stage.IsTrial = true;
                        }
                        else
                        {
                            MainGame.Stage.IsTrial = false;
                        }
                        // The play count rises when the run is set up, 99 frames before Playing
                        // begins; the start and voice cues are fetched from the sound bank and
                        // played now.
                        MainGame.Save.playcount_endless++;
                        MainGame.soundManager.StartCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576636090));
                        MainGame.soundManager.StartCue.Play();
                        MainGame.soundManager.VoiceCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576648308));
                        MainGame.soundManager.VoiceCue.Play();

                    }
                    // Opening the rankings shows the local board of BoardKind 0 (Offset 0,
                    // BoardKind 0) scrolled to RightBound. The Ranking block comes later in
                    // Update, so it also runs this frame with StateFrame at 1, leaving its OK and
                    // Cancel list handling, which wait for 20 or 30, inactive.
                    if (this.BonusPanel == BonusTracker.SOUND)
                    {
                        MainGame.CurrentMode = GameMode.Ranking;
                        this.FrameCount = 0;
                        MainGame.StateFrame = 0;
                        MainGame.soundManager.PlayDecide();
                        this.RankingRequested = true;
                        this.Offset = 0;
                        this.BoardKind = 0;
                        this.HasStarted = false;
                        this.Gap = 2;
                        this.LeftBound = this.RightBound;
                    }
                    // SCORE, ACHIEVEMENTS, CONFIGURATION and ENTRYNAME open Replay, Tutorial,
                    // Credits and Option respectively, each with StateFrame and FrameCount zeroed
                    // so the new screen waits its 10 frames before reading input.
                    if (this.BonusPanel == BonusTracker.SCORE)
                    {
                        MainGame.CurrentMode = GameMode.Replay;
                        this.FrameCount = 0;
                        MainGame.StateFrame = 0;
                        MainGame.soundManager.PlayDecide();
                    }

                    if (this.BonusPanel == BonusTracker.ACHIEVEMENTS)
                    {
                        MainGame.CurrentMode = GameMode.Tutorial;
                        this.FrameCount = 0;
                        // The tutorial always opens on page 0.
                        this.endingIndex = 0;
                        MainGame.StateFrame = 0;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.BonusPanel == BonusTracker.CONFIGURATION)
                    {
                        MainGame.CurrentMode = GameMode.Credits;
                        this.FrameCount = 0;
                        MainGame.StateFrame = 0;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.BonusPanel == BonusTracker.ENTRYNAME)
                    {
                        MainGame.CurrentMode = GameMode.Option;
                        this.FrameCount = 0;
                        MainGame.StateFrame = 0;
                        MainGame.soundManager.PlayDecide();
                        // Option opens with RankPanel, the entry its top-level OK acts on, at 0.
                        this.RankPanel = 0;
                    }
                    if (this.BonusPanel == BonusTracker.END)
                    {
                        // END plays the decide sound and raises IsQuitRequested; the mode stays
                        // Menu.
                        MainGame.soundManager.PlayDecide();
                        this.IsQuitRequested = true;
                    }
                }
            }
            // When a new run's curtain reads 1, play begins: mode Playing, StateFrame and
            // LoopCount zeroed, resetRequested raised and CurtainClosing cleared. The Playing
            // block is tested later in Update, so it runs this same frame.
            if (this.CurtainTimer == 1)
            {
                MainGame.CurrentMode = GameMode.Playing;
                MainGame.StateFrame = 0;
                MainGame.LoopCount = 0;
                MainGame.resetRequested = true;
                this.CurtainClosing = false;
                MainGame.soundManager.PlayMenuMusic();
            }
            
        }
        // Title: OK or Pause with a held count of 1 (no previous-frame test here, unlike the menu)
        // starts a 50-frame curtain after frame 10. Without input the title starts it itself at
        // StateFrame 100 and leaves at about frame 149.
        if (MainGame.CurrentMode == GameMode.Title)
        {
            MainGame.StateFrame++;
            this.FrameCount++;
            if (MainGame.OkFrames == 1 || MainGame.PauseFrames == 1)
            {
                if (MainGame.StateFrame > 10 && this.CurtainTimer == 0)
                {
                    this.CurtainTimer = 50;
                    if (MainGame.isPaused)
                    {
                        // When the game is paused the curtain is set straight to 1, so the test
                        // just below leaves the title in this same frame.
                        this.CurtainTimer = 1;
                    }
                }
            }
            if (MainGame.StateFrame == 100 && this.CurtainTimer == 0)
            {
                this.CurtainTimer = 50;
            }
            if (this.CurtainTimer == 1)
            {
                // Leaving the title clears CurtainTimer itself, resets the game, clears the preset
                // with ApplyPreset(0, 0), sets FadeTimer to 2 and starts the device search.
                // Loading is tested next, so its block runs once in this same frame.
                MainGame.CurrentMode = GameMode.Loading;
                MainGame.StateFrame = 0;
                MainGame.LoopCount = 0;
                this.CurtainTimer = 0;
                MainGame.ResetGame();
                MainGame.ActivePreset = MenuKind.None;
                MainGame.ApplyPreset(0, 0);
                MainGame.FadeTimer = 2;
                MainGame.soundManager.PlayMenuMusic();
                MainGame.inputController.SearchingDevices = true;
                this.SelectedIndex = 0;
            }
        }
        // Loading passes the pad and keyboard input to inputController.StartMenu every frame;
        // nothing in this block changes the mode.
        if (MainGame.CurrentMode == GameMode.Loading)
        {
            MainGame.StateFrame++;
            this.FrameCount++;
            MainGame.inputController.StartMenu(MainGame.GamePadInput, MainGame.KeyboardInput);
        }
        // Playing only advances display timers here, and each is decremented only on unpaused
        // frames, so pausing freezes them.
        if (MainGame.CurrentMode == GameMode.Playing)
        {
            // With showlasermultiplier on, each of the 70 segments whose Index is positive has End
            // recomputed every frame as Start's screen position. Viewport.Project receives
            // LightViewMatrix, ViewMatrix and Camera.WorldMatrix in its projection, view and world
            // places. The projection also runs while paused, so positions keep following the
            // camera, but Index counts down only unpaused.
            if (MainGame.Save.showlasermultiplier)
            {
                for (int i = 0; i < 70; i++)
                {
                    if (MainGame.ParticleEffects.Segments[i].Index > 0)
                    {
                        MainGame.ParticleEffects.Segments[i].End = MainGame.Camera.ScreenViewport.Project(MainGame.ParticleEffects.Segments[i].Start, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.WorldMatrix);
                        if (!MainGame.IsPaused)
                        {
                            MainGame.ParticleEffects.Segments[i].Index--;
                        }
                    }
                }
            }
            // Ten score event timers, and in Normal mode also 128 burst timers, count down toward
            // 0.
            for (int i = 0; i < 10; i++)
            {
                if (MainGame.GameEffects.ScoreEvents[i].Timer > 0 && !MainGame.IsPaused)
                {
                    MainGame.GameEffects.ScoreEvents[i].Timer--;
                }
            }
            if (MainGame.ScoreDisplayMode == FillState.Normal)
            {
                for (int i = 0; i < 128; i++)
                {
                    if (MainGame.GameEffects.Bursts[i].Timer > 0 && !MainGame.IsPaused)
                    {
                        MainGame.GameEffects.Bursts[i].Timer--;
                    }
                }
            }
            // In Endless mode Tempo is capped at 16 on every unpaused frame.
            if (MainGame.ScoreDisplayMode == FillState.Endless && !MainGame.IsPaused && MainGame.Stage.Tempo > 16)
            {
                MainGame.Stage.Tempo = 16;
            }
            //残りカウント
            if (this.FadeOutTimer > 0)
            {
                // While FadeOutTimer counts down, ElapsedFrames is held at 0. Once the timer is
                // below 100 its value is passed to FadeMusic each frame, so the last 99 frames
                // feed it 99 down to 0.
                MainGame.ElapsedFrames = 0;
                this.FadeOutTimer--;
                if (this.FadeOutTimer < 100)
                {
                    MainGame.soundManager.FadeMusic(this.FadeOutTimer);
                }
                if (this.FadeOutTimer == 0)
                {
                    // CurrentMode is set to Menu here but is overwritten below with
                    // Ranking. The score board is what runs next.
                    MainGame.CurrentMode = GameMode.Menu;
                    // The end of a run clears counters, pause state and the curtain, resets the
                    // game, clears the preset and shake, rebuilds the colour lookup and restarts
                    // the menu music before the rankings open.
                    MainGame.StateFrame = 0;
                    MainGame.GameFlow.FrameCount = 0;
                    MainGame.LoopCount = 0;
                    MainGame.IsPaused = false;
                    MainGame.pauseRequested = false;
                    MainGame.GameFlow.CurtainTimer = 0;
                    MainGame.ResetGame();
                    MainGame.ActivePreset = MenuKind.None;
                    MainGame.ApplyPreset(0, 0);
                    MainGame.ShakeAmount = 0;

                    //ステージ
                    MainGame.ApplyPreset(0, 0);
                    MainGame.BuildColorLookup();

                    MainGame.soundManager.PlayMenuMusic();

                    //メニュー
                    MainGame.CurrentMode = GameMode.Ranking;
                    MainGame.ActivePreset = MenuKind.None;
                    MainGame.GameFlow.Gap = 2;
                    MainGame.GameFlow.BoardKind = 0;
                    // The board opened after a run follows the mode just played: BoardKind 1 for
                    // Endless, otherwise 0, with Offset left as it was.
                    if (MainGame.ScoreDisplayMode == FillState.Endless)
                    {
                        MainGame.GameFlow.BoardKind = 1;
                    }
                    // HasStarted and UseSavedSeed are cleared and FadeTimer set to 30; the Ranking
                    // block, tested later, runs in this same frame.
                    MainGame.GameFlow.HasStarted = false;
                    MainGame.UseSavedSeed = false;
                    this.FadeTimer = 30;
                }
            }
        }
        // Credits closes on OK or Cancel after frame 10. The Menu is entered with StateFrame 100
        // so its 10-frame wait is already met, and the Menu block has already run for this Update,
        // so the closing press is not handled there in this frame.
        if (MainGame.CurrentMode == GameMode.Credits)
        {
            MainGame.StateFrame++;
            this.FrameCount++;
            if (MainGame.StateFrame > 10)
            {
                if (MainGame.OkFrames == 1 || MainGame.CancelFrames == 1)
                {
                    MainGame.CurrentMode = GameMode.Menu;
                    MainGame.StateFrame = 100;
                    this.FrameCount = 0;
                    MainGame.soundManager.PlayCancel();
                }
            }
        }
        // Tutorial pages: endingIndex runs 0 to 5 and wraps, e.g. 5 + 1 → 6 → 0 and 0 - 1 → -1 →
        // 5. Forward is OK, a right pulse or a fresh revolve-right press (RevolveRight above 0
        // with PrevRevolveRight 0); back is a left pulse or a fresh revolve-left press. Cancel
        // returns to the Menu. Each page turn fetches ValueCue from the sound bank and plays it.
        if (MainGame.CurrentMode == GameMode.Tutorial)
        {
            MainGame.StateFrame++;
            this.FrameCount++;
            if (MainGame.StateFrame > 10)
            {
                if (MainGame.CancelFrames == 1)
                {
                    MainGame.CurrentMode = GameMode.Menu;
                    MainGame.StateFrame = 100;
                    this.FrameCount = 0;
                    MainGame.soundManager.PlayCancel();
                }
                if (MainGame.OkFrames == 1 || this.PageCount > 0 ||(MainGame.RevolveRight > 0 && MainGame.PrevRevolveRight == 0))
                {
                    this.endingIndex++;
                    MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                    MainGame.soundManager.ValueCue.Play();
                }
                if (this.PageIndex > 0 || (MainGame.RevolveLeft > 0 && MainGame.PrevRevolveLeft == 0))
                {
                    this.endingIndex--;
                    MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                    MainGame.soundManager.ValueCue.Play();
                }
                if (this.endingIndex > 5)
                {
                    this.endingIndex = 0;
                }
                if (this.endingIndex < 0)
                {
                    this.endingIndex = 5;
                }
            }
        }
        // Replay screen: three sub-views, help (IsShowingHelp), the slide gallery (HasSlide) and a
        // loaded track (IsLoaded), are handled first. The top-level list below runs only when none
        // of them is set.
        if (MainGame.CurrentMode == GameMode.Replay)
        {
            MainGame.StateFrame++;
            this.FrameCount++;
            if (MainGame.StateFrame > 10)
            {
                if (this.IsShowingHelp)
                {
                    if (MainGame.OkFrames == 1 || MainGame.CancelFrames == 1)
                    {
                        // Closing help zeroes StateFrame, so the list handler below, which waits
                        // for StateFrame above 10, cannot act on the same press this frame.
                        this.IsShowingHelp = false;
                        MainGame.StateFrame = 0;
                        this.FrameCount = 0;
                        MainGame.soundManager.PlayCancel();
                    }
                }
                if (this.HasSlide)
                {
                    // PanelTimer animates the enlarged slide: set to 10 on opening it counts down
                    // to 0, set to -10 on a close request it counts up, and IsPanelOpen is cleared
                    // only when that negative count reaches 0, ten frames after the press.
                    if (this.PanelTimer > 0)
                    {
                        this.PanelTimer--;
                    }
                    if (this.PanelTimer < 0)
                    {
                        this.PanelTimer++;
                        if (this.PanelTimer == 0)
                        {
                            this.IsPanelOpen = false;
                        }
                    }
                    if (MainGame.OkFrames == 1)
                    {
                        if (this.IsPanelOpen)
                        {
                            MainGame.soundManager.PlayCancel();
                            this.PanelTimer = -10;
                        }
                        else if (MainGame.Save.jissekiflag[SlideIndex])
                        {
                            this.IsPanelOpen = true;
                            MainGame.soundManager.PlayDecide();
                            this.originOffset = new Vector2(640, 336);
                            this.slideScale = 1f;
                            this.PanelTimer = 10;
                        }
                        else
                        {
                            MainGame.soundManager.PlayCancel();
                        }
                    }
                    // Cancel first starts closing an open panel; with no panel open it leaves the
                    // gallery and zeroes StateFrame so the list below waits again.
                    if (MainGame.CancelFrames == 1)
                    {
                        if (this.IsPanelOpen)
                        {
                            MainGame.soundManager.PlayCancel();
                            this.PanelTimer = -10;
                        }
                        else
                        {
                            this.HasSlide = false;
                            MainGame.StateFrame = 0;
                            this.FrameCount = 0;
                            MainGame.soundManager.PlayCancel();
                        }
                    }
                }
                // With a track loaded, PlayerPanel picks the action. On entry 0, OK pauses the
                // music cue if playing and calls PlayTrack, and Cancel only pauses it. On
                // PauseChoice.YES either button unloads, zeroes StateFrame and returns to menu
                // music.
                if (this.IsLoaded)
                {
                    if (this.PlayerPanel == 0)
                    {
                        if (MainGame.OkFrames == 1)
                        {
                            if (MainGame.soundManager.MusicCue.IsPlaying)
                            {
                                MainGame.soundManager.MusicCue.Pause();
                            }
                            MainGame.soundManager.PlayTrack();
                        }
                        if (MainGame.CancelFrames == 1)
                        {
                            if (MainGame.soundManager.MusicCue.IsPlaying)
                            {
                                MainGame.soundManager.MusicCue.Pause();
                            }
                        }
                    }
                    if (this.PlayerPanel == PauseChoice.YES)
                    {
                        if (MainGame.OkFrames == 1 || MainGame.CancelFrames == 1)
                        {
                            this.IsLoaded = false;
                            MainGame.StateFrame = 0;
                            this.FrameCount = 0;
                            MainGame.soundManager.PlayCancel();
                            if (MainGame.soundManager.MusicCue.IsPlaying)
                            {
                                MainGame.soundManager.MusicCue.Pause();
                            }
                            MainGame.soundManager.PlayMenuMusic();
                        }
                    }
                }
            }
            // Top-level list: ActivePanel 0 opens help and MYSCORE opens the gallery, each with
            // FrameCount zeroed; CLEAR is refused with SE_BIGBLOCK; END or Cancel return to the
            // Menu with ActivePanel back at 0 and StateFrame 100.
            if (MainGame.StateFrame > 10 && !this.IsShowingHelp && !this.HasSlide && !this.IsLoaded)
            {
                if (MainGame.OkFrames == 1)
                {
                    if (this.ActivePanel == 0)
                    {
                        this.IsShowingHelp = true;
                        this.FrameCount = 0;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ActivePanel == MenuOption.MYSCORE)
                    {
                        this.HasSlide = true;
                        this.FrameCount = 0;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ActivePanel == MenuOption.CLEAR)
                    {
                        MainGame.SetError(Dialog.SE_BIGBLOCK);
                        MainGame.soundManager.PlayCancel();
                    }
                    if (this.ActivePanel == MenuOption.END)
                    {
                        MainGame.CurrentMode = GameMode.Menu;
                        this.ActivePanel = 0;
                        this.FrameCount = 0;
                        MainGame.StateFrame = 100;
                        MainGame.soundManager.PlayCancel();
                    }
                }
                if (MainGame.CancelFrames == 1)
                {
                    MainGame.CurrentMode = GameMode.Menu;
                    this.ActivePanel = 0;
                    MainGame.StateFrame = 100;
                    this.FrameCount = 0;
                    MainGame.soundManager.PlayCancel();
                }
            }
            // Gallery input runs on every frame the gallery is shown, without the StateFrame wait.
            // With a panel open, holding revolve left or right zooms by 0.05 per frame within 0.75
            // to 2.0, and the left stick pans originOffset by up to 10 per frame, with Y
            // subtracted because screen Y grows downward.
            if (this.HasSlide)
            {
                if (this.IsPanelOpen)
                {
                    if (MainGame.RevolveLeft > 0)
                    {
                        this.slideScale -= 0.05f;
                    }
                    if (MainGame.RevolveRight > 0)
                    {
                        this.slideScale += 0.05f;
                    }
                    if (this.slideScale > 2.0f)
                    {
                        this.slideScale = 2.0f;
                    }
                    if (this.slideScale < 0.75f)
                    {
                        this.slideScale = 0.75f;
                    }
                    this.originOffset.X += MainGame.inputState.LeftStick.X * 10;
                    this.originOffset.Y -= MainGame.inputState.LeftStick.Y * 10;
                }
                // With no panel open, the 21 slides form three rows of seven. Up moves one row
                // back with wrap, e.g. 3 - 7 = -4 → 17; down moves one row forward, e.g. 17 + 7 =
                // 24 → 3.
                if (this.CursorY > 0 && !this.IsPanelOpen)
                {
                    this.SlideIndex -= 7;
                    if (this.SlideIndex < 0)
                    {
                        this.SlideIndex += 21;
                    }
                    if (this.SlideIndex > 20)
                    {
                        this.SlideIndex -= 21;
                    }
                    MainGame.soundManager.CursorCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641220));
                    MainGame.soundManager.CursorCue.Play();
                }
                if (this.ItemCount > 0 && !this.IsPanelOpen)
                {
                    this.SlideIndex += 7;
                    if (this.SlideIndex < 0)
                    {
                        this.SlideIndex += 21;
                    }
                    if (this.SlideIndex > 20)
                    {
                        this.SlideIndex -= 21;
                    }
                    MainGame.soundManager.CursorCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641220));
                    MainGame.soundManager.CursorCue.Play();
                }
                // Left wraps within its row: from 0, 7 or 14 it lands on 6, 13 or 20. The tests
                // run from 13 down to -1 so a remapped value is not remapped again; in the reverse
                // order -1 would go to 6, then 13, then 20.
                if (this.PageIndex > 0 && !this.IsPanelOpen)
                {
                    this.SlideIndex--;
                    if (this.SlideIndex == 13)
                    {
                        this.SlideIndex = 20;
                    }
                    if (this.SlideIndex == 6)
                    {
                        this.SlideIndex = 13;
                    }
                    if (this.SlideIndex == -1)
                    {
                        this.SlideIndex = 6;
                    }
                    MainGame.soundManager.CursorCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641220));
                    MainGame.soundManager.CursorCue.Play();
                }
                // Right wraps the other way, 6, 13 or 20 landing on 0, 7 or 14; the tests run 7,
                // 14, 21 for the same reason, so 21 → 14 does not go on to 7.
                if (this.PageCount > 0 && !this.IsPanelOpen)
                {
                    this.SlideIndex++;
                    if (this.SlideIndex == 7)
                    {
                        this.SlideIndex = 0;
                    }
                    if (this.SlideIndex == 14)
                    {
                        this.SlideIndex = 7;
                    }
                    if (this.SlideIndex == 21)
                    {
                        this.SlideIndex = 14;
                    }
                    MainGame.soundManager.CursorCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641220));
                    MainGame.soundManager.CursorCue.Play();
                }
            }
        }
        // Settings screen. unlockedCount is recomputed from the achievement flags every frame and
        // gates the toggle rows against thresholds GlyphSizes[0] to [6]. There are four sub-views:
        // the settings list (IsFlashing), button mapping (IsMuted), name entry (IsDirty) and
        // window layout (IsBlinking). The top-level rows take OK or Cancel only while none of them
        // is set.
        if (MainGame.CurrentMode == GameMode.Option)
        {
            MainGame.StateFrame++;
            this.FrameCount++;
            int unlockedCount = MainGame.achievements.CalculateFlagScore();
            if (MainGame.StateFrame > 10)
            {
                if (MainGame.OkFrames == 1 && !this.IsFlashing && !this.IsMuted && !this.IsBlinking & !this.IsDirty)
                {
                    if (this.RankPanel == 0)
                    {
                        // Opening any sub-view zeroes StateFrame, so the sub-view handlers below,
                        // which wait for StateFrame above 10, do not see the press that opened
                        // them.
                        this.IsFlashing = true;
                        MainGame.StateFrame = 0;
                        this.FrameCount = 0;
                        // The settings list opens with ShopPanel on the LANGUAGE row, and button
                        // mapping with TimerPanel on the RESOLVER row.
                        this.ShopPanel = MenuRow.LANGUAGE;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.RankPanel == RankBoard.CAMERAFX)
                    {
                        this.IsMuted = true;
                        MainGame.StateFrame = 0;
                        this.FrameCount = 0;
                        this.TimerPanel = ButtonSlot.RESOLVER;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.RankPanel == RankBoard.NAME)
                    {
                        this.IsDirty = true;
                        MainGame.StateFrame = 0;
                        this.FrameCount = 0;
                        MainGame.soundManager.PlayDecide();
                        // Name entry starts with its cursor, ColumnCount, just past the end of the
                        // current name.
                        this.ColumnCount = MainGame.Save.name.Length;
                    }
                    if (this.RankPanel == RankBoard.CLEAR)
                    {
                        this.IsBlinking = true;
                        MainGame.StateFrame = 0;
                        this.FrameCount = 0;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.RankPanel == RankBoard.END)
                    {
                        // END and Cancel both save progress and config before returning to the
                        // Menu with StateFrame 100 and ShopPanel reset.
                        MainGame.SaveFiles.SaveProgress();
                        MainGame.SaveFiles.SaveConfig();
                        MainGame.CurrentMode = GameMode.Menu;
                        MainGame.StateFrame = 100;
                        this.ShopPanel = 0;
                        this.FrameCount = 0;
                        MainGame.soundManager.PlayCancel();
                    }
                }
                if (MainGame.CancelFrames == 1 && !this.IsFlashing && !this.IsMuted && !this.IsBlinking & !this.IsDirty)
                {
                    MainGame.SaveFiles.SaveProgress();
                    MainGame.SaveFiles.SaveConfig();
                    MainGame.CurrentMode = GameMode.Menu;
                    MainGame.StateFrame = 100;
                    this.ShopPanel = 0;
                    this.FrameCount = 0;
                    MainGame.soundManager.PlayCancel();
                }
            }
            if (MainGame.StateFrame > 10 && this.IsFlashing)
            {
                // In the settings list ShopPanel is the highlighted row. OK acts only on END,
                // which closes the list, and INIT, which restores defaults: both volumes 0.6,
                // vibration 0.5, camerafx and bgbright 1.0, the four show flags on, unrotatebg and
                // multiwindow off, and multirandom 0.
                if (MainGame.OkFrames == 1)
                {
                    if (this.ShopPanel == MenuRow.END)
                    {
                        this.FrameCount = 0;
                        this.IsFlashing = false;
                        MainGame.StateFrame = 0;
                        MainGame.soundManager.PlayCancel();
                    }
                    if (this.ShopPanel == MenuRow.INIT)
                    {
                        MainGame.Config.volume_se = 0.6f;
                        MainGame.Config.volume_bgm = 0.6f;
                        MainGame.Config.vibration = 0.5f;
                        MainGame.Save.camerafx = 1.0f;
                        MainGame.Save.bgbright = 1.0f;
                        MainGame.Save.showscore = true;
                        MainGame.Save.showmultiplier = true;
                        MainGame.Save.showrank = true;
                        MainGame.Save.showlasermultiplier = true;
                        MainGame.Save.unrotatebg = false;
                        MainGame.Save.multiwindow = false;
                        MainGame.Save.multirandom = 0;
                    }
                }
                if (MainGame.CancelFrames == 1)
                {
                    // Cancel closes the list unless IsBlinking is set.
                    if (!this.IsBlinking)
                    {
                        this.FrameCount = 0;
                        this.IsFlashing = false;
                        MainGame.StateFrame = 0;
                        MainGame.soundManager.PlayCancel();
                    }
                }
                // Right counts while held, not pulsed (RightFrames of 1 or more), or with the left
                // stick past 0.5, and raises the row's value on every such frame. Sliders step by
                // 0.01 and clamp at 1.0, so bgm volume 0.6 held for about 40 frames reaches 1.0,
                // and volume rows call ApplyVolume at once. Toggles switch on, and multirandom
                // counts up to 600, only when unlockedCount meets the row's GlyphSizes threshold.
                // Language turns English on only when CanSwitchLanguage allows.
                if (MainGame.inputState.RightFrames >= 1 || MainGame.inputState.LeftStick.X > 0.5f)
                {
                    if (MainGame.CanSwitchLanguage && this.ShopPanel == MenuRow.LANGUAGE && !MainGame.UseEnglish)
                    {
                        MainGame.UseEnglish = true;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.SOUND_BGMVOLUME && MainGame.Config.volume_bgm < 1.0f)
                    {
                        MainGame.Config.volume_bgm += 0.01f;
                        if (MainGame.Config.volume_bgm > 1.0f)
                        {
                            MainGame.Config.volume_bgm = 1.0f;
                        }
                        MainGame.soundManager.ApplyVolume();
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.SOUND_SEVOLUME && MainGame.Config.volume_se < 1.0f)
                    {
                        MainGame.Config.volume_se += 0.01f;
                        if (MainGame.Config.volume_se > 1.0f)
                        {
                            MainGame.Config.volume_se = 1.0f;
                        }
                        MainGame.soundManager.ApplyVolume();
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.SOUND_VIBRATION && MainGame.Config.vibration < 1.0f)
                    {
                        MainGame.Config.vibration += 0.01f;
                        if (MainGame.Config.vibration > 1.0f)
                        {
                            MainGame.Config.vibration = 1.0f;
                        }
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.CAMERAFX && MainGame.Save.camerafx < 1.0f)
                    {
                        MainGame.Save.camerafx += 0.01f;
                        if (MainGame.Save.camerafx > 1.0f)
                        {
                            MainGame.Save.camerafx = 1.0f;
                        }
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.BGBRIGHT && MainGame.Save.bgbright < 1.0f)
                    {
                        MainGame.Save.bgbright += 0.01f;
                        if (MainGame.Save.bgbright > 1.0f)
                        {
                            MainGame.Save.bgbright = 1.0f;
                        }
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.UNROTATEBG && !MainGame.Save.unrotatebg  && unlockedCount >= this.GlyphSizes[0])
                    {
                        MainGame.Save.unrotatebg = true;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.SHOWSCORE && !MainGame.Save.showscore && unlockedCount >= this.GlyphSizes[1])
                    {
                        MainGame.Save.showscore = true;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.SHOWMULTIPLIER && !MainGame.Save.showmultiplier && unlockedCount >= this.GlyphSizes[2])
                    {
                        MainGame.Save.showmultiplier = true;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.SHOWRANK && !MainGame.Save.showrank && unlockedCount >= this.GlyphSizes[3])
                    {
                        MainGame.Save.showrank = true;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.SHOWLASERMULTIPLIER && !MainGame.Save.showlasermultiplier && unlockedCount >= this.GlyphSizes[4])
                    {
                        MainGame.Save.showlasermultiplier = true;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.MULTIWINDOW && !MainGame.Save.multiwindow && unlockedCount >= this.GlyphSizes[5])
                    {
                        MainGame.Save.multiwindow = true;
                        MainGame.soundManager.PlayDecide();
                    }
                    if (this.ShopPanel == MenuRow.MULTIRANDOM && MainGame.Save.multirandom < 600 && unlockedCount >= this.GlyphSizes[6])
                    {
                        MainGame.Save.multirandom++;
                        MainGame.soundManager.PlayDecide();
                    }

                }
                // Left mirrors right: sliders step down by 0.01 and stop at 0, toggles switch off
                // under the same unlock thresholds, multirandom counts down to 0, and English is
                // turned off. Decreases play ValueCue from the sound bank instead of the decide
                // sound.
                if (MainGame.inputState.LeftFrames >= 1 || MainGame.inputState.LeftStick.X < -0.5f)
                {
                    if (MainGame.CanSwitchLanguage && this.ShopPanel == MenuRow.LANGUAGE && MainGame.UseEnglish)
                    {
                        MainGame.UseEnglish = false;
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }

                    if (this.ShopPanel == MenuRow.SOUND_BGMVOLUME && MainGame.Config.volume_bgm > 0.0f)
                    {
                        MainGame.Config.volume_bgm -= 0.01f;
                        if (MainGame.Config.volume_bgm < 0.0f)
                        {
                            MainGame.Config.volume_bgm = 0.0f;
                        }
                        MainGame.soundManager.ApplyVolume();
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.SOUND_SEVOLUME && MainGame.Config.volume_se > 0.0f)
                    {
                        MainGame.Config.volume_se -= 0.01f;
                        if (MainGame.Config.volume_se < 0.0f)
                        {
                            MainGame.Config.volume_se = 0.0f;
                        }
                        MainGame.soundManager.ApplyVolume();
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.SOUND_VIBRATION && MainGame.Config.vibration > 0.0f)
                    {
                        MainGame.Config.vibration -= 0.01f;
                        if (MainGame.Config.vibration < 0.0f)
                        {
                            MainGame.Config.vibration = 0.0f;
                        }
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.CAMERAFX && MainGame.Save.camerafx > 0.0f)
                    {
                        MainGame.Save.camerafx -= 0.01f;
                        if (MainGame.Save.camerafx <= 0.0f)
                        {
                            MainGame.Save.camerafx = 0.0f;
                        }
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    // bgbright cannot go below 0.61: a value of 0.615 steps to 0.605 and is raised
                    // back to 0.61.
                    if (this.ShopPanel == MenuRow.BGBRIGHT && MainGame.Save.bgbright > 0.61f)
                    {
                        MainGame.Save.bgbright -= 0.01f;
                        if (MainGame.Save.bgbright <= 0.61f)
                        {
                            MainGame.Save.bgbright = 0.61f;
                        }
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.UNROTATEBG && MainGame.Save.unrotatebg && unlockedCount >= this.GlyphSizes[0])
                    {
                        MainGame.Save.unrotatebg = false;
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.SHOWSCORE && MainGame.Save.showscore && unlockedCount >= this.GlyphSizes[1])
                    {
                        MainGame.Save.showscore = false;
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.SHOWMULTIPLIER && MainGame.Save.showmultiplier && unlockedCount >= this.GlyphSizes[2])
                    {
                        MainGame.Save.showmultiplier = false;
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.SHOWRANK && MainGame.Save.showrank && unlockedCount >= this.GlyphSizes[3])
                    {
                        MainGame.Save.showrank = false;
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.SHOWLASERMULTIPLIER && MainGame.Save.showlasermultiplier && unlockedCount >= this.GlyphSizes[4])
                    {
                        MainGame.Save.showlasermultiplier = false;
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.MULTIWINDOW && MainGame.Save.multiwindow && unlockedCount >= this.GlyphSizes[5])
                    {
                        MainGame.Save.multiwindow = false;

                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                    if (this.ShopPanel == MenuRow.MULTIRANDOM && MainGame.Save.multirandom > 0 && unlockedCount >= this.GlyphSizes[6])
                    {
                        MainGame.Save.multirandom--;
                        MainGame.soundManager.ValueCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576641252));
                        MainGame.soundManager.ValueCue.Play();
                    }
                }
            }
            if (MainGame.StateFrame > 10 && this.IsDirty)
            {
                //名前登録
                if (MainGame.OkFrames == 1)
                {
                    // RowCount is a cell on a grid of five rows of 15: row = RowCount / 15 and
                    // column = RowCount - row * 15, and the row picks the buffer, textBuffer02 to
                    // textBuffer06. E.g. RowCount 32 gives row 2, column 2, the third character of
                    // textBuffer04.
                    int row = this.RowCount / 15;
                    int column = this.RowCount - row * 15;
                    string letter = string.Empty;
                    // newName is the saved name with a StringTable entry appended; a cell whose
                    // text equals that same entry enters nothing.
                    string newName = MainGame.Save.name + StringTable.GetString(-1576639450);
                    switch (row)
                    {
                        case 0:
                            letter = this.textBuffer02[column].ToString();
                            break;
                        case 1:
                            letter = this.textBuffer03[column].ToString();
                            break;
                        case 2:
                            letter = this.textBuffer04[column].ToString();
                            break;
                        case 3:
                            letter = this.textBuffer05[column].ToString();
                            break;
                        case 4:
                            letter = this.textBuffer06[column].ToString();
                            break;
                    }
                    if (letter != StringTable.GetString(-1576639450))
                    {
                        switch (row)
                        {
                            case 0:
                                // All five cases perform the same Insert at the cursor.
                                newName = newName.Insert(this.ColumnCount,letter);
                                break;
                            case 1:
                                newName = newName.Insert(this.ColumnCount,letter);
                                break;
                            case 2:
                                newName = newName.Insert(this.ColumnCount, letter);
                                break;
                            case 3:
                                newName = newName.Insert(this.ColumnCount, letter);
                                break;
                            case 4:
                                newName = newName.Insert(this.ColumnCount, letter);
                                break;
                        }
                        // Remove drops the character just after the inserted one, so the letter
                        // overwrites the one under the cursor instead of pushing the rest along.
                        // E.g. entering X with the cursor at 1 turns a name beginning "ABC" into
                        // one beginning "AXC". Trailing spaces are trimmed before the name is
                        // stored.
                        newName = newName.Remove(this.ColumnCount + 1, 1);
                        newName= newName.TrimEnd(' ');
                        MainGame.Save.name = newName;
                        // The cursor advances after each letter but stops at 9, so further letters
                        // keep overwriting index 9.
                        if (this.ColumnCount < 9)
                        {
                            this.ColumnCount++;
                        }
                        MainGame.soundManager.PlayDecide();
                    }
                }
                if (MainGame.CancelFrames == 1)
                {
                    // Cancel is a backspace: the cursor steps back and the character now under it
                    // is removed, e.g. "ABC" with the cursor at 3 becomes "AB" with the cursor at
                    // 2. At cursor 0 it does nothing.
                    if (this.ColumnCount > 0)
                    {
                        MainGame.soundManager.PlayCancel();
                        this.ColumnCount--;
                        MainGame.Save.name = MainGame.Save.name.Remove(this.ColumnCount, 1);
                    }
                }
                // The pause button finishes entry. An empty name is refused with an error, and a
                // name is accepted only if MainGame.IsTextAllowed passes it.
                if (MainGame.PauseFrames == 1)
                {
                    if (MainGame.Save.name.Length > 0)
                    {
                        if (MainGame.IsTextAllowed(MainGame.Save.name))
                        {
                            this.IsDirty = false;
                            // In the re-entry case, accepting the name also stores PendingId as
                            // Save.ID, clears IsNameReentry, saves progress and config, and
                            // returns straight to the Menu with StateFrame 100.
                            if (MainGame.IsNameReentry)
                            {
                                //ゲーム終了後の再入力
                                MainGame.Save.ID = this.PendingId;
                                MainGame.IsNameReentry = false;
                                MainGame.SaveFiles.SaveProgress();
                                MainGame.SaveFiles.SaveConfig();
                                MainGame.CurrentMode = GameMode.Menu;
                                MainGame.StateFrame = 100;
                                this.ShopPanel = 0;
                                this.FrameCount = 0;
                            }
                            MainGame.soundManager.PlayDecide();
                        }
                    }
                    else
                    {
                        MainGame.soundManager.PlayCancel();
                        MainGame.SetError(Dialog.SE_CANCEL);
                    }
                }
                // Fresh revolve presses move the cursor without editing, from 0 up to the name's
                // length, and the clamp below keeps it at 9 or less.
                if (MainGame.RevolveLeft > 0 && MainGame.PrevRevolveLeft == 0 && this.ColumnCount > 0)
                {
                    MainGame.soundManager.PlayCursorSound();
                    this.ColumnCount--;
                }
                if (MainGame.RevolveRight > 0 && MainGame.PrevRevolveRight == 0 && this.ColumnCount < MainGame.Save.name.Length)
                {
                    MainGame.soundManager.PlayCursorSound();
                    this.ColumnCount++;
                }

                if (this.ColumnCount > 9)
                {
                    this.ColumnCount = 9;
                }
            }
            if (MainGame.StateFrame > 10 && this.IsBlinking)
            {
                // Window layout: the right stick moves the window by up to 5 per frame, Y
                // subtracted, clamped to ±500 horizontally and ±300 vertically. The d-pad resizes
                // by 1 on held frames 1, 6, 11 and so on (count % 5 == 1), within 30 to 150 on
                // each axis; a released direction's count of 0 never matches.
                if (MainGame.inputState.RightStick.X != 0)
                {
                    MainGame.Save.windowposx += MainGame.inputState.RightStick.X * 5;
                }
                if (MainGame.inputState.RightStick.Y != 0)
                {
                    MainGame.Save.windowposy -= MainGame.inputState.RightStick.Y * 5;
                }
                MainGame.Save.windowposx = MathHelper.Clamp(MainGame.Save.windowposx, -500, 500);
                MainGame.Save.windowposy = MathHelper.Clamp(MainGame.Save.windowposy, -300, 300);
                if (MainGame.inputState.UpFrames % 5 == 1)
                {
                    MainGame.Save.windowsizey++;
                }
                if (MainGame.inputState.DownFrames % 5 == 1)
                {
                    MainGame.Save.windowsizey--;
                }
                if (MainGame.inputState.RightFrames % 5 == 1)
                {
                    MainGame.Save.windowsizex++;
                }
                if (MainGame.inputState.LeftFrames % 5 == 1)
                {
                    MainGame.Save.windowsizex--;
                }
                MainGame.Save.windowsizex = MathHelper.Clamp(MainGame.Save.windowsizex, 30, 150);
                MainGame.Save.windowsizey = MathHelper.Clamp(MainGame.Save.windowsizey, 30, 150);
                // OK or Cancel closes the view; the values are already written into Save, so both
                // keep the changes.
                if (MainGame.OkFrames == 1 || MainGame.CancelFrames == 1)
                {
                    this.IsBlinking = false;
                    MainGame.StateFrame = 0;
                    this.FrameCount = 0;
                    MainGame.soundManager.PlayCancel();
                }
                // The pause button restores the window to size 100 × 100 at position 0, 0.
                if (MainGame.PauseFrames == 1)
                {
                    MainGame.Save.windowsizex = 100;
                    MainGame.Save.windowsizey = 100;
                    MainGame.Save.windowposx = 0;
                    MainGame.Save.windowposy = 0;
                }
            }
            if (MainGame.StateFrame > 10 && this.IsMuted)
            {
                //再割り振り
                if (MainGame.OkFrames == 1 || MainGame.CancelFrames == 1)
                {
                    if (this.TimerPanel == ButtonSlot.RESOLVER)
                    {
                        this.IsMuted = false;
                        MainGame.StateFrame = 0;
                        this.FrameCount = 0;
                        MainGame.soundManager.PlayCancel();
                        // In the re-entry case, closing the mapping shows SE_OK with a timer of
                        // 180 and moves straight into name entry.
                        if (MainGame.IsNameReentry)
                        {
                            //ゲーム終了後の再入力
                            MainGame.SetErrorWithTimer(Dialog.SE_OK, 180);
                            this.IsDirty = true;
                            MainGame.soundManager.PlayDecide();
                        }
                    }
                }
                // button becomes the index of a button pressed this frame: A 0, B 1, X 2, Y 3, L
                // 4, R 5, LT 6, RT 7, BACK 8, START 9, or -1 when none is. The tests run in that
                // order and each overwrites the last, so with several presses the highest index
                // wins.
                int button = -1;
                if (MainGame.inputState.AFrames == 1)//A
                {
                    button = 0;
                }
                if (MainGame.inputState.BFrames == 1)//B
                {
                    button = 1;
                }
                if (MainGame.inputState.XFrames == 1)//X
                {
                    button = 2;
                }
                if (MainGame.inputState.YFrames == 1)//Y
                {
                    button = 3;
                }
                if (MainGame.inputState.LeftShoulderFrames == 1)//L
                {
                    button = 4;
                }
                if (MainGame.inputState.RightShoulderFrames == 1)//R
                {
                    button = 5;
                }
                if (MainGame.inputState.LeftTriggerFrames == 1)//LT
                {
                    button = 6;
                }
                if (MainGame.inputState.RightTriggerFrames == 1)//RT
                {
                    button = 7;
                }
                if (MainGame.inputState.BackFrames == 1)//BACK
                {
                    button = 8;
                }
                if (MainGame.inputState.StartFrames == 1)//START
                {
                    button = 9;
                }

                if (button != -1)
                {
                    // OK and Cancel never share a button: giving OK the button Cancel holds hands
                    // Cancel the old OK button, and the reverse. E.g. OK 0 and Cancel 1, then B
                    // pressed on the OK row, gives OK 1 and Cancel 0. The other slots take the
                    // button without such a check.
                    if (this.TimerPanel == ButtonSlot.OK)
                    {
                        if (MainGame.Config.CANCELBUTTON == button)
                        {
                            MainGame.Config.CANCELBUTTON = MainGame.Config.OKBUTTON;
                        }
                        MainGame.Config.OKBUTTON = button;
                    }
                    if (this.TimerPanel == ButtonSlot.CANCEL)
                    {
                        if (MainGame.Config.OKBUTTON == button)
                        {
                            MainGame.Config.OKBUTTON = MainGame.Config.CANCELBUTTON;
                        }
                        MainGame.Config.CANCELBUTTON = button;
                    }
                    if (this.TimerPanel == ButtonSlot.PAUSE)
                    {
                        MainGame.Config.PAUSEBUTTON = button;
                    }
                    if (this.TimerPanel == ButtonSlot.SHOT)
                    {
                        MainGame.Config.SHOTBUTTON = button;
                    }
                    if (this.TimerPanel == ButtonSlot.LASER)
                    {
                        MainGame.Config.LASERBUTTON = button;
                    }
                    if (this.TimerPanel == ButtonSlot.OVERDRIVE)
                    {
                        MainGame.Config.OVERDRIVEBUTTON = button;
                    }
                    if (this.TimerPanel == ButtonSlot.REVOLVELEFT)
                    {
                        MainGame.Config.REVOLVELBUTTON = button;
                    }
                    if (this.TimerPanel == ButtonSlot.REVOLVERIGHT)
                    {
                        MainGame.Config.REVOLVERBUTTON = button;
                    }
                    // Only a press on the RESOLVER row plays no decide sound.
                    if (this.TimerPanel != ButtonSlot.RESOLVER)
                    {
                        MainGame.soundManager.PlayDecide();
                    }
                }
            }
            
        }
        if (MainGame.CurrentMode == GameMode.Result)
        {
            // Result screen: FadeCountdown is held at 0 for the first 9 frames. Normal sets it to
            // 60 at frame 300 and Endless to 30 at frame 10; the switch to Ranking fires on a
            // frame it reads 30, which for Endless is frame 10 itself.
            MainGame.StateFrame ++;
            this.FrameCount ++;
            if (MainGame.StateFrame < 10)
            {
                this.FadeCountdown = 0;
            }
            if (MainGame.ScoreDisplayMode == FillState.Normal)
            {
                if (MainGame.StateFrame == 300)
                {
                    this.FadeCountdown = 60;
                }
            }
            if (MainGame.ScoreDisplayMode == FillState.Endless)
            {
                if (MainGame.StateFrame == 10)
                {
                    this.FadeCountdown = 30;
                }
                
            }
            if (this.FadeCountdown == 30)
            {
                // The rankings open with the preset, shake and colour lookup reset; the Ranking
                // block is tested later, so it runs in this same frame.
                MainGame.CurrentMode = GameMode.Ranking;
                MainGame.ActivePreset = MenuKind.None;
                MainGame.StateFrame = 0;
                MainGame.LoopCount = 0;
                this.FrameCount = 0;
                MainGame.ShakeAmount = 0;
                MainGame.ApplyPreset(0, 0);
                MainGame.BuildColorLookup();
                // Only a run played from a fresh seed records its score. With PeakChain above 0 it
                // goes to the short or infinite local list, and LeftBound is set from the new
                // entry's index so the board opens near it, e.g. ShortLocalIndex 20 gives (20 -
                // 13) * -70 = -490. The Ranking clamps then keep that inside the list. Progress is
                // saved and the local board (Offset 0) shown.
                if (!MainGame.UseSavedSeed)
                {
                    if (MainGame.Stage.PeakChain > 0)
                    {
                        if (MainGame.ScoreDisplayMode == FillState.Normal)
                        {
                            MainGame.SubmitShortScore();
                            this.LeftBound = (float)((MainGame.ShortLocalIndex - 13) * -70);
                        }
                        else
                        {
                            MainGame.SubmitInfiniteScore();
                            this.LeftBound = (float)((MainGame.InfiniteLocalIndex - 13) * -70);
                        }
                    }
                    MainGame.SaveFiles.SaveProgress();
                    this.Offset = 0;
                }
                else
                {
                    // A saved-seed replay records nothing and only sets FadeTimer to 30.
                    this.FadeTimer = 30;
                }
                MainGame.ResetGame();
                this.Gap = 2;
                // BoardKind is the display mode cast to int; the game is reset and UseSavedSeed
                // cleared either way.
                this.BoardKind = (int)MainGame.ScoreDisplayMode;
                this.HasStarted = false;
                MainGame.UseSavedSeed = false;
            }
        }
        // Rankings: four boards chosen by Offset (0 local, 1 global) and BoardKind (0 short, 1
        // infinite), scrolled by LeftBound. The confirmation states IsReady, IsSoundOn, IsWon and
        // IsGameOver take the buttons while set, and most of their handlers return from Update,
        // skipping scrolling, snapping, clamping and the curtain check for that frame. All input
        // here waits while the curtain runs.
        if (MainGame.CurrentMode == GameMode.Ranking)
        {
            MainGame.StateFrame++;
            this.FrameCount++;
            if (this.CurtainTimer == 0)
            {
                // On a global board, the pause button reloads scores only once the 300 frames that
                // LoadGlobalScores puts on inputDelay have run out. On a local board it opens the
                // upload confirmation, but only if that list has entries.
                if (MainGame.PauseFrames == 1 && MainGame.PrevPauseFrames == 0 && !this.IsSoundOn && !this.IsReady && !this.IsGameOver && !this.IsWon)
                {
                    if (this.Offset == 1)
                    {
                        if (MainGame.inputDelay == 0)
                        {
                            MainGame.LoadGlobalScores(2);
                            this.Gap = 2;
                        }
                        else
                        {
                            MainGame.SetError(Dialog.SE_POWERDOWN);
                        }
                    }
                    else
                    {//ローカル
                        //0がSHORT,1がINFINITE
                        if (BoardKind == 0 && MainGame.Save.scorelist_short_local.Count >0)
                        {
                            // A local board opens the upload confirmation only when its list has
                            // entries, which the [0] reads below depend on.
                            this.IsReady = true;
                        }
                        if (BoardKind == 1 && MainGame.Save.scorelist_infinite_local.Count > 0)
                        {
                            this.IsReady = true;
                        }
                    }
                }
                if (this.IsReady)
                {
                    // Upload confirmation: allowed only while HasBeatenGlobalBest is false for
                    // this board, otherwise dismissed at once with the SE_POWERDOWN2 error. OK
                    // moves to the second step (IsSoundOn) and Cancel drops it, both returning.
                    // With no press the frame falls through; scrolling and board switching test
                    // these flags, but snapping and clamping still run.
                    if (!MainGame.HasBeatenGlobalBest(BoardKind))
                    {
                        if (MainGame.OkFrames == 1)
                        {
                            this.IsReady = false;
                            this.IsSoundOn = true;
                            MainGame.soundManager.PlayDecide();
                            return;
                        }
                        if (MainGame.CancelFrames == 1)
                        {
                            this.IsReady = false;
                            MainGame.soundManager.PlayCancel();
                            return;
                        }
                    }
                    else
                    {
                        this.IsReady = false;
                        MainGame.soundManager.PlayCancel();
                        MainGame.SetError(Dialog.SE_POWERDOWN2);
                    }

                }
                else if (this.IsSoundOn)
                {
                    // Second step: both buttons take the board's top local entry ([0]), set the
                    // matching display mode and pass the info text to SubmitScoreAndRefresh. OK
                    // also calls UploadLocalScore and submits the text as it is. Cancel strips
                    // trailing '-' and then trailing 'R' characters and appends a StringTable
                    // entry, e.g. "XR--" → "XR" → "X" before the suffix.
                    if (MainGame.OkFrames == 1)
                    {
                        this.IsSoundOn = false;
                        MainGame.UploadLocalScore();
                        if (BoardKind == 0)
                        {
                            MainGame.ScoreDisplayMode = FillState.Normal;
                            this.Multiplier = MainGame.Save.scorelist_short_local[0].score;
                            this.StatusText = MainGame.Save.scorelist_short_local[0].info;
                            this.HintText = MainGame.Save.scorelist_short_local[0].gamertag;
                        }
                        if (BoardKind == 1)
                        {
                            MainGame.ScoreDisplayMode = FillState.Endless;
                            this.Multiplier = MainGame.Save.scorelist_infinite_local[0].score;
                            this.StatusText = MainGame.Save.scorelist_infinite_local[0].info;
                            this.HintText = MainGame.Save.scorelist_infinite_local[0].gamertag;
                        }
                        
                        MainGame.SubmitScoreAndRefresh(this.StatusText);
                        MainGame.soundManager.PlayDecide();
                        return;
                    }
                    if (MainGame.CancelFrames == 1)
                    {
                        this.IsSoundOn = false;
                        if (BoardKind == 0)
                        {
                            MainGame.ScoreDisplayMode = FillState.Normal;
                            this.Multiplier = MainGame.Save.scorelist_short_local[0].score;
                            this.StatusText = MainGame.Save.scorelist_short_local[0].info;
                            this.HintText = MainGame.Save.scorelist_short_local[0].gamertag;
                        }
                        if (BoardKind == 1)
                        {
                            MainGame.ScoreDisplayMode = FillState.Endless;
                            this.Multiplier = MainGame.Save.scorelist_infinite_local[0].score;
                            this.StatusText = MainGame.Save.scorelist_infinite_local[0].info;
                            this.HintText = MainGame.Save.scorelist_infinite_local[0].gamertag;
                        }
                        this.StatusText = this.StatusText.TrimEnd('-');
                        this.StatusText = this.StatusText.TrimEnd('R');
                        MainGame.SubmitScoreAndRefresh(StatusText + StringTable.GetString(-1576632390));
                        MainGame.soundManager.PlayDecide();
                        return;
                    }
                }
                // IsWon acts on StatusText as it stands: both buttons strip trailing '-' and 'R'
                // and submit it. OK also uploads and appends the StringTable entry that the list's
                // OK handler below looks for at the end of an entry to allow a replay; Cancel
                // appends the same suffix as the step above.
                if (this.IsWon)
                {
                    if (MainGame.OkFrames == 1)
                    {
                        this.IsWon = false;
                        MainGame.UploadLocalScore();
                        this.StatusText = this.StatusText.TrimEnd('-');
                        this.StatusText = this.StatusText.TrimEnd('R');
                        MainGame.SubmitScoreAndRefresh(this.StatusText + StringTable.GetString(-1576648285));
                        MainGame.soundManager.PlayDecide();
                        return;
                    }
                    if (MainGame.CancelFrames == 1)
                    {
                        this.IsWon = false;
                        this.StatusText = this.StatusText.TrimEnd('-');
                        this.StatusText = this.StatusText.TrimEnd('R');
                        MainGame.SubmitScoreAndRefresh(this.StatusText + StringTable.GetString(-1576632390));
                        MainGame.soundManager.PlayCancel();
                        return;
                    }
                }
                else if (this.IsGameOver && MainGame.StateFrame > 20)
                {
                    // Replay confirmation, after frame 20. A global board runs DownloadAsset first
                    // and then LoadRecords with false; a local board calls LoadRecords with true.
                    // DownloadFailed is tested in both cases.
                    if (MainGame.OkFrames == 1)
                    {
                        //データを読み込む
                        this.IsGameOver = false;
                        if (this.Offset == 1)
                        {
                            MainGame.DownloadAsset(this.SubtitleText, this.TitleText, BoardKind);
                        }
                        if (this.Offset == 0)
                        {
                            MainGame.SaveFiles.LoadRecords(this.SubtitleText, this.TitleText, this.FooterText,BoardKind, true);
                        }
                        if (this.Offset == 1)
                        {
                            MainGame.SaveFiles.LoadRecords(this.SubtitleText, this.TitleText, this.FooterText,BoardKind,false);
                        }
                        if (!MainGame.DownloadFailed)
                        {
                            // Unless DownloadFailed is set the replay starts like a menu run, but
                            // with UseSavedSeed on and the mode taken from BoardKind (Endless also
                            // resets to stage 1). The curtain check at the end of this block takes
                            // it to Playing. Either way the method returns.
                            if (BoardKind == 0)
                            {
                                MainGame.ScoreDisplayMode = FillState.Normal;
                            }
                            if (BoardKind == 1)
                            {
                                MainGame.ScoreDisplayMode = FillState.Endless;
                                MainGame.Stage.StageNumber = 1;
                            }
                            MainGame.UseSavedSeed = true;
                            this.CurtainTimer = 100;
                            this.CurtainClosing = true;
                            MainGame.ResetGame();
                            MainGame.SeedRandom();
                            MainGame.Camera.CooldownFrames = 120;
                            MainGame.Camera.CameraScale = 1.0f;
                            MainGame.Camera.SmoothFactor = 2.0f;
                            MainGame.Camera.ZoomLevel = 0.5f;
                            MainGame.Camera.FovBlend = 0.5f;
                            MainGame.soundManager.StartCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576636090));
                            MainGame.soundManager.StartCue.Play();
                            MainGame.soundManager.VoiceCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576648308));
                            MainGame.soundManager.VoiceCue.Play();
                            
                        }
                        return;
                    }
                    if (MainGame.CancelFrames == 1)
                    {
                        this.IsGameOver = false;
                        MainGame.soundManager.PlayCancel();
                        return;
                    }

                }
                else if (MainGame.StateFrame > 30 && MainGame.CancelFrames == 1)
                {
                    // Cancel after frame 30 with no confirmation open returns to the Menu, sets
                    // both local indices to 10000 and saves progress.
                    MainGame.CurrentMode = GameMode.Menu;
                    MainGame.StateFrame = 100;
                    this.FrameCount = 0;
                    MainGame.soundManager.PlayCancel();
                    MainGame.ShortLocalIndex = 10000;
                    MainGame.InfiniteLocalIndex = 10000;
                    MainGame.SaveFiles.SaveProgress();
                }
                else if (MainGame.OkFrames == 1 && MainGame.StateFrame > 20 && (!this.IsGameOver && !this.IsSoundOn && !this.IsReady))
                {
                    // OK picks the entry at the snapped scroll position: index = |(int)(LeftBound
                    // - 980) / 70| - 1. E.g. LeftBound 910 gives -70 / 70 = -1 → 1 → index 0, and
                    // 560 gives -6 → index 5. The bottom clamp keeps LeftBound at or above Count *
                    // -70 + 980, whose index is Count - 1, the last entry.
                    int index = Math.Abs((int)(this.LeftBound - 980) / 70) - 1;
                    this.TitleText = string.Empty;
                    switch (BoardKind)
                    {
                        case 0:
                            if (Offset == 0 && MainGame.Save.scorelist_short_local.Count >0)
                            {
                                TitleText = MainGame.Save.scorelist_short_local[index].info;
                                this.SubtitleText = MainGame.Save.scorelist_short_local[index].gamertag;
                                this.FooterText = MainGame.Save.scorelist_short_local[index].ID;
                            }
                            if (Offset == 1 && MainGame.Save.scorelist_short_global.Count >0)
                            {
                                TitleText = MainGame.Save.scorelist_short_global[index].info;
                                this.SubtitleText = MainGame.Save.scorelist_short_global[index].gamertag;
                                this.FooterText = MainGame.Save.scorelist_short_global[index].ID;
                            }
                            break;
                        case 1:
                            if (Offset == 0 && MainGame.Save.scorelist_infinite_local.Count >0)
                            {
                                TitleText = MainGame.Save.scorelist_infinite_local[index].info;
                                this.SubtitleText = MainGame.Save.scorelist_infinite_local[index].gamertag;
                                this.FooterText = MainGame.Save.scorelist_infinite_local[index].ID;
                            }
                            if (Offset == 1 && MainGame.Save.scorelist_infinite_global.Count > 0)
                            {
                                TitleText = MainGame.Save.scorelist_infinite_global[index].info;
                                this.SubtitleText = MainGame.Save.scorelist_infinite_global[index].gamertag;
                                this.FooterText = MainGame.Save.scorelist_infinite_global[index].ID;
                            }
                            break;
                    }
                    // An empty list leaves TitleText empty and only plays the cancel sound.
                    // Otherwise the entry opens the replay confirmation only if the last character
                    // of its info equals a given StringTable entry, and every path returns.
                    if (TitleText == string.Empty)
                    {
                        MainGame.soundManager.PlayCancel();
                        return;
                    }
                    else
                    {
                        if (TitleText.Substring(TitleText.Length - 1, 1) == StringTable.GetString(-1576648285))
                        {
                            this.IsGameOver = true;
                            this.AnimationFrame = 0;
                            MainGame.soundManager.PlayDecide();
                            return;
                        }
                        else
                        {
                            //エラー音
                            MainGame.soundManager.PlayCancel();
                            return;
                        }
                    }
                }
                // A board switch starts only with no slide running (Level 0) and no confirmation
                // open. Right needs a right pulse or a fresh revolve-right press and is allowed
                // from every board but (1, 1); left is allowed from every board but (0, 0). Both
                // start a 20-frame slide and clear HasStarted and HasFilterCache.
                if (this.Level == 0 && !this.IsSoundOn && !this.IsReady && !this.IsGameOver && !this.IsWon)
                {
                    if (this.PageCount == 1 || (MainGame.RevolveRight > 0 && MainGame.PrevRevolveRight == 0))
                    {
                        if (this.Offset == 0 || (this.Offset == 1 && this.BoardKind == 0))
                        {
                            this.Level = 20;
                            this.FrameCount = 0;
                            this.HasStarted = false;
                            this.HasFilterCache = false;
                        }
                    }
                    if (this.PageIndex == 1 || (MainGame.RevolveLeft > 0 && MainGame.PrevRevolveLeft == 0))
                    {
                        if (this.Offset == 1 || (this.Offset == 0 && this.BoardKind == 1))
                        {
                            this.Level = -20;
                            this.FrameCount = 0;
                            this.HasStarted = false;
                            this.HasFilterCache = false;
                        }
                    }
                }
                
                // Scrolling adds to LeftBound each frame: right stick Y times 50, plus 500 more at
                // full deflection, 550 in all. Held up or down adds ±10, ±55 after 15 frames and
                // ±265 after 100, e.g. up held 120 frames moves 10 + 45 + 210 = 265 per frame.
                if (!this.IsSoundOn && !this.IsReady && !this.IsGameOver && !this.IsWon)
                {
                    if (MainGame.inputState.RightStick.Y != 0)
                    {
                        this.LeftBound += MainGame.inputState.RightStick.Y * 50;
                        if (MainGame.inputState.RightStick.Y == 1 || MainGame.inputState.RightStick.Y == -1)
                        {
                            this.LeftBound += MainGame.inputState.RightStick.Y * 500;
                        }
                    }
                    if (MainGame.inputState.UpFrames > 0)
                    {
                        this.LeftBound += 10;
                    }
                    if (MainGame.inputState.DownFrames > 0)
                    {
                        this.LeftBound -= 10;
                    }
                    if (MainGame.inputState.UpFrames > 15)
                    {
                        this.LeftBound += 45;
                    }
                    if (MainGame.inputState.DownFrames > 15)
                    {
                        this.LeftBound -= 45;
                    }
                    if (MainGame.inputState.UpFrames > 100)
                    {
                        this.LeftBound += 210;
                    }
                    if (MainGame.inputState.DownFrames > 100)
                    {
                        this.LeftBound -= 210;
                    }
                }
                // IsEnabled keeps the last scroll direction, up from stick up or an up pulse and
                // down otherwise, and decides which way the snap below rounds.
                if (MainGame.inputState.RightStick.Y > 0 || CursorY > 0)
                {
                    this.IsEnabled = true;
                }
                if (MainGame.inputState.RightStick.Y < 0 || ItemCount > 0)
                {
                    this.IsEnabled = false;
                }
                // LeftBound is truncated to a whole number, then moved by 1 up to 10 times toward
                // the next multiple of 70 in that direction. E.g. 135 moving up reaches 140 in
                // five steps, while 75 gets only to 85 this frame and finishes later. C#'s % keeps
                // the sign, so negative positions also stop on multiples such as -70.
                this.LeftBound = (int)(this.LeftBound);
                for (int i = 0; i < 10; i++)
                {
                    if (this.LeftBound%70 != 0 && this.IsEnabled)
                    {
                        this.LeftBound++;
                    }
                    if (this.LeftBound % 70 != 0 && !this.IsEnabled)
                    {
                        this.LeftBound--;
                    }
                }
                // LeftBound never exceeds RightBound, the top of the list. Each board then clamps
                // the bottom: a value under Count * -70 + 970 becomes Count * -70 + 980, the last
                // entry's position, so with 5 entries anything under 620 becomes 630. An empty
                // board returns to RightBound.
                if (this.LeftBound > this.RightBound)
                {
                    this.LeftBound = this.RightBound;
                }
                if (this.Offset == 0 && this.BoardKind == 0)
                {
                    if (this.LeftBound < MainGame.Save.scorelist_short_local.Count * -70 + 970)
                    {
                        this.LeftBound = MainGame.Save.scorelist_short_local.Count * -70 + 980;
                    }
                    if (MainGame.Save.scorelist_short_local.Count == 0)
                    {
                        this.LeftBound = this.RightBound;
                    }
                }
                if (this.Offset == 0 && this.BoardKind == 1)
                {
                    if (this.LeftBound < MainGame.Save.scorelist_infinite_local.Count * -70 + 970)
                    {
                        this.LeftBound = MainGame.Save.scorelist_infinite_local.Count * -70 + 980;
                    }
                    if (MainGame.Save.scorelist_infinite_local.Count == 0)
                    {
                        this.LeftBound = this.RightBound;
                    }
                }
                if (this.Offset == 1 && this.BoardKind == 0)
                {
                    if (this.LeftBound < MainGame.Save.scorelist_short_global.Count * -70 + 970)
                    {
                        this.LeftBound = MainGame.Save.scorelist_short_global.Count * -70 + 980;
                    }
                    if (MainGame.Save.scorelist_short_global.Count == 0)
                    {
                        this.LeftBound = this.RightBound;
                    }
                }
                if (this.Offset == 1 && this.BoardKind == 1)
                {
                    if (this.LeftBound < MainGame.Save.scorelist_infinite_global.Count * -70 + 970)
                    {
                        this.LeftBound = MainGame.Save.scorelist_infinite_global.Count * -70 + 980;
                    }
                    if (MainGame.Save.scorelist_infinite_global.Count == 0)
                    {
                        this.LeftBound = this.RightBound;
                    }
                }
            }
            // A replay started above reaches Playing here when the curtain reads 1, with the same
            // reset as the menu's start.
            if (this.CurtainTimer == 1)
            {
                MainGame.CurrentMode = GameMode.Playing;
                MainGame.StateFrame = 0;
                MainGame.LoopCount = 0;
                MainGame.resetRequested = true;
                this.CurtainClosing = false;
                MainGame.soundManager.PlayMenuMusic();
            }
        }
    }
}
