/*
 * Steps an IntroScreen one Update per frame and checks when it reports holding, fading out and
 * skippable, using a shared game fixture for content and device.
 */
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[Collection("Game")]
public sealed class TitleScreenTests {
    private readonly GameFixture fixture;

    public TitleScreenTests(GameFixture fixture) {
        this.fixture = fixture;
    }

    private IntroScreen NewIntroScreen() {
        return new IntroScreen(fixture.NewContent(), new RenderTarget2D(fixture.Device, 64, 64));
    }

    [Fact]
    public void TitleHoldsAfterDelayAndFadeInThenZoomsAwayBeforeItCanBeLeft() {
        IntroScreen intro = NewIntroScreen();
        // 149 updates leave it one frame short; the 150th is the first that counts as held long
        // enough.
        for (int frame = 0; frame < 149; frame++) {
            intro.Update();
        }
        Assert.False(intro.HasHeldLongEnough());
        intro.Update();
        Assert.True(intro.HasHeldLongEnough());

        intro.BeginFadeOut();
        int frames = 0;
        while (!intro.CanSkip()) {
            intro.Update();
            frames++;
        }
        Assert.True(intro.IsFadingOut());
        Assert.InRange(frames, 32, 300);
    }

    [Fact]
    public void SkipDuringFadeInJumpsToTheFullTitle() {
        IntroScreen intro = NewIntroScreen();
        intro.Update();
        intro.SkipToHold();
        Assert.True(intro.HasHeldLongEnough());
        // Reaching the hold stage does not by itself make the screen skippable.
        Assert.False(intro.CanSkip());
    }
}
