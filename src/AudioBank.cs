internal sealed class AudioBank {
    protected static Microsoft.Xna.Framework.Audio.AudioEngine Engine;
    protected static Microsoft.Xna.Framework.Audio.WaveBank EffectWaves;
    protected static Microsoft.Xna.Framework.Audio.SoundBank EffectSounds;
    protected static Microsoft.Xna.Framework.Audio.WaveBank MusicWaves;
    protected static Microsoft.Xna.Framework.Audio.SoundBank MusicSounds;
    protected static Microsoft.Xna.Framework.Audio.Cue CurrentCue;
}
