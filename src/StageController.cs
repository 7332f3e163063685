/*
 * Drives per-frame game progression: the pause-menu handler on GameFlowComponent, plus
 * StageController's counters and its updates for timers, scoring gauges, segment presets and stage
 * advance. Nearly all state is shared through static MainGame members, and StageController is
 * reached both directly and as MainGame.Stage. UpdateSegment picks ActivePreset from where Lives
 * falls among slotIndices and blends presets across each boundary, while UpdateStage overwrites
 * ActivePreset from ShuffledOrder and StageNumber. Combo acts as a phase value: UpdateTimers,
 * UpdateSegment and UpdateStage set it to 100, and UpdateStage tallies scores at 100, advances
 * StageNumber at 50 and sweeps targets while it is above 50.
 */
#region Using Statements
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using _3DSTG;
using DemoTypes;
#endregion

public sealed partial class GameFlowComponent : Microsoft.Xna.Framework.DrawableGameComponent
{
    /// <summary>
    /// Runs only while a game is in progress and the pause menu is open. The StateFrame &gt; 10
    /// guard ignores input for the first ten frames, so the press that opened the menu cannot also
    /// pick an item.
    /// </summary>
    public void UpdateResult()
    {
        if (MainGame.CurrentMode == MainGame.GameMode.Playing && MainGame.IsPaused)
        {
            // StateFrame grows once per paused frame. If it is 0 when the menu opens, the guard
            // below first passes on the eleventh call.
            MainGame.StateFrame++;
            FrameCount++;
            // An open debug menu blocks all pause-menu input here, though the counters above still
            // advance.
            if (!MainGame.IsDebugMenuOpen && MainGame.StateFrame > 10)
            {
                // The pause button (second held frame) or Cancel forces a resume, whatever menu
                // slot is selected.
                if (MainGame.PauseFrames == 2) { MainGame.Stage.ResumeRequested = true; MainGame.soundManager.PlayPauseSound(); }
                if (MainGame.CancelFrames == 1) { MainGame.Stage.ResumeRequested = true; MainGame.soundManager.PlayPauseSound(); }


                // A menu choice is acted on only on the second held frame of OK; otherwise the
                // menu stays open.
                if (MainGame.OkFrames == 2)
                {
                    if (CurrentView == MenuSlot.Continue)
                    {
                        MainGame.Stage.ResumeRequested = true;
                        MainGame.soundManager.PlayPauseSound();
                    }
                    if (CurrentView == MenuSlot.Quit)
                    {
                        // Quitting returns to the main menu. Counters, pause and the pause request are
                        // cleared before ResetGame runs, so the reset starts from a stopped state.
                        MainGame.CurrentMode = MainGame.GameMode.Menu;
                        MainGame.StateFrame = 0; 
                        FrameCount = 0;
                        MainGame.LoopCount = 0;
                        MainGame.IsPaused = false;
                        MainGame.pauseRequested = false;
                        CurtainTimer = 0;
                        MainGame.ResetGame();
                        MainGame.ActivePreset = MainGame.MenuKind.None;
                        MainGame.ApplyPreset(0, 0);
                        MainGame.ShakeAmount = 0f;
                        // ApplyPreset(0, 0) is called twice here, with ShakeAmount cleared in
                        // between. Keep both calls together with BuildColorLookup so the main menu
                        // screen starts from preset 0.
                        MainGame.ApplyPreset(0, 0);
                        MainGame.BuildColorLookup();

                        MainGame.soundManager.StopMusic();
                        MainGame.soundManager.MusicCue = MainGame.soundManager.SoundBank.GetCue("archivemode");
                        MainGame.soundManager.MusicCue.Play();

                        // In a saved-seed run, quitting goes on to the Ranking screen instead of
                        // the menu, with BoardKind 1 for endless scoring and 0 otherwise.
                        // UpdateScoring skips the play-time count and record writes while
                        // UseSavedSeed is set, so clearing it re-enables them. Only a run without
                        // a saved seed writes through SaveDebugMenu.
                        if (MainGame.UseSavedSeed)
                        {
                            MainGame.CurrentMode = MainGame.GameMode.Ranking;
                            MainGame.ActivePreset = MainGame.MenuKind.None;
                            Gap = 2;
                            BoardKind = 0;
                            if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless) { BoardKind = 1; }
                            HasStarted = false;
                            MainGame.UseSavedSeed = false;
                        }
                        else
                        {
                            MainGame.SaveFiles.SaveDebugMenu();
                        }
                    }
                }
                // This runs in the same call as any check above that set the flag, including after
                // a quit. ActiveFrames 30 starts a countdown that UpdateTimers lowers by one each
                // frame. Clearing ResumeRequested stops the resume from repeating next frame.
                if (MainGame.Stage.ResumeRequested)
                {
                    MainGame.pauseRequested = false;
                    MainGame.Stage.ActiveFrames = 30;
                    MainGame.soundManager.MusicCue.Resume();
                    MainGame.soundManager.resume_all();
                    MainGame.Stage.ResumeRequested = false;
                    MainGame.LoadActivePreset();
                }
            }
        }
    }

    /// <summary>
    /// The Lerp weight is CursorPhase / 4, and screenWidth holds the target from BeginScroll. At
    /// phase 4 menuY stays put; at phase 0 it lands on the target. Example: phase 2, menuY 100 and
    /// target 300 give 200.
    /// </summary>
    public void AnimateScroll()
    {
        menuY = (int)MathHelper.Lerp(screenWidth, menuY, CursorPhase * 0.25f);
    }

    /// <summary>
    /// Stores the target in screenWidth and sets the phase to 4, so the first AnimateScroll call
    /// afterwards leaves menuY unchanged.
    /// </summary>
    public void BeginScroll(int target)
    {
        CursorPhase = 4;
        screenWidth = target;
    }
}

