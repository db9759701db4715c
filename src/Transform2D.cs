/// <summary>
/// Keeps a 2D position, rotation, scale and origin, and turns them into a matrix that maps points
/// between a local space of the given width and height and world space. BuildMatrix caches the
/// result in Transform, and ToWorld and ToLocal read that cache, so BuildMatrix must run after
/// every change and before either conversion.
/// </summary>
internal sealed class Transform2D {
    protected Microsoft.Xna.Framework.Matrix Transform;
    protected int Width;
    protected int Height;
    public Microsoft.Xna.Framework.Vector2 Position;
    protected Microsoft.Xna.Framework.Vector2 Scale;
    public float Rotation;
    public Microsoft.Xna.Framework.Vector2 Origin;
    public Transform2D(int width, int height, Microsoft.Xna.Framework.Vector2 position) {
        Width = width;
        Height = height;
        Position = position;
        Rotation = 0f;
        Scale = Microsoft.Xna.Framework.Vector2.One;
        // Origin starts at the centre using integer division, so a width of 5 gives 2.
        Origin = new Microsoft.Xna.Framework.Vector2(width / 2, height / 2);
    }
    public void SetScale(Microsoft.Xna.Framework.Vector2 scale) {
        // Scales are kept at 0.001 or more so the matrix stays invertible for ToLocal.
        Scale.X = scale.X <= 0.001f ? 0.001f : scale.X;
        Scale.Y = scale.Y <= 0.001f ? 0.001f : scale.Y;
    }
    public Microsoft.Xna.Framework.Vector2 GetScale() {
        return Scale;
    }
    public Microsoft.Xna.Framework.Matrix BuildMatrix() {
        // Steps apply in order: move Origin to (0,0), rotate, scale, then move to Position. With
        // Origin 16,16, Position 100,50, no rotation and scale 2, local (20,16) maps to (108,50).
        Transform = Microsoft.Xna.Framework.Matrix.Identity * Microsoft.Xna.Framework.Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(-Origin.X, -Origin.Y, 0f)) * Microsoft.Xna.Framework.Matrix.CreateRotationZ(Rotation) * Microsoft.Xna.Framework.Matrix.CreateScale(Scale.X, Scale.Y, 1f) * Microsoft.Xna.Framework.Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(Position.X, Position.Y, 0f));
        return Transform;
    }
    public Microsoft.Xna.Framework.Vector2 ToLocal(Microsoft.Xna.Framework.Vector2 point) {
        return Microsoft.Xna.Framework.Vector2.Transform(point, Microsoft.Xna.Framework.Matrix.Invert(Transform));
    }
    public Microsoft.Xna.Framework.Vector2 ToWorld(Microsoft.Xna.Framework.Vector2 point) {
        return Microsoft.Xna.Framework.Vector2.Transform(point, Transform);
    }
}
