// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Audio): XACT AudioEngine, WaveBank, SoundBank, Cue,
// AudioCategory, AudioListener, AudioEmitter, AudioStopOptions. Nothing is read from disk and nothing
// is heard: the engine's Update does nothing, SoundBank.GetCue(name) returns a new Cue with that name,
// and a Cue only keeps its state (playing / paused / stopped after Play, Pause, Resume, Stop);
// Apply3D is accepted. A cue never ends by itself. AudioCategory.SetVolume is accepted and does nothing.
using System;

namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioStopOptions
    {
        AsAuthored,
        Immediate
    }

    public class AudioEngine : IDisposable
    {
        public AudioEngine(string settingsFile)
        {
        }

        public void Update()
        {
        }

        public AudioCategory GetCategory(string name)
        {
            return new AudioCategory();
        }

        public void Dispose()
        {
        }
    }

    public struct AudioCategory
    {
        public void SetVolume(float volume)
        {
        }
    }

    public class WaveBank : IDisposable
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename)
        {
        }

        public void Dispose()
        {
        }
    }

    public class SoundBank : IDisposable
    {
        public SoundBank(AudioEngine audioEngine, string filename)
        {
        }

        public Cue GetCue(string name)
        {
            return new Cue(name);
        }

        public void PlayCue(string name)
        {
            GetCue(name).Play();
        }

        public void PlayCue(string name, AudioListener listener, AudioEmitter emitter)
        {
            Cue cue = GetCue(name);
            cue.Apply3D(listener, emitter);
            cue.Play();
        }

        public void Dispose()
        {
        }
    }

    public class Cue : IDisposable
    {
        private bool playing;
        private bool paused;
        private bool stopped;

        internal Cue(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public bool IsPlaying
        {
            get { return playing; }
        }

        public bool IsPaused
        {
            get { return paused; }
        }

        public bool IsStopped
        {
            get { return stopped; }
        }

        public void Play()
        {
            playing = true;
            paused = false;
            stopped = false;
        }

        // A paused cue still counts as playing, as in XACT.
        public void Pause()
        {
            if (playing)
            {
                paused = true;
            }
        }

        public void Resume()
        {
            paused = false;
        }

        public void Stop(AudioStopOptions options)
        {
            playing = false;
            paused = false;
            stopped = true;
        }

        public void Apply3D(AudioListener listener, AudioEmitter emitter)
        {
        }

        public void Dispose()
        {
        }
    }

    public class AudioListener
    {
        public AudioListener()
        {
            Forward = new Vector3(0f, 0f, -1f);
            Up = new Vector3(0f, 1f, 0f);
        }

        public Vector3 Position { get; set; }
        public Vector3 Forward { get; set; }
        public Vector3 Up { get; set; }
        public Vector3 Velocity { get; set; }
    }

    public class AudioEmitter
    {
        public AudioEmitter()
        {
            Forward = new Vector3(0f, 0f, -1f);
            Up = new Vector3(0f, 1f, 0f);
        }

        public Vector3 Position { get; set; }
        public Vector3 Forward { get; set; }
        public Vector3 Up { get; set; }
        public Vector3 Velocity { get; set; }
    }
}
