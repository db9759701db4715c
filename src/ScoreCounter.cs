/// <summary>
/// Draws Value as digit frames from one sheet row. Digits are placed leftward from Position, least
/// significant first, followed by one more frame (column 10 of the strip) left of the most
/// significant digit. Values below 2, including 0 and negatives, draw nothing.
/// </summary>
internal sealed class ScoreCounter : DigitDisplay {
    public ScoreCounter() {
    }
    public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch) {
        if (Visible) {
            int remaining = Value;
            int digitIndex = 1;
            if (remaining >= 2) {
                Microsoft.Xna.Framework.Rectangle sourceRect;
                Microsoft.Xna.Framework.Vector2 origin;
                // For Value 42, digit 2 lands DigitSpacing*Scale.X left of Position, 4 lands twice
                // that far, and the column-10 frame lands three times that far.
                while (remaining > 0) {
                    // Digit d uses column d, so columns 0 to 9 must hold the digits in order.
                    sourceRect = new Microsoft.Xna.Framework.Rectangle(FrameWidth * (remaining % 10), FrameHeight * Row, FrameWidth, FrameHeight);
                    origin = Origin;
                    if (Mirrored) {
                        origin.X = sourceRect.Width - origin.X;
                    }
                    spriteBatch.Draw(Texture, Position - new Microsoft.Xna.Framework.Vector2(digitIndex * DigitSpacing * Scale.X, 0f), sourceRect, Tint, GetRotation(), origin, Scale, Mirrored ? Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally : Microsoft.Xna.Framework.Graphics.SpriteEffects.None, GetLayerDepth());
                    remaining /= 10;
                    digitIndex++;
                }
                sourceRect = new Microsoft.Xna.Framework.Rectangle(FrameWidth * 10, FrameHeight * Row, FrameWidth, FrameHeight);
                origin = Origin;
                if (Mirrored) {
                    origin.X = sourceRect.Width - origin.X;
                }
                spriteBatch.Draw(Texture, Position - new Microsoft.Xna.Framework.Vector2(digitIndex * DigitSpacing * Scale.X, 0f), sourceRect, Tint, GetRotation(), origin, Scale, Mirrored ? Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally : Microsoft.Xna.Framework.Graphics.SpriteEffects.None, GetLayerDepth());
            }
        }
    }
}
