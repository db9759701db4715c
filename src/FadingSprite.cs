/*
 * Draws a sprite that drifts by an accelerating offset and darkens linearly toward black over
 * Lifetime frames. Each Update advances the frame count that IsFinished and Draw both read.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal sealed class FadingSprite : Sprite {
	protected int ElapsedFrames;

	public int Lifetime = 1;

	public double OffsetX;

	public double OffsetY;

	public double VelocityX;

	public double VelocityY;

	public FadingSprite(Texture2D texture, Rectangle sourceRectangle) : base(texture, sourceRectangle, Vector2.Zero) {
		this.ElapsedFrames = 0;
		this.OffsetX = 0.0;
		this.OffsetY = 0.0;
		this.VelocityX = 0.0;
		this.VelocityY = 0.0;
	}

	public bool IsFinished() {
		return this.ElapsedFrames >= this.Lifetime;
	}

	public override void Update() {
		this.ElapsedFrames++;
		this.OffsetX += this.VelocityX;
		this.OffsetY += this.VelocityY;
		// Position gains the running offset rather than the velocity, so with VelocityX 1 the
		// sprite moves 1, 2, then 3 pixels on successive frames.
		this.Position.X += (float)this.OffsetX;
		this.Position.Y += (float)this.OffsetY;
		base.Update();
	}

	public override void Draw(SpriteBatch spriteBatch) {
		if (this.Visible) {
			Rectangle sourceRect = base.GetSourceRectangle();
			Vector2 origin = this.Origin;
			if (this.Mirrored) {
				origin.X = sourceRect.Width - origin.X;
			}
			Color tint = this.Tint;
			// Each colour channel scales by the remaining fraction of Lifetime, and alpha is left
			// as it is. With Lifetime 10, ElapsedFrames 4 and R 200, R becomes 200 * 6 / 10 = 120.
			tint.R = (byte)((float)(tint.R * (this.Lifetime - this.ElapsedFrames)) / this.Lifetime);
			tint.G = (byte)((float)(tint.G * (this.Lifetime - this.ElapsedFrames)) / this.Lifetime);
			tint.B = (byte)((float)(tint.B * (this.Lifetime - this.ElapsedFrames)) / this.Lifetime);
			spriteBatch.Draw(this.Texture, this.Position, sourceRect, tint, this.GetRotation(), origin, this.Scale, this.Mirrored ? SpriteEffects.FlipHorizontally : SpriteEffects.None, base.GetLayerDepth());
		}
	}
}
