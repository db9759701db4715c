/// <summary>
/// Sprite that starts invisible because FadeSteps begins at zero. It shows at full strength while
/// current lies strictly between 0 and total, then after leaving that range holds for about
/// FadeDelay updates and fades to nothing over MaxFadeSteps more.
/// </summary>
internal sealed class FadeOutSprite : FadeSprite {
    public FadeOutSprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect) {
        Initialize(texture, sourceRect, new Microsoft.Xna.Framework.Vector2(80f, 16f));
        Timer = Duration = 9000;
        Scale = new Microsoft.Xna.Framework.Vector2(0.5f, 0.5f);
        Color = Microsoft.Xna.Framework.Color.White;
        FadeSteps = 0;
    }
    public override void Update(int current, int total) {
        Ratio = (float)current / total;
        if (current > 0 && current < total) {
            FadeSteps = FadeSprite.MaxFadeSteps + FadeSprite.FadeDelay;
        }
        byte alpha;
        if (FadeSteps > 0) {
            // FadeSteps 30 clamps to 255; FadeSteps 5 gives 127.5, truncated to 127.
            alpha = (byte)System.Math.Min(255f, (float)(255 * FadeSteps) / FadeSprite.MaxFadeSteps);
            FadeSteps = System.Math.Max(FadeSteps - 1, 0);
        } else {
            alpha = 0;
        }
        alpha = (byte)(alpha * (Color.A / 255d));
        // Builds a premultiplied tint: white at alpha 127 becomes (127, 127, 127, 127).
        Tint = new Microsoft.Xna.Framework.Color((byte)(Color.R / 255d * alpha), (byte)(Color.G / 255d * alpha), (byte)(Color.B / 255d * alpha), alpha);
    }
}
