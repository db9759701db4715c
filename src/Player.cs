using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

internal sealed class Player : Actor {
    private int kills;
    private int score;

    public Player(ContentManager content, GraphicsDevice device, int energy) {
        Energy = MaxEnergy = energy;
    }

    public void UpdateIntro() {
    }

    public void Update(KeyboardState keyboard, MouseState mouse, GamePadState gamePad, List<Actor> enemies) {
    }

    public void AddKills(int count) {
        kills += count;
    }

    public int GetKills() {
        return kills;
    }

    public int GetScore() {
        return score;
    }

    public int GetEnergy() {
        return Energy;
    }

    public bool IsPoweredUp() {
        return false;
    }

    public bool IsFlashing() {
        return false;
    }

    public bool IsAlive() {
        return !IsDepleted();
    }

    public Vector2 GetPosition() {
        return new Vector2(GetX(), GetY());
    }

    public override void Draw(SpriteBatch spriteBatch) {
    }

    public void Draw(SpriteBatch spriteBatch, Effect effect) {
    }

    public void DrawTrail(SpriteBatch spriteBatch) {
    }

    public void DrawWeapon(SpriteBatch spriteBatch) {
    }

    public void DrawHealthBar(SpriteBatch spriteBatch) {
    }
}
