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
			int num = Value;
			int num2 = 1;
			if (num == 0)
			{
				Rectangle zeroValue = new Rectangle(0, FrameHeight * Row, FrameWidth, FrameHeight);
				Vector2 zeroOrigin = Origin;
				if (Mirrored)
				{
					zeroOrigin.X = (float)zeroValue.Width - zeroOrigin.X;
				}
				sprite_batch.Draw(Texture, Position - new Vector2((float)(num2 * DigitSpacing) * Scale.X, 0f), zeroValue, Tint, GetRotation(), zeroOrigin, Scale, Mirrored ? SpriteEffects.FlipHorizontally : SpriteEffects.None, ((Sprite)this).GetLayerDepth());
				return;
			}
			while (num > 0)
			{
				Rectangle value = new Rectangle(FrameWidth * (num % 10), FrameHeight * Row, FrameWidth, FrameHeight);
				Vector2 origin = Origin;
				if (Mirrored)
				{
					origin.X = (float)value.Width - origin.X;
				}
				sprite_batch.Draw(Texture, Position - new Vector2((float)(num2 * DigitSpacing) * Scale.X, 0f), value, Tint, GetRotation(), origin, Scale, Mirrored ? SpriteEffects.FlipHorizontally : SpriteEffects.None, ((Sprite)this).GetLayerDepth());
				num /= 10;
				num2++;
			}
		}
	}
}
