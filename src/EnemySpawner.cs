using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

internal sealed class EnemySpawner {
    private List<Actor> enemies = new List<Actor>();

    public EnemySpawner(int count, ContentManager content, GraphicsDevice device) {
    }

    public void Update(Player player) {
    }

    public void SetLevel(int level) {
    }

    public void CheckCollisions(Player player) {
    }

    public List<Actor> GetEnemies() {
        return enemies;
    }

    public int TakeKills() {
        return 0;
    }

    public void DrawTrails(SpriteBatch spriteBatch) {
    }

    public void DrawEnemies(SpriteBatch spriteBatch) {
    }

    public void DrawProjectiles(SpriteBatch spriteBatch) {
    }

    public void DrawParticles(SpriteBatch spriteBatch) {
    }

    public void DrawPickups(SpriteBatch spriteBatch) {
    }
}
