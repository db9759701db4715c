internal partial class Sprite {
    public Microsoft.Xna.Framework.Graphics.Texture2D Texture;
    public System.Collections.Generic.List<Microsoft.Xna.Framework.Graphics.Texture2D> Textures;
    protected System.Collections.Generic.List<Microsoft.Xna.Framework.Rectangle> SourceRects = new System.Collections.Generic.List<Microsoft.Xna.Framework.Rectangle>();
    protected System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2> Positions = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>();
    protected System.Collections.Generic.List<int[]> FrameIndices;
    protected int CurrentFrame;
    protected int FrameCount;
    protected int FrameStep = 1;
    public Microsoft.Xna.Framework.Color Tint = Microsoft.Xna.Framework.Color.White;
    public Microsoft.Xna.Framework.Vector2 Position = Microsoft.Xna.Framework.Vector2.Zero;
    public Microsoft.Xna.Framework.Vector2 Origin = Microsoft.Xna.Framework.Vector2.Zero;
    public Microsoft.Xna.Framework.Vector2 Scale = Microsoft.Xna.Framework.Vector2.One;
    public bool Mirrored;
    public bool Visible = true;
    protected float FrameDelay;
    protected System.Collections.Generic.Dictionary<int, int> FrameMap = new System.Collections.Generic.Dictionary<int, int>();
    protected int Duration;
    public Sprite() {
    }
    public Sprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect, Microsoft.Xna.Framework.Vector2 origin) {
        Initialize(texture, sourceRect, origin);
    }
    public Sprite(System.Collections.Generic.List<Microsoft.Xna.Framework.Graphics.Texture2D> textures, Microsoft.Xna.Framework.Rectangle sourceRect, Microsoft.Xna.Framework.Vector2 origin, System.Collections.Generic.Dictionary<int, int> frameMap) {
        FrameMap = frameMap;
        Textures = textures;
        Initialize(textures[0], sourceRect, origin);
    }
    public Sprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect) {
        Initialize(texture, sourceRect, Microsoft.Xna.Framework.Vector2.Zero);
    }
}