/// <summary>
/// Holds the counters of a run and updates them once per call from the static MainGame state.
/// Several methods reach this object again through MainGame.Stage.
/// </summary>
public sealed class StageController
{
    public int PeakChain;
    /// <summary>
    /// UpdateScoring moves this with the ship's screen X and never lets it go below 0. Each 1000
    /// adds one to Multiplier.
    /// </summary>
    public int ComboGauge;
    public int LevelInBlock;
    public int BlockIndex;
    public int ScoreTicks;
    public int BonusCounter;
    public int MissCount;
    public int LastEvent;
    public int ClearCount;
    public int FlashTimer;
    public bool IsLocked;
    /// <summary>
    /// Both gauges fill toward 10000 in UpdateScoring and are clamped to 0..10000 there.
    /// </summary>
    public int ScoreGauge;
    public int SecondGauge;
    public int BonusTimer;
    public float SpeedScale;
    public int ResetCounter;
    public int ShakeTimer;
    public int ShakeAmount;
    public int FlashCounter;
    public int CueDelay;
    public int FinishDelay;
    public int ActiveFrames;
    public int ResultDelay;
    public bool ResumeRequested;
    public bool IsRetrying;
    public int ComboTimer;
    public int BonusHold;
    public int WarningTimer;
    public int CooldownTimer;
    public int SlowTimer;
    public int HitsThisBeat;
    public int HitTarget;
    public bool WasLowHealth;
    public bool HasInput;
    public int PendingCount;
    public int Difficulty;
    public bool IsTrial;
    public int StreakCount;
    /// <summary>Frames until the next shot may fire (InputController).</summary>
    public int ShotCooldown;
    /// <summary>Set on every other endless overdrive (InputController).</summary>
    public bool OverdriveToggle;
    /// <summary>Set while one revolve side is held (InputController).</summary>
    public bool IsRevolving;
    /// <summary>
    /// Written by UpdateScoring: the laser shake offset, the explosion quake countdown, the two
    /// layer positions beside the ship and the flash values. Nothing else reads them.
    /// </summary>
    public Vector3 gamepos;
    public int explosionquake;
    public Vector3 layer0pos;
    public Vector3 layer1pos;
    public float flash_speed;
    public float flash_level;
    /// <summary>
    /// Ranges from 1 to 5 and is recomputed from ComboGauge on each UpdateScoring call.
    /// </summary>
    public int Multiplier = 1;
    public int DisplayMultiplier = 1;
    /// <summary>
    /// Starts at 1. UpdateStage derives LevelInBlock and BlockIndex from it.
    /// </summary>
    public int StageNumber = 1;
    public int SpeedLevel = 1;
    /// <summary>
    /// The endless branch of UpdateScoring decays this and then clamps it to at least 1.
    /// </summary>
    public float Tempo = 1f;
    public bool CanScore = true;
    public float DecaySpeed = 1f;

    /// <summary>
    /// The field initializers give the same starting values for Multiplier, DisplayMultiplier,
    /// StageNumber, SpeedLevel, Tempo, CanScore and DecaySpeed. ShotCooldown, OverdriveToggle,
    /// IsRevolving, explosionquake, the position vectors and the flash values are not touched and
    /// keep what they held.
    /// </summary>
    public void ResetState()
    {
        PeakChain = 0;
        Multiplier = 1;
        ComboGauge = 0;
        DisplayMultiplier = 1;
        StageNumber = 1;
        LevelInBlock = 0;
        BlockIndex = 0;
        SpeedLevel = 1;
        SpeedScale = 0f;
        ScoreGauge = 0;
        SecondGauge = 0;
        BonusTimer = 0;
        FlashCounter = 0;
        ShakeTimer = 0;
        ShakeAmount = 0;
        ScoreTicks = 0;
        BonusCounter = 0;
        MissCount = 0;
        LastEvent = 0;
        ClearCount = 0;
        FlashTimer = 0;
        IsLocked = false;
        CueDelay = 0;
        FinishDelay = 0;
        ActiveFrames = 0;
        ResultDelay = 0;
        ResumeRequested = false;
        IsRetrying = false;
        ResetCounter = 0;
        ComboTimer = 0;
        BonusHold = 0;
        WarningTimer = 0;
        CooldownTimer = 0;
        SlowTimer = 0;
        Tempo = 1f;
        HitsThisBeat = 0;
        HitTarget = 0;
        CanScore = true;
        StreakCount = 0;
        WasLowHealth = false;
        HasInput = false;
        PendingCount = 0;
        Difficulty = 0;
        DecaySpeed = 1f;
        IsTrial = false;
    }

