using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

/// <summary>
/// The XACT sound of the game (MainGame.soundManager): the engine, its wave and sound banks, the
/// listener and emitter for positional cues, the cues that callers keep to pause, stop or test
/// them, and the latches that gameplay sets so a sound plays at most once per frame.
/// </summary>
public sealed class SoundManager
{
    // Ids of the hidden names that this class reads itself: the XACT files, the two volume
    // categories and the cues of the members below. No caller in this repository shows them, so
    // they are not known here; 0 stands for each one until it is found.
    private const int SettingsFileId = 0;
    private const int WaveBankFileId = 0;
    private const int SoundBankFileId = 0;
    private const int MusicCategoryId = 0;
    private const int EffectCategoryId = 0;
    private const int DecideCueId = 0;
    private const int CancelCueId = 0;
    private const int PauseCueId = 0;
    private const int HitCueId = 0;
    private const int ReflectCueId = 0;
    private const int PickupCueId = 0;
    private static readonly int[] TrackCueIds = new int[5];

    public AudioEngine AudioEngine;
    public WaveBank WaveBank;
    public SoundBank SoundBank;
    public AudioListener Listener;
    public AudioEmitter Emitter;
    public bool IsLoaded;

    /// <summary>The music: menu music, a stage's music or the music player's track.</summary>
    public Cue MusicCue;
    public Cue StartCue;
    public Cue VoiceCue;
    public Cue CursorCue;
    public Cue ValueCue;
    public Cue OverdriveCue;
    public Cue RevolveCue;
    public Cue PowerUpCue;
    public Cue ReflectPowerUpCue;
    public Cue KaiPlusCue;
    public Cue IntenseMovementCue;

    /// <summary>Set when the player is hit; Update plays the hit cue and clears it.</summary>
    public bool HitPending;
    /// <summary>Set when a pickup is collected; Update plays the pickup cue and clears it.</summary>
    public bool PickupPending;
    /// <summary>
    /// Set to 2 (only from 0) when a bullet is reflected. Update plays the reflect cue at 2 and
    /// counts down to 0, so the cue plays at most once every two frames.
    /// </summary>
    public int ReflectCueTimer;

    /// <summary>
    /// Creates the engine and the listener and emitter, so the engine can be updated from the
    /// first frame. The banks follow in LoadContent.
    /// </summary>
    public void Load(ContentManager content)
    {
        this.AudioEngine = new AudioEngine(Path.Combine(content.RootDirectory, StringTable.GetString(SettingsFileId)));
        this.Listener = new AudioListener();
        this.Emitter = new AudioEmitter();
    }

    /// <summary>
    /// Loads the wave and sound banks, fetches the music and revolve cues that callers test
    /// before they first play them, applies the saved volumes and sets IsLoaded.
    /// </summary>
    public void LoadContent(ContentManager content)
    {
        this.WaveBank = new WaveBank(this.AudioEngine, Path.Combine(content.RootDirectory, StringTable.GetString(WaveBankFileId)));
        this.SoundBank = new SoundBank(this.AudioEngine, Path.Combine(content.RootDirectory, StringTable.GetString(SoundBankFileId)));
        this.MusicCue = this.SoundBank.GetCue("archivemode");
        this.RevolveCue = this.SoundBank.GetCue(StringTable.GetString(-1576636063));
        this.ApplyVolume();
        this.IsLoaded = true;
    }

    /// <summary>
    /// Runs once per frame of play: plays the latched hit, reflect and pickup cues, then updates
    /// the engine.
    /// </summary>
    public void Update()
    {
        if (this.HitPending)
        {
            this.SoundBank.PlayCue(StringTable.GetString(HitCueId));
            this.HitPending = false;
        }
        if (this.ReflectCueTimer > 0)
        {
            if (this.ReflectCueTimer == 2)
            {
                this.SoundBank.PlayCue(StringTable.GetString(ReflectCueId));
            }
            this.ReflectCueTimer--;
        }
        if (this.PickupPending)
        {
            this.SoundBank.PlayCue(StringTable.GetString(PickupCueId));
            this.PickupPending = false;
        }
        this.AudioEngine.Update();
    }

    /// <summary>Places the emitter, so the positional cues that follow sound from there.</summary>
    public void SetEmitterPosition(Vector3 position)
    {
        this.Emitter.Position = position;
    }

    /// <summary>Sets the music and effect volumes from the options.</summary>
    public void ApplyVolume()
    {
        this.AudioEngine.GetCategory(StringTable.GetString(MusicCategoryId)).SetVolume(_3DSTG.MainGame.Config.volume_bgm);
        this.AudioEngine.GetCategory(StringTable.GetString(EffectCategoryId)).SetVolume(_3DSTG.MainGame.Config.volume_se);
    }

    /// <summary>Sets the music to percent (0 to 100) of its option volume.</summary>
    public void FadeMusic(int percent)
    {
        this.AudioEngine.GetCategory(StringTable.GetString(MusicCategoryId)).SetVolume(_3DSTG.MainGame.Config.volume_bgm * percent * 0.01f);
    }

    /// <summary>Stops the music and starts the menu music.</summary>
    public void PlayMenuMusic()
    {
        this.StopMusic();
        this.MusicCue = this.SoundBank.GetCue("archivemode");
        this.MusicCue.Play();
    }

    /// <summary>Plays the music player's track, chosen by GameFlow.Tier (0 to 4).</summary>
    public void PlayTrack()
    {
        this.MusicCue = this.SoundBank.GetCue(StringTable.GetString(TrackCueIds[_3DSTG.MainGame.GameFlow.Tier]));
        this.MusicCue.Play();
    }

    public void PlayDecide()
    {
        this.SoundBank.PlayCue(StringTable.GetString(DecideCueId));
    }

    public void PlayCancel()
    {
        this.SoundBank.PlayCue(StringTable.GetString(CancelCueId));
    }

    public void PlayCursorSound()
    {
        this.CursorCue = this.SoundBank.GetCue(StringTable.GetString(-1576641220));
        this.CursorCue.Play();
    }

    public void PlayPauseSound()
    {
        this.SoundBank.PlayCue(StringTable.GetString(PauseCueId));
    }

    /// <summary>Stops the music at once.</summary>
    public void StopMusic()
    {
        this.MusicCue.Stop(AudioStopOptions.Immediate);
    }

    /// <summary>Stops at once every kept cue other than the music.</summary>
    public void StopEffects()
    {
        foreach (Cue cue in this.EffectCues())
        {
            if (cue != null)
            {
                cue.Stop(AudioStopOptions.Immediate);
            }
        }
    }

    /// <summary>Resumes every kept cue, the music included.</summary>
    public void resume_all()
    {
        this.MusicCue.Resume();
        foreach (Cue cue in this.EffectCues())
        {
            if (cue != null)
            {
                cue.Resume();
            }
        }
    }

    private Cue[] EffectCues()
    {
        return new Cue[] { this.StartCue, this.VoiceCue, this.CursorCue, this.ValueCue, this.OverdriveCue, this.RevolveCue, this.PowerUpCue, this.ReflectPowerUpCue, this.KaiPlusCue, this.IntenseMovementCue };
    }
}
