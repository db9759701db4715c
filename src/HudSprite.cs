/// <summary>
/// Sprite for HUD placement that starts hidden, with origin 16,96, Reach 72, Offset one, Anchor
/// zero, unpaused, and Elapsed and Cursor at zero; Phase, Index and Step keep their default of
/// zero.
/// </summary>
internal sealed class HudSprite : Sprite {
    public HudSprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect) {
        Initialize(texture, sourceRect, new Microsoft.Xna.Framework.Vector2(16f, 96f));
        Elapsed = 0;
        Cursor = 0;
        Paused = false;
        Visible = false;
        Reach = 72;
        Offset = Microsoft.Xna.Framework.Vector2.One;
        Anchor = Microsoft.Xna.Framework.Vector2.Zero;
    }
    protected int Phase;
    protected int Index;
    protected int Step;
    protected int Elapsed;
    protected int Cursor;
    protected bool Paused;
    public int Reach;
    public Microsoft.Xna.Framework.Vector2 Offset;
    protected Microsoft.Xna.Framework.Vector2 Anchor;
}
