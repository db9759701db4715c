using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// The HUD's digits drawn on the real content: each digit is a 64 wide glyph, laid right to left from Position.
[Collection("Game")]
public sealed class HudDigitsTests {
    private readonly GameFixture fixture;

    public HudDigitsTests(GameFixture fixture) {
        this.fixture = fixture;
    }

    // The leftmost column the display covers, or -1 when it draws nothing.
    private int LeftmostDrawn(DigitDisplay display, int value) {
        // Loaded only when unset, so a sheet the test passes in is kept.
        display.Texture = display.Texture ?? fixture.Game.Content.Load<Texture2D>("Digits");
        display.Position = new Vector2(400f, 0f);
        display.Value = value;
        RenderTarget2D target = new RenderTarget2D(fixture.Device, 512, 64);
        SpriteBatch spriteBatch = new SpriteBatch(fixture.Device);
        fixture.Device.SetRenderTarget(target);
        fixture.Device.Clear(Color.Transparent);
        spriteBatch.Begin();
        display.Draw(spriteBatch);
        spriteBatch.End();
        fixture.Device.SetRenderTarget(null);
        Color[] pixels = new Color[512 * 64];
        target.GetData(pixels);
        for (int x = 0; x < 512; x++) {
            // Scans the middle row (y 32) of the 512 by 64 target for the first visible pixel.
            if (pixels[32 * 512 + x].A > 0) {
                return x;
            }
        }

        return -1;
    }

    [Fact]
    public void DigitDisplayDrawsOneGlyphPerDigitAndOneForZero() {
        // Digits step 48 px left from 400: one digit starts at 352, three at 256.
        Assert.Equal(400 - 48, LeftmostDrawn(new DigitDisplay(), 0));
        Assert.Equal(400 - 3 * 48, LeftmostDrawn(new DigitDisplay(), 500));

        // A sheet whose first row is blank: the zero comes from the display's own Row.
        Texture2D sheet = new Texture2D(fixture.Device, 64, 128);
        // 64 by 128: the first 64 rows stay transparent and the second 64 are white.
        Color[] rows = new Color[64 * 128];
        System.Array.Fill(rows, Color.White, 64 * 64, 64 * 64);
        sheet.SetData(rows);
        Assert.Equal(400 - 48, LeftmostDrawn(new DigitDisplay { Texture = sheet, Row = 1 }, 0));
    }

    [Fact]
    public void KillCounterShowsFromTwoOnWithItsSign() {
        // A value of 1 draws nothing. 2 draws a sign and one digit (two steps), 12 a sign and two
        // digits.
        Assert.Equal(-1, LeftmostDrawn(new ScoreCounter(), 1));
        Assert.Equal(400 - 2 * 48, LeftmostDrawn(new ScoreCounter(), 2));
        Assert.Equal(400 - 3 * 48, LeftmostDrawn(new ScoreCounter(), 12));
    }
}
