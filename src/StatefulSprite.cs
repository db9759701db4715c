internal sealed partial class StatefulSprite : Sprite {
    /// <summary>
    /// Level, Active, Opacity and Label are set only by InitializeState in this class.
    /// </summary>
    protected int Level;
    protected bool Active;
    protected float Opacity;
    public string Label;
    /// <summary>
    /// Every constructor runs InitializeState, giving Level 0, Active true, Opacity 1 and the
    /// initial Label; Sprite's field initializers have already run through the implicit base call.
    /// </summary>
    public StatefulSprite() {
        InitializeState();
    }
    public StatefulSprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect, Microsoft.Xna.Framework.Vector2 origin) {
        InitializeState();
        Initialize(texture, sourceRect, origin);
    }
    /// <summary>
    /// Sets FrameMap and Textures before Initialize, as Sprite's matching constructor does;
    /// textures must be non-empty, and its first entry is the starting texture.
    /// </summary>
    public StatefulSprite(System.Collections.Generic.List<Microsoft.Xna.Framework.Graphics.Texture2D> textures, Microsoft.Xna.Framework.Rectangle sourceRect, Microsoft.Xna.Framework.Vector2 origin, System.Collections.Generic.Dictionary<int, int> frameMap) {
        FrameMap = frameMap;
        Textures = textures;
        InitializeState();
        Initialize(textures[0], sourceRect, origin);
    }
    public StatefulSprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect) {
        InitializeState();
        Initialize(texture, sourceRect, Microsoft.Xna.Framework.Vector2.Zero);
    }
    private void InitializeState() {
        Level = 0;
        Active = true;
        Opacity = 1f;
        Label = "";
    }
}
