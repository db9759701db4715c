/// <summary>
/// Wraps XNA's XACT audio in static fields. Load builds one AudioEngine from Audio.xgs under a root
/// path from AssetPaths.Get, then a wave bank and a sound bank each for effects and for music. Load
/// has to run before any other member, since they all dereference those fields. Effects are fired
/// and forgotten, while music goes through the single CurrentCue, so only one music cue is tracked
/// at a time.
/// </summary>
internal sealed class AudioBank {
    protected static Microsoft.Xna.Framework.Audio.AudioEngine Engine;
    protected static Microsoft.Xna.Framework.Audio.WaveBank EffectWaves;
    protected static Microsoft.Xna.Framework.Audio.SoundBank EffectSounds;
    protected static Microsoft.Xna.Framework.Audio.WaveBank MusicWaves;
    protected static Microsoft.Xna.Framework.Audio.SoundBank MusicSounds;
    protected static Microsoft.Xna.Framework.Audio.Cue CurrentCue;
    public static void Load() {
        string root = AssetPaths.Get(-1128950825) + "/";
        // The engine is created first because every bank is constructed against it.
        Engine = new Microsoft.Xna.Framework.Audio.AudioEngine(root + "Audio.xgs");
        EffectWaves = new Microsoft.Xna.Framework.Audio.WaveBank(Engine, root + "Effects.xwb");
        EffectSounds = new Microsoft.Xna.Framework.Audio.SoundBank(Engine, root + "Effects.xsb");
        MusicWaves = new Microsoft.Xna.Framework.Audio.WaveBank(Engine, root + "Music.xwb");
        MusicSounds = new Microsoft.Xna.Framework.Audio.SoundBank(Engine, root + "Music.xsb");
    }
    public static void Update() {
        // XACT needs this pumped regularly, usually once per frame, for cues to progress.
        Engine.Update();
    }
    // Sets an XACT category's volume, from 0 to 100.
    public static void SetVolume(string category, float volume) {
        Engine.GetCategory(category).SetVolume(volume / 100f);
    }
    public static void Play(string cue) {
        EffectSounds.PlayCue(cue);
    }
    // Starts the music cue unless the current music is still playing.
    public static void PlayMusic(string cue) {
        // A different cue name is ignored while music plays; once the cue is stopped or finished,
        // the next call replaces CurrentCue.
        if (CurrentCue == null || !CurrentCue.IsPlaying) {
            CurrentCue = MusicSounds.GetCue(cue);
            CurrentCue.Play();
        }
    }
    public static void StopMusic() {
        if (CurrentCue != null) {
            CurrentCue.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
        }
    }
}
