/*
 * Animated sprite built on a frame table and a route. SourceRects and Origins hold one rectangle
 * and origin per frame number, and a route (FrameIndices) lists steps of frame number and hold
 * length. StartRoute resets to the first step. Update adds FrameStep per call and moves to the
 * next step once the hold is reached, wrapping at the end. ShowFrame then applies that frame's
 * origin and, when Textures is set, its texture, and Draw renders the frame's rectangle at
 * Position, flipped when Mirrored.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal partial class Sprite {
    public Microsoft.Xna.Framework.Graphics.Texture2D Texture;
    public System.Collections.Generic.List<Microsoft.Xna.Framework.Graphics.Texture2D> Textures;
    /// <summary>
    /// Parallel to Origins: both are indexed by frame number and must stay the same length.
    /// </summary>
    protected System.Collections.Generic.List<Microsoft.Xna.Framework.Rectangle> SourceRects = new System.Collections.Generic.List<Microsoft.Xna.Framework.Rectangle>();
    protected System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2> Origins = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>();
    /// <summary>
    /// Null means no route, so frame 0 is used and Update does nothing.
    /// </summary>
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
    /// <summary>
    /// Maps a frame number to a 1-based index into Textures; it is read only when Textures is set.
    /// </summary>
    protected System.Collections.Generic.Dictionary<int, int> FrameMap = new System.Collections.Generic.Dictionary<int, int>();
    protected int Duration;
    public Sprite() {
    }
    public Sprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect, Microsoft.Xna.Framework.Vector2 origin) {
        Initialize(texture, sourceRect, origin);
    }
    /// <summary>
    /// textures must be non-empty; its first entry is the starting texture.
    /// </summary>
    public Sprite(System.Collections.Generic.List<Microsoft.Xna.Framework.Graphics.Texture2D> textures, Microsoft.Xna.Framework.Rectangle sourceRect, Microsoft.Xna.Framework.Vector2 origin, System.Collections.Generic.Dictionary<int, int> frameMap) {
        FrameMap = frameMap;
        Textures = textures;
        Initialize(textures[0], sourceRect, origin);
    }
    public Sprite(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Rectangle sourceRect) {
        Initialize(texture, sourceRect, Microsoft.Xna.Framework.Vector2.Zero);
    }
    protected float Rotation;
    protected float LayerDepth;
    /// <summary>
    /// Appends rather than replaces, so each call adds a frame.
    /// </summary>
    protected void Initialize(Texture2D texture, Rectangle sourceRect, Vector2 origin) {
        Texture = texture;
        SourceRects.Add(sourceRect);
        Origins.Add(origin);
        Origin = origin;
    }
    // Takes a frame table of SpriteLayouts: rows {x, y, width, height, originX, originY}.
    public void SetFrames(List<int[]> frames) {
        // Each row needs at least six entries. The current route is kept, so its frame numbers
        // must exist in the new table.
        SourceRects.Clear();
        Origins.Clear();
        foreach (int[] frame in frames) {
            SourceRects.Add(new Rectangle(frame[0], frame[1], frame[2], frame[3]));
            Origins.Add(new Vector2(frame[4], frame[5]));
        }
    }
    // Starts a route of RouteTable: steps {frame, frames to hold}; a hold of -1 stays, a frame of -1 draws nothing.
    public void StartRoute(List<int[]> route) {
        FrameIndices = route;
        // The route needs at least one step, since ShowFrame reads step 0 right away.
        CurrentFrame = 0;
        FrameCount = 0;
        ShowFrame();
    }
    public virtual void Update() {
        if (FrameIndices == null || FrameIndices[CurrentFrame][1] < 0) {
            return;
        }
        FrameCount += FrameStep;
        // With hold 3 and FrameStep 1, a step lasts three updates; with FrameStep 2, it lasts two
        // (2, then 4).
        if (FrameCount >= FrameIndices[CurrentFrame][1]) {
            FrameCount = 0;
            CurrentFrame = (CurrentFrame + 1) % FrameIndices.Count;
            ShowFrame();
        }
    }
    private int GetFrame() {
        return FrameIndices == null ? 0 : FrameIndices[CurrentFrame][0];
    }
    private void ShowFrame() {
        int frame = GetFrame();
        // A frame of -1 keeps the previous origin and texture.
        if (frame >= 0) {
            Origin = Origins[frame];
            if (Textures != null) {
                Texture = Textures[FrameMap[frame] - 1];
            }
        }
    }
    public Rectangle GetSourceRectangle() {
        if (SourceRects.Count == 0) {
            // Reached only after SetFrames with an empty table, since Initialize always adds one
            // rectangle.
            return Texture.Bounds;
        }
        return GetFrame() < 0 ? Rectangle.Empty : SourceRects[GetFrame()];
    }
    public float GetRotation() {
        return Rotation;
    }
    public void SetRotation(float rotation) {
        Rotation = rotation;
    }
    public float GetLayerDepth() {
        return LayerDepth;
    }
    public virtual void Draw(SpriteBatch spriteBatch) {
        if (Visible) {
            Rectangle sourceRect = GetSourceRectangle();
            Vector2 origin = Origin;
            if (Mirrored) {
                // A 32-wide frame with origin X 10 uses 22 when flipped, so the same pixel stays
                // at Position.
                origin.X = sourceRect.Width - origin.X;
            }
            spriteBatch.Draw(Texture, Position, sourceRect, Tint, GetRotation(), origin, Scale, Mirrored ? SpriteEffects.FlipHorizontally : SpriteEffects.None, GetLayerDepth());
        }
    }
}
