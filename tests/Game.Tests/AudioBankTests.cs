/*
 * Checks that PlayMusic leaves an already playing cue alone and starts a fresh cue after
 * StopMusic, reading AudioBank's private current cue through reflection.
 */
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Xunit;

[Collection("Game")]
public sealed class AudioBankTests {
    /// <summary>
    /// Takes the shared fixture only so that a running game with its audio loaded exists.
    /// </summary>
    public AudioBankTests(GameFixture fixture) {
    }

    private static Cue CurrentCue() {
        return (Cue)typeof(AudioBank).GetField("CurrentCue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    [Fact]
    public void MusicIsStartedOnlyWhenNotAlreadyPlaying() {
        AudioBank.PlayMusic("TitleMusic");
        Cue playing = CurrentCue();
        Assert.True(playing.IsPlaying);
        AudioBank.Update();
        AudioBank.PlayMusic("TitleMusic");
        Assert.Same(playing, CurrentCue());

        AudioBank.StopMusic();
        Assert.False(playing.IsPlaying);
        AudioBank.PlayMusic("TitleMusic");
        Assert.NotSame(playing, CurrentCue());
        Assert.True(CurrentCue().IsPlaying);
        AudioBank.StopMusic();
    }
}
