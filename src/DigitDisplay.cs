/*
 * Draws the integer Value from a sheet of digit frames, one frame per digit, stepping leftwards
 * from Position; a negative Value draws nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal class DigitDisplay : Sprite
{
	public int Value;

	public int Row;

	public int FrameWidth = 64;

	public int FrameHeight = 64;

	public int DigitSpacing = 48;

	public DigitDisplay()
	{
	}

	public override void Draw(SpriteBatch sprite_batch)
	{
		if (this.Visible)
		{
			int remaining = Value;
			int digitIndex = 1;
			// Zero needs its own branch because the loop below draws nothing when remaining is 0.
			if (remaining == 0)
			{
				Rectangle zeroRect = new Rectangle(0, FrameHeight * Row, FrameWidth, FrameHeight);
				Vector2 zeroOrigin = Origin;
				if (Mirrored)
				{
					// When mirrored, the origin is reflected within the frame so the flipped digit
					// keeps the same pivot.
					zeroOrigin.X = zeroRect.Width - zeroOrigin.X;
				}
				sprite_batch.Draw(Texture, Position - new Vector2(digitIndex * DigitSpacing * Scale.X, 0f), zeroRect, Tint, GetRotation(), zeroOrigin, Scale, Mirrored ? SpriteEffects.FlipHorizontally : SpriteEffects.None, GetLayerDepth());
				return;
			}
			while (remaining > 0)
			{
				// Digits are drawn least significant first. For 305, frames 5, 0 and 3 go 1, 2 and
				// 3 DigitSpacing widths left of Position, and Row picks the sheet row.
				Rectangle sourceRect = new Rectangle(FrameWidth * (remaining % 10), FrameHeight * Row, FrameWidth, FrameHeight);
				Vector2 origin = Origin;
				if (Mirrored)
				{
					origin.X = sourceRect.Width - origin.X;
				}
				sprite_batch.Draw(Texture, Position - new Vector2(digitIndex * DigitSpacing * Scale.X, 0f), sourceRect, Tint, GetRotation(), origin, Scale, Mirrored ? SpriteEffects.FlipHorizontally : SpriteEffects.None, GetLayerDepth());
				remaining /= 10;
				digitIndex++;
			}
		}
	}
}