    /// <summary>
    /// Runs once per frame. The Stage ActiveFrames countdown keeps running while paused;
    /// everything under !IsPaused stops during pause.
    /// </summary>
    public void UpdateTimers()
    {
        if (MainGame.Stage.ActiveFrames > 0) { MainGame.Stage.ActiveFrames--; }
        if (!MainGame.IsPaused)
        {
            // CueDelay counts down with steps that depend on the mode. In Normal mode,
            // ElapsedFrames is held at 0 throughout and the cues at 289 and 280 play. Reaching 0
            // sets FinishDelay to 1, which the block below counts to 0 in this same call, so the
            // result screen starts at once. In Endless mode, reaching 0 sets Combo to 100 for
            // UpdateStage.
            if (CueDelay > 0)
            {
                if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal) { MainGame.ElapsedFrames = 0; }
                CueDelay--;
                if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal && CueDelay == 289)
                {
                    MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576648277), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
                }
                if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal && CueDelay == 280)
                {
                    MainGame.soundManager.MusicCue.Stop(AudioStopOptions.Immediate);
                    MainGame.soundManager.MusicCue = MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576648261));
                    MainGame.soundManager.MusicCue.Play();
                }
                if (CueDelay == 0)
                {
                    if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal) { FinishDelay = 1; }
                    if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless) { MainGame.Combo = 100; }
                }
                // At 189 in Endless mode, RegisterScore(7) fires only if Bombs is under 500 + 100
                // per LevelInBlock, for example under 700 at LevelInBlock 2.
                if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && CueDelay == 189 && MainGame.Bombs < 500 + LevelInBlock * 100)
                {
                    MainGame.GameEffects.RegisterScore(7);
                }
            }
            // Endless mode starts a 210-frame finish when health is gone. The FinishDelay == 0
            // test keeps it from restarting while health stays at or below 0.
            if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && MainGame.CurrentMode == MainGame.GameMode.Playing && MainGame.Player.Health <= 0 && FinishDelay == 0)
            {
                MainGame.Player.PlayExplosion();
                FinishDelay = 210;
            }

            if (FinishDelay > 0)
            {
                MainGame.ElapsedFrames = 0;
                FinishDelay--;

                // For the first 29 frames the fade value falls with the count: FinishDelay 209
                // gives (int)(29 * 3.33) = 96, and 181 gives 3.
                if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && FinishDelay > 180)
                {
                    MainGame.soundManager.FadeMusic((int)((FinishDelay - 180) * 3.33f));
                }

                // At 179, after the fade above has finished, the music is swapped for the game_end
                // cue.
                if (FinishDelay == 179 && MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
                {
                    MainGame.soundManager.MusicCue.Stop(AudioStopOptions.Immediate);
                    MainGame.soundManager.StopEffects();
                    if (MainGame.soundManager.MusicCue.IsPlaying) { MainGame.soundManager.MusicCue.Pause(); }
                    MainGame.soundManager.MusicCue = MainGame.soundManager.SoundBank.GetCue("game_end");
                    MainGame.soundManager.MusicCue.Play();
                }

                // Switches to the result screen. StateFrame is cleared so the result screen's own
                // timing starts from 0.
                if (FinishDelay == 0)
                {
                    MainGame.CurrentMode = MainGame.GameMode.Result;
                    MainGame.StateFrame = 0;
                    MainGame.ApplyPreset(0, 0);
                    MainGame.BuildColorLookup();
                }
            }
        }
        // While the pause menu is requested, fixed bloom values dim the scene behind it,
        // overriding whatever was set elsewhere; a resume restores them with LoadActivePreset.
        if (MainGame.pauseRequested && !MainGame.isPaused)
        {
            MainGame.CurrentBloomThreshold = 0.1f;
            MainGame.CurrentBlurAmount = 1.4f;
            MainGame.CurrentBloomIntensity = 1.3f;
            MainGame.CurrentBaseIntensity = 0f;
            MainGame.CurrentBloomSaturation = 0.4f;
            MainGame.CurrentBaseSaturation = 0f;
        }
        if (MainGame.IsPaused) { ActiveFrames++; }
    }

    public void UpdateScoring()
    {
        // Counts one per call while unpaused, and not in saved-seed runs.
        if (!MainGame.IsPaused && !MainGame.UseSavedSeed) { MainGame.PlayTimeSeconds++; }
        // While Combo is 0, ComboGauge rises when ScreenPoint.X > 700. It falls when ScreenPoint.X < 150, but
        // only on even LoopCount, so it falls at half rate.
        if (MainGame.Combo == 0)
        {
            if (MainGame.Player.ScreenPoint.X > 700) { ComboGauge++; }
            if (MainGame.Player.ScreenPoint.X < 150 && MainGame.LoopCount % 2 == 0) { ComboGauge--; }
        }
        if (ComboGauge < 0) { ComboGauge = 0; }
        // Example: ComboGauge 2500 gives (int)2.5 + 1 = 3. Anything from 4000 up reaches the cap
        // of 5.
        Multiplier = (int)(ComboGauge * 0.001f) + 1; if (Multiplier > 5) { Multiplier = 5; }
        // ScoreTicks adds the multiplier once per call, so a call at multiplier 3 adds 3.
        ScoreTicks += Multiplier;

        if (MainGame.GameEffects.BurstCooldown > 0) { MainGame.GameEffects.BurstCooldown--; }


        // The gauge fills only while it is below 10000, so the cue at the end plays once per fill.
        // The base rate is 27 + Multiplier in Normal mode and 30 in Endless. While BonusTimer
        // runs, 300 replaces the base rate, and BonusHold adds 15. Example: 9990 + 300 = 10290
        // plays the cue and is clamped to 10000 below.
        if (ScoreGauge < 10000)
        {
            if (BonusTimer == 0)
            {
                if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal) { ScoreGauge += (27 + Multiplier); }
                else { ScoreGauge += 30; }
            }
            if (BonusTimer > 0) { ScoreGauge += 300; }
            if (BonusHold > 0) { ScoreGauge += 15; }

            if (ScoreGauge >= 10000)
            {
                MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576648246), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
            }
        }
        // Adds 5 per call and stops while BonusTimer runs, so an empty gauge needs 2000 bonus-free
        // calls to fill.
        if (SecondGauge < 10000 && BonusTimer == 0)
        {
            SecondGauge += 5;
            if (SecondGauge >= 10000)
            {
                MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576644173), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
            }
        }

        ScoreGauge = (int)MathHelper.Clamp(ScoreGauge, 0, 10000);
        SecondGauge = (int)MathHelper.Clamp(SecondGauge, 0, 10000);
        

        // ShakeTimer takes priority over explosionquake. Both offsets use this call's counts, read
        // before the countdowns below. Example: ShakeTimer 20 gives (0, 1, 3).
        if (ShakeTimer > 0){gamepos = new Vector3(0, ShakeTimer * 0.05f, ShakeTimer * 0.15f); }
        else
        if (explosionquake > 0) { gamepos = new Vector3(explosionquake *0.5f, explosionquake * 0.2f, 0); }
        else { gamepos = Vector3.Zero; }

        // Both layers are rebuilt each call from the ship's SpawnPosition, shifted 2 along X.
        layer0pos = MainGame.Player.SpawnPosition;
        layer1pos = MainGame.Player.SpawnPosition;
        layer0pos.X += 2;
        layer1pos.X += 2;


        if (explosionquake > 0) { explosionquake--; }
        if (ShakeTimer > 0)
        {
            ShakeTimer--;
            flash_speed = ShakeTimer*0.05f;
            flash_level = ShakeTimer*0.02f;
        }
        else
        {
            // creditCount is examined and cleared only on calls where ShakeTimer is 0, so whatever
            // it collects while the timer runs is judged once the timer ends. Outside saved-seed
            // runs, a larger value is recorded in jisseki[3]. In Endless mode, a value over 500
            // triggers RegisterScore(2).
            if (!MainGame.UseSavedSeed && MainGame.creditCount > MainGame.Save.jisseki[3]) { MainGame.Save.jisseki[3] = MainGame.creditCount; }
            if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && MainGame.creditCount > 500) { MainGame.GameEffects.RegisterScore(2); }
            MainGame.creditCount = 0;
        }

        // This runs after the ShakeTimer branch, so while both count down, FlashCounter decides
        // the flash values.
        if (FlashCounter > 0)
        {
            FlashCounter--;
            flash_speed = FlashCounter * 0.02f;
            flash_level = FlashCounter * 0.02f;
        }

        // While SlowTimer is active, BonusTimer drops only on calls where Lives is odd. Particles
        // spawn only early in the bonus, while BonusTimer is above 140 + 60 per MainGame.MissCount
        // (for example above 200 at one miss). They also require a stage below 51 and the Stage2
        // or Stage4 preset.
        if (BonusTimer > 0)
        {
            if (SlowTimer <= 0) { BonusTimer--; }
            else if (MainGame.Lives % 2 == 1) { BonusTimer--; }

            SpeedLevel = 2; SpeedScale = 1.2f;
            if(BonusTimer > (140 + MainGame.MissCount * 60) && StageNumber<51 && (MainGame.ActivePreset == MainGame.MenuKind.Stage2 || MainGame.ActivePreset == MainGame.MenuKind.Stage4))
            { 
                for (int i = 0; i < 1; i++)
                {
                    // One particle per call. Its position and velocity point outward along the
                    // same random direction in the X-Z plane, with random jitter added.
                    double ido = MainGame.NextFloat() * Math.PI * 2; 
                    float ox = (float)Math.Cos(ido), oy = (float)Math.Sin(ido);
                    MainGame.ShieldLayer.AddParticle(new Vector3(ox * 20 + MainGame.NextFloat() * 50, -180 + MainGame.NextFloat() * 20, oy * 50 + MainGame.NextFloat() * 20),
                        new Vector3(ox * 1000 + 100 + MainGame.NextFloat() * 200, -50 + MainGame.NextFloat() * 20, oy * 1000 + MainGame.NextFloat() * 200));
                }
            }
        }
        else { SpeedLevel = 1; SpeedScale = 1; }


        
        if (MainGame.ParticleEffects.FlashTimer > 0) { MainGame.ParticleEffects.FlashTimer--; }

        // Endless mode only, and only between stages (Combo at or below 0) with no CueDelay
        // running. WarningTimer is tested for 10 before it is decremented, so the flash and the
        // kai_plus cue fire once as it counts through 10. While SlowTimer is active, the four
        // timers drop only on calls where Lives is odd.
        if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && MainGame.Combo <= 0 && CueDelay<=0)
        {
            if(WarningTimer == 10)
            {
                MainGame.ParticleEffects.FlashTimer =15;
                MainGame.soundManager.KaiPlusCue = MainGame.soundManager.SoundBank.GetCue("kai_plus");
                MainGame.soundManager.KaiPlusCue.Play();
            }
            if (SlowTimer <= 0)
            {
                if(ComboTimer > 0)
                {
                    ComboTimer--;
                }

                if (BonusHold>0)
                {
                    BonusHold--;
                }

                if (WarningTimer > 0)
                {
                    WarningTimer--;
                }

                if (CooldownTimer > 0)
                {
                    CooldownTimer--;
                }
            }
            else if (MainGame.Lives % 2 == 1)
            {
                if (ComboTimer > 0) { ComboTimer--; }
                if (BonusHold > 0) { BonusHold--; }
                if (WarningTimer > 0){WarningTimer--;}
                if(CooldownTimer>0){CooldownTimer--;}
            }

            if (SlowTimer > 0) { SlowTimer--; }
            // Higher Tempo decays faster, and no decay happens during a bonus or CueDelay.
            // Example: Tempo 9 with DecaySpeed 1 loses 0.004 per call. At Difficulty 100,
            // DecaySpeed is 0.8 and the loss is 0.0032.
            if (Tempo > 1 && BonusTimer <= 0 && CueDelay <= 0)
            {
                if (Tempo > 14) { Tempo -= 0.01f * DecaySpeed; }
                else if (Tempo > 12) { Tempo -= 0.008f * DecaySpeed; }
                else if (Tempo > 10) { Tempo -= 0.006f * DecaySpeed; }
                else if (Tempo > 8) { Tempo -= 0.004f * DecaySpeed; }
                else if (Tempo > 6) { Tempo -= 0.003f * DecaySpeed;}
                else if (Tempo > 4) { Tempo -= 0.002f * DecaySpeed; }
                else if (Tempo > 2) { Tempo -= 0.001f * DecaySpeed;}
                else { Tempo -= 0.0005f * DecaySpeed; }
            }
            if (Tempo < 1) {Tempo = 1; }
        }
        if (FlashTimer > 0) {FlashTimer--;}
        // jisseki[1] is overwritten each call. The other slots here are only raised, never
        // lowered. Nothing is written in saved-seed runs, and the StageNumber records also skip
        // trial runs.
        if (!MainGame.UseSavedSeed)
        {
            MainGame.Save.jisseki[1] = MainGame.Save.playtime_arcade + MainGame.Save.playtime_endless;//アーケードとエンドレスの合計
            if (!MainGame.UseSavedSeed && MainGame.HitCount > MainGame.Save.jisseki[4]) { MainGame.Save.jisseki[4] = MainGame.HitCount; }
            if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal && MainGame.MissCount > MainGame.Save.jisseki[8]) { MainGame.Save.jisseki[8] = MainGame.MissCount; }
            if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal) 
            {
                if (Multiplier > MainGame.Save.jisseki[7]) { MainGame.Save.jisseki[7] = Multiplier; }
                if (PeakChain > MainGame.Save.jisseki[10]) { MainGame.Save.jisseki[10] = PeakChain; }
                if (PeakChain > MainGame.Save.jisseki[11]) { MainGame.Save.jisseki[11] = PeakChain; }
                if (PeakChain > MainGame.Save.jisseki[12]) { MainGame.Save.jisseki[12] = PeakChain; }
            }
            if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
            {
                if (PeakChain > MainGame.Save.jisseki[16]) { MainGame.Save.jisseki[16] = PeakChain; }
                if (PeakChain > MainGame.Save.jisseki[17]) { MainGame.Save.jisseki[17] = PeakChain; }
                if (PeakChain > MainGame.Save.jisseki[18]) { MainGame.Save.jisseki[18] = PeakChain; }
                if (!IsTrial)
                {
                    if (StageNumber > MainGame.Save.jisseki[13]) { MainGame.Save.jisseki[13] = StageNumber; }
                    if (StageNumber > MainGame.Save.jisseki[14]) { MainGame.Save.jisseki[14] = StageNumber; }
                    if (StageNumber > MainGame.Save.jisseki[15]) { MainGame.Save.jisseki[15] = StageNumber; }
                }
            }
        }
    }

    /// <summary>
    /// Lives is compared against thresholds in slotIndices. Below slotIndices[2] gives Stage1, each
    /// later range [k, k+1) gives the next preset, and slotIndices[8] or above gives Stage8. Later
    /// checks use slotIndices[(int)ActivePreset] and slotIndices[(int)ActivePreset + 1] as the
    /// current segment's start and end.
    /// </summary>
    public void UpdateSegment()
    {
        if (MainGame.Lives < MainGame.slotIndices[2])
        {
            MainGame.ActivePreset = MainGame.MenuKind.Stage1;
        }
        if (MainGame.Lives >= MainGame.slotIndices[2] && MainGame.Lives < MainGame.slotIndices[3])
        {
            MainGame.ActivePreset = MainGame.MenuKind.Stage2;
        }
        if (MainGame.Lives >= MainGame.slotIndices[3] && MainGame.Lives < MainGame.slotIndices[4])
        {
            MainGame.ActivePreset = MainGame.MenuKind.Stage3;
        }
        if (MainGame.Lives >= MainGame.slotIndices[4] && MainGame.Lives < MainGame.slotIndices[5])
        {
            MainGame.ActivePreset = MainGame.MenuKind.Stage4;
        }
        if (MainGame.Lives >= MainGame.slotIndices[5] && MainGame.Lives < MainGame.slotIndices[6])
        {
            MainGame.ActivePreset = MainGame.MenuKind.Stage5;
        }
        if (MainGame.Lives >= MainGame.slotIndices[6] && MainGame.Lives < MainGame.slotIndices[7])
        {
            MainGame.ActivePreset = MainGame.MenuKind.Stage6;
        }
        if (MainGame.Lives >= MainGame.slotIndices[7] && MainGame.Lives < MainGame.slotIndices[8])
        {
            MainGame.ActivePreset = MainGame.MenuKind.Stage7;
        }
        if (MainGame.Lives >= MainGame.slotIndices[8])
        {
            MainGame.ActivePreset = MainGame.MenuKind.Stage8;
        }
        // Sets Combo to 100 exactly 50 before the next boundary. With a boundary at 1000, that is
        // Lives 950.
        if (MainGame.Lives == MainGame.slotIndices[(int)MainGame.ActivePreset + 1]-50)
        {
            MainGame.Combo = 100;

        }
        // At the segment's first value, Bombs restarts and DisplayMultiplier takes the current
        // Multiplier. ShakeFrames becomes 55 + 7 per multiplier step, for example 76 at Multiplier
        // 3.
        if (MainGame.Lives == MainGame.slotIndices[(int)MainGame.ActivePreset])
        {
            MainGame.Bombs = 0;
            MainGame.Stage.DisplayMultiplier = MainGame.Stage.Multiplier;
            MainGame.Camera.ResetActiveClip();
            MainGame.Camera.ShakeFrames = 55+MainGame.Stage.Multiplier*7;
        }
        // The two blends form one crossfade around each boundary. In the last 10 values, the
        // weight (Lives - end + 10) * 0.05 runs from 0 to 0.45. From the start to 10 past it, the
        // weight runs from 0.5 to 1.0. Stage6 and Stage7 both use presets 6 and 1, so the fade at
        // slotIndices[7] goes from preset 6 to preset 1.
        if (MainGame.Lives >= MainGame.slotIndices[(int)MainGame.ActivePreset+1] - 10)
        {
            if (MainGame.ActivePreset == MainGame.MenuKind.Stage6)
            {
                MainGame.BlendPresets(6, 0, 1, 0, (float)(MainGame.Lives - MainGame.slotIndices[7] + 10) * 0.05f);
            }
            else
            {
                MainGame.BlendPresets((int)MainGame.ActivePreset,0,(int)MainGame.ActivePreset + 1,0, (float)(MainGame.Lives - MainGame.slotIndices[(int)MainGame.ActivePreset + 1]+10 ) * 0.05f);
            }
        }
        if (MainGame.Lives <= MainGame.slotIndices[(int)MainGame.ActivePreset] + 10)
        {
            if (MainGame.ActivePreset == MainGame.MenuKind.Stage7)
            {
                MainGame.BlendPresets(6,0,1,0,(float)(10+MainGame.Lives - MainGame.slotIndices[7]) * 0.05f);
            }
            else
            {
                MainGame.BlendPresets((int)MainGame.ActivePreset - 1, 0, (int)MainGame.ActivePreset, 0, (float)(10 + MainGame.Lives - MainGame.slotIndices[(int)MainGame.ActivePreset]) * 0.05f);
            }
        }
        // imod is true only in the middle of a segment: more than 20 past its start and more than
        // 100 before its end. In that range, with the debug menu open, the preset is reapplied
        // each call.
        if (MainGame.Lives > MainGame.slotIndices[(int)MainGame.ActivePreset]+20 && MainGame.Lives < MainGame.slotIndices[(int)MainGame.ActivePreset + 1] -100)
        {
            if (MainGame.IsDebugMenuOpen) { MainGame.ApplyPreset((int)MainGame.ActivePreset, 0); }
            MainGame.imod = true;
        }
        else { MainGame.imod = false; }

        // Fires on the same value that opens the blend window above, 10 before the boundary. Combo
        // 60 in UpdateStage triggers the same cue.
        if (MainGame.Lives == MainGame.slotIndices[(int)MainGame.ActivePreset + 1] - 10)
        {
            MainGame.FadeTimer = 22;
            MainGame.soundManager.IntenseMovementCue = MainGame.soundManager.SoundBank.GetCue("intense_movement");
            MainGame.soundManager.IntenseMovementCue.Play();
        }
    }

    public void UpdateStage()
    {
        // On the call where LoopCount equals 3, the active preset is applied outright and the
        // camera shake is set to 65 + 4 per LevelInBlock.
        if (MainGame.LoopCount == 3)
        {
            MainGame.ApplyPreset((int)MainGame.ActivePreset, 0);
            MainGame.FadeTimer = 1;
            MainGame.Camera.ResetActiveClip();
            MainGame.Camera.ShakeFrames = 65 + MainGame.Stage.LevelInBlock * 4;
        }
        // Low health is latched when health drops below 10. RegisterScore(6) fires only once
        // health climbs above 29, and then the latch is re-armed.
        if (!WasLowHealth && MainGame.Player.Health < 10) 
        { 
            WasLowHealth = true;
        }
        if (WasLowHealth && MainGame.Player.Health > 29) 
        { 
            MainGame.GameEffects.RegisterScore(6); 
            WasLowHealth = false; 
        }
        


        if (StageNumber == 21 && MainGame.Bombs >= 40)
        {
            MainGame.Player.Health = 0;
        }

        // Stages whose number is not a multiple of 10 end on a Bombs count: 505 when ResetFrame is
        // 0, 700 in any case, or 600 past stage 100. imod stays on up to 500 Bombs.
        if (StageNumber % 10 != 0)
        {
            if (MainGame.Bombs >= 505 && MainGame.ResetFrame==0 && MainGame.Combo == 0)
            {
                MainGame.Combo = 100;
            }
            if (MainGame.Bombs >= 700 && MainGame.Combo == 0)
            {
                MainGame.Combo = 100;
            }
            if (StageNumber > 100&&MainGame.Bombs >= 600 && MainGame.Combo == 0)
            {
                MainGame.Combo = 100;
            }
            if (MainGame.Bombs > 500){MainGame.imod = false;}
            else { MainGame.imod = true;}


        }
        else
        {
            // Every tenth stage instead needs 1000 + 200 per LevelInBlock (for example 1400 at
            // stage 30), plus no CueDelay and knockbackTimer at most 1.
            if (MainGame.Bombs >= 1000+LevelInBlock*200 && MainGame.Combo == 0 && MainGame.Stage.CueDelay == 0 && MainGame.Bosses.knockbackTimer <= 1)
            {
                MainGame.Combo = 100;
            }
            MainGame.imod = false;
            // Bombs counts of 30, 45, 60 and 75 each claim the first Markers entry whose Level is
            // 0. On the Stage3 or Stage10 preset, a second entry is claimed as well.
            if (MainGame.Bombs % 15 == 0 && MainGame.Bombs < 80 && MainGame.Bombs > 20)
            {
                int temp3 = 0;
                while (MainGame.ParticleEffects.Markers[temp3].Level != 0) { temp3++; }
                MainGame.ParticleEffects.Markers[temp3].Level = 85;
                MainGame.ParticleEffects.Markers[temp3].Score = 1;
                MainGame.ParticleEffects.Markers[temp3].Center = new Vector3(980, 360, 0);
                MainGame.ParticleEffects.Markers[temp3].Scale =(0);
                if (MainGame.ActivePreset == MainGame.MenuKind.Stage3|| MainGame.ActivePreset == MainGame.MenuKind.Stage10)
                {
                    temp3=0;
                    while (MainGame.ParticleEffects.Markers[temp3].Level != 0) { temp3++; }
                    MainGame.ParticleEffects.Markers[temp3].Center = new Vector3(800, 360, 0);
                    MainGame.ParticleEffects.Markers[temp3].Scale = (0);
                    MainGame.ParticleEffects.Markers[temp3].Level = 64;
                    MainGame.ParticleEffects.Markers[temp3].Score = 3;
                }
            }
            // SpawnWave gets LevelInBlock + 1, a value from 1 to 5.
            if (MainGame.Bombs == 100)
            {
                MainGame.Bosses.SpawnWave(LevelInBlock + 1);
            }
        }

        // Combo 100 runs the stage tally while alive and unpaused, then clears the per-stage
        // counters. StreakCount counts consecutive tallies with CanScore set and resets to 0
        // otherwise. It pays RegisterScore(3) at 5 and RegisterScore(4) at 10.
        if (MainGame.Combo == 100 && (MainGame.Player.Health > 0) && !MainGame.isPaused)
        {
            if (HitsThisBeat <= HitTarget && StageNumber % 10 != 0)
            {
                MainGame.GameEffects.RegisterScore(0);
            }

            if (CanScore)
            {
                StreakCount++;
                MainGame.GameEffects.RegisterScore(1);
                if (StreakCount == 5) { MainGame.GameEffects.RegisterScore(3); }
                if (StreakCount == 10) { MainGame.GameEffects.RegisterScore(4); }
                if (HitTarget == 0 && StageNumber % 10 != 0) { MainGame.GameEffects.RegisterScore(8);}
            }
            else
            {
                StreakCount = 0;
            }


            HitsThisBeat = 0;
            HitTarget = 0;
            CanScore = true;
            HasInput = false;
            PendingCount = 0;
        }
        // Combo 50 advances one stage. LevelInBlock cycles from 0 to 4 in blocks of ten stages:
        // stages 1 to 10 give 0, 11 to 20 give 1, and 51 to 60 give 0 again.
        if (MainGame.Combo == 50 && MainGame.Player.Health > 0)
        {
            MainGame.Bombs = 0;
            MainGame.Stage.DisplayMultiplier = MainGame.Stage.Multiplier;
            StageNumber++;
            LevelInBlock = (StageNumber-1 )/ 10%5;
            BlockIndex = (StageNumber - 1) / 10;

            // At stages 11, 21 and so on, the slot order is reshuffled until ShuffledOrder[1] + 1
            // differs from the current preset. ActivePreset is later taken from
            // ShuffledOrder[StageNumber % 10], so the new block's first stage cannot repeat the
            // current preset.
            if (StageNumber > 10 && StageNumber % 10 == 1)
            {
                do { MainGame.ShuffleSlots(); }
                while (MainGame.ShuffledOrder[1] + 1 == (int)MainGame.ActivePreset);
            }

            MainGame.Camera.ResetActiveClip();
            MainGame.Camera.ShakeFrames = 65 + MainGame.Stage.LevelInBlock * 4;

            if (MainGame.Player.Health > 0)
            {
                if (StageNumber == 51 || StageNumber == 101)
                {
                    MainGame.soundManager.StopEffects();
                    MainGame.soundManager.StopMusic();
                }
            }
        }
        // Recomputed every call, not only on advance. BlockIndex is capped at 10, which takes
        // effect from stage 111 on.
        LevelInBlock = (StageNumber - 1) / 10 % 5;
        BlockIndex = (StageNumber - 1) / 10;
        if (BlockIndex > 10) { BlockIndex = 10; }


        // DecaySpeed reaches its 0.1 floor at Difficulty 450.
        DecaySpeed = 1f-(Difficulty*0.002f);
        if (DecaySpeed < 0.1f) { DecaySpeed = 0.1f; }

        
        // Health gains 1 on calls where Lives is a multiple of 240, or of 300 from stage 101, and
        // only while alive. Nothing is added past stage 150, and the cap of 100 below still
        // applies.
        if(StageNumber <= 150)
        {
            if (StageNumber > 100)
            {
                if (MainGame.Lives % 300 == 0 && MainGame.Player.Health > 0) { MainGame.Player.Health += 1; }
            }
            else if (StageNumber > 50)
            {
                if (MainGame.Lives % 240 == 0 && MainGame.Player.Health > 0) { MainGame.Player.Health += 1; }
            }
            else
            {
                if (MainGame.Lives % 240 == 0 && MainGame.Player.Health > 0) { MainGame.Player.Health += 1; }
            }
        }
        if (MainGame.Player.Health > 100) { MainGame.Player.Health = 100; }


        // Set on every call, overriding what UpdateSegment chose. Tenth stages read
        // ShuffledOrder[0].
        MainGame.ActivePreset = (MainGame.MenuKind)(MainGame.ShuffledOrder[StageNumber % 10] + 1);


        // Blending a preset with itself at weight 1 snaps to the current preset at this
        // LevelInBlock.
        if (MainGame.Combo == 50)
        {
            MainGame.BlendPresets((int)MainGame.ActivePreset, LevelInBlock, (int)MainGame.ActivePreset, LevelInBlock, 1f);
        }
        // On stages 50 and 100, the music fades with (Combo - 50) * 2: 100 at Combo 100 and 20 at
        // Combo 60.
        if (MainGame.Combo > 50)
        {
            MainGame.imod = false;
            if (StageNumber == 50 || StageNumber == 100 ) { MainGame.soundManager.FadeMusic((MainGame.Combo - 50) * 2);}

        }
        if (MainGame.Player.Health<=0)
        {
            MainGame.imod = false;
        }
        if (MainGame.Combo == 60)
        {
            MainGame.FadeTimer = 22;
            MainGame.soundManager.IntenseMovementCue = MainGame.soundManager.SoundBank.GetCue("intense_movement");
            MainGame.soundManager.IntenseMovementCue.Play();
        }



        // Above Combo 50, live targets right of 1180 - (100 - Combo) * 26 are destroyed. That line
        // is at 1180 for Combo 100, 140 for Combo 60, and -94 for Combo 51.
        if (MainGame.Combo > 50)
        {
            for (int i = 0; i < 200; i++)
            {
                if (MainGame.Spawner.Targets[i].HitPoints > 0 && MainGame.Spawner.Targets[i].ScreenPosition.X > 1180-(100-MainGame.Combo)*26)
                {
                    MainGame.Spawner.Targets[i].HitPoints = 0;
                    MainGame.Spawner.DestroyTarget(MainGame.Spawner.Targets[i], MainGame.Spawner.Targets[i].ScreenPosition);
                }
            }
        }
    }

    public void UpdateNoop()
    {
       
    }
}
