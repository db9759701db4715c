/// <summary>
/// Base for fading sprites. The constructor sets an origin of 80,16, half scale, white Color, and
/// Timer and Duration of 9000, and Update stores current/total as Ratio and copies Color into Tint
/// unchanged.
/// </summary>
internal class FadeSprite : Sprite {
    /// <summary>
    /// Static, so shared by every instance of every subclass.
    /// </summary>
    protected static int FadeDelay = 20;
    protected static int MaxFadeSteps = 10;
    protected double Ratio;
    protected int FadeSteps;
    protected int Timer;
    public Microsoft.Xna.Framework.Color Color;
    public FadeSprite() {
    }
    public FadeSprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect) {
        Initialize(texture, sourceRect, new Microsoft.Xna.Framework.Vector2(80f, 16f));
        Timer = Duration = 9000;
        Scale = new Microsoft.Xna.Framework.Vector2(0.5f, 0.5f);
        Color = Microsoft.Xna.Framework.Color.White;
        FadeSteps = 0;
    }
    public virtual void Update(int current, int total) {
        Ratio = (float)current / total;
        Tint = Color;
    }
}
