/*
 * Runs the hostile side of play: homing enemies that fire at the player, their projectiles, and
 * the trails, death bursts and pickups they leave behind. EnemySpawner owns every list. Each frame
 * its Update spawns up to a cap that depends on the level, steers each Enemy toward the player's
 * centre and turns a true return from Enemy.Update into an aimed projectile. It then turns
 * depleted enemies into kills, particles and, on every third kill, a pickup before removing them.
 * CheckCollisions, called after Update in the frame, applies contact, projectile and pickup
 * effects to the Player, and the separate Draw methods let the caller choose the layer order.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// An actor that steers toward a point each frame with a limited turn rate and reports when its
/// fire timer runs out; damage arrives through Hurt.
/// </summary>
internal sealed class Enemy : Actor {
    private const float Speed = 2f;
    /// <summary>
    /// Weight given to the bearing toward the target when it is blended with the current heading;
    /// 0.03 leaves 0.97 on the old heading, so the enemy curves in gradually instead of turning on
    /// the spot.
    /// </summary>
    private const float TurnRate = 0.03f;
    /// <summary>
    /// Frames between shots after the first; the first shot is timed by the fireDelay passed in.
    /// </summary>
    private const int FireFrames = 150;

    /// <summary>
    /// Direction of travel in radians, in screen coordinates where positive Y points down.
    /// </summary>
    private float heading;
    private int fireTimer;

    public Enemy(ContentManager content, List<Texture2D> sheets, Vector2 position, int fireDelay) {
        TextureName = "EnemyBar";
        // The override below only uses the content manager, so no graphics device is passed.
        LoadContent(content, null);
        Animator = new Sprite(sheets, Rectangle.Empty, Vector2.Zero, SpriteLayouts.GetObjectSheetMap());
        Animator.SetFrames(SpriteLayouts.GetObjectFrames());
        Animator.Scale = new Vector2(0.25f);
        Animations = RouteTable.BuildObjectRoutes();
        SetAnimation(AssetPaths.Get(-1128951513));
        Energy = MaxEnergy = 200;
        EnergyRegen = 1;
        BaseHeight = 40;
        DrawOffsetY = 20;
        PositionX = position.X;
        PositionY = position.Y;
        // PiOver2 points along +Y, straight down the screen, which carries an enemy spawned on the
        // top edge into play.
        heading = MathHelper.PiOver2;
        // Counts down once per Update: a delay of 60 reports the first shot on the 60th call, and
        // a delay of 1 or less fires on the first call.
        fireTimer = fireDelay;
    }

    public override void LoadContent(ContentManager content_manager, GraphicsDevice graphics_device) {
        // The bar texture is loaded from a folder path plus TextureName and cut to a 128 by 128
        // source rectangle.
        Sprite = new FadeOutSprite(content_manager.Load<Texture2D>(AssetPaths.Get(-1128951611) + TextureName), new Rectangle(0, 0, 128, 128));
    }

    public Vector2 GetPosition() {
        return new Vector2(GetX(), GetY());
    }

    // Turns toward the target and flies on; true when it fires.
    public bool Update(Vector2 target) {
        Vector2 toTarget = target - GetPosition();
        float[] angles = { heading, (float)Math.Atan2(toTarget.Y, toTarget.X) };
        // AverageAngle blends across the wrap-around at ±π, so the turn takes the short way.
        // Heading down (π/2) with the target straight to the right (0), the heading moves only a
        // small step, roughly 0.03 of the gap, toward 0.
        heading = (float)GeometryUtil.AverageAngle(angles, new float[] { 1f - TurnRate, TurnRate });
        // Velocity is rebuilt from the heading with length Speed before base.Update, so this
        // frame's movement already uses the new heading.
        Velocity = new Vector2((float)Math.Cos(heading), (float)Math.Sin(heading)) * Speed;
        base.Update();
        RegenerateEnergy();
        SyncSprite();
        Animator.Position = GetPosition();
        Animator.Mirrored = !IsFacingRight();
        Animator.Update();
        // Pre-decrement: the call on which the timer reaches zero fires, then the timer reloads
        // with FireFrames, so a surviving enemy fires every 150 frames.
        if (--fireTimer > 0) {
            return false;
        }

        fireTimer = FireFrames;
        return true;
    }

    public void Hurt(int damage) {
        // Clamped at zero, so energy never goes negative however large the damage.
        Energy = Math.Max(Energy - damage, 0);
    }

    public override void Draw(SpriteBatch sprite_batch) {
        // The body is drawn first, so whatever Actor.Draw adds lands on top of it.
        Animator.Draw(sprite_batch);
        base.Draw(sprite_batch);
    }
}

/// <summary>
/// Owns all enemies and their effects; the Player is passed in on each call rather than stored.
/// </summary>
internal sealed class EnemySpawner {
    /// <summary>
    /// Frames between spawns while the enemy count is below the cap.
    /// </summary>
    private const int SpawnFrames = 90;
    /// <summary>
    /// Pixels a projectile moves per frame along its rotation.
    /// </summary>
    private const float ProjectileSpeed = 5f;
    private const int ContactDamage = 10;
    private const int ProjectileDamage = 10;
    private const int PickupEnergy = 150;
    /// <summary>
    /// Every third cumulative kill drops a pickup; the two pickup kinds alternate, as worked
    /// through in Update.
    /// </summary>
    private const int PickupKills = 3;
    /// <summary>
    /// Shared by all spawners; it picks spawn columns, fire delays and burst particle velocities.
    /// </summary>
    private static readonly Random Random = new Random();

    /// <summary>
    /// Base enemy cap; the current level is added to it.
    /// </summary>
    private readonly int count;
    private readonly ContentManager content;
    private readonly List<Texture2D> sheets = new List<Texture2D>();
    private readonly Texture2D particleTexture;
    /// <summary>
    /// Built once and looked up by name in NewObject; a name missing from the table makes the
    /// dictionary indexer throw KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<string, List<int[]>> routes = RouteTable.BuildObjectRoutes();
    private readonly List<Enemy> enemies = new List<Enemy>();
    private readonly List<Sprite> projectiles = new List<Sprite>();
    private readonly List<FadingSprite> trails = new List<FadingSprite>();
    private readonly List<FadingSprite> particles = new List<FadingSprite>();
    private readonly List<StatefulSprite> pickups = new List<StatefulSprite>();
    private int level;
    /// <summary>
    /// kills holds deaths not yet handed out by TakeKills, while totalKills only grows and drives
    /// the pickup schedule.
    /// </summary>
    private int kills;
    private int totalKills;
    private int spawnTimer = SpawnFrames;

    public EnemySpawner(int count, ContentManager content, GraphicsDevice device) {
        this.count = count;
        this.content = content;
        // Loads the three object sheets in order; a Sprite chooses among them through the object
        // sheet map.
        for (int sheet = 1; sheet <= 3; sheet++) {
            sheets.Add(content.Load<Texture2D>(AssetPaths.Get(-1128951611) + "Objects" + sheet));
        }

        particleTexture = content.Load<Texture2D>(AssetPaths.Get(-1128951611) + "Particle");
    }

    /// <summary>
    /// Gives a sprite the object frame set, starts the named route, then places and scales it;
    /// being generic, it returns a StatefulSprite as its own type.
    /// </summary>
    private T NewObject<T>(T sprite, string route, Vector2 position, float scale) where T : Sprite {
        sprite.SetFrames(SpriteLayouts.GetObjectFrames());
        sprite.StartRoute(routes[route]);
        sprite.Position = position;
        sprite.Scale = new Vector2(scale);
        return sprite;
    }

    private FadingSprite NewParticle(Vector2 position, int lifetime, Color tint) {
        FadingSprite particle = new FadingSprite(particleTexture, particleTexture.Bounds);
        particle.Position = position;
        // Origin (8, 8) makes the particle pivot on that point rather than on its top-left corner.
        particle.Origin = new Vector2(8f, 8f);
        particle.Lifetime = lifetime;
        particle.Tint = tint;
        return particle;
    }

    public void Update(Player player) {
        // Short-circuit: the spawn timer only ticks while the list is below count + level. It
        // reloads to 90 at each spawn and then holds while at the cap, so a freed slot is refilled
        // 90 frames later. A count of 0 at level 0 never spawns.
        if (enemies.Count < count + level && --spawnTimer <= 0) {
            spawnTimer = SpawnFrames;
            // Spawns on the top edge at a random column in [0, screenWidth), with a first-shot
            // delay of 60 to 179 frames.
            enemies.Add(new Enemy(content, sheets, new Vector2(Random.Next(MainGame.screenWidth), 0f), Random.Next(60, 180)));
        }

        foreach (Enemy enemy in enemies) {
            if (enemy.Update(player.GetCenter())) {
                Sprite projectile = NewObject(new Sprite(sheets, Rectangle.Empty, Vector2.Zero, SpriteLayouts.GetObjectSheetMap()), AssetPaths.Get(-1128951392), enemy.GetPosition(), 0.5f);
                Vector2 aim = player.GetCenter() - enemy.GetPosition();
                // Aimed once, at the player's centre as of this frame, and then flown straight;
                // GetStep reads this rotation every frame.
                projectile.SetRotation((float)Math.Atan2(aim.Y, aim.X));
                projectiles.Add(projectile);
            }

            // Every enemy leaves a 20-frame trail particle each frame, including those about to be
            // removed below.
            trails.Add(NewParticle(enemy.GetPosition(), 20, Color.OrangeRed));
        }

        // Depleted enemies are collected before removal so their positions are still available for
        // the burst and any pickup; FindAll returns a separate list, so enemies is not changed
        // during the loop.
        foreach (Enemy enemy in enemies.FindAll(enemy => enemy.IsDepleted())) {
            kills++;
            for (int index = 0; index < 12; index++) {
                FadingSprite particle = NewParticle(enemy.GetPosition(), 40, Color.White);
                // Each velocity component is uniform in [-0.3, 0.3), scattering the 12 white
                // particles in a small burst.
                particle.VelocityX = Random.NextDouble() * 0.6 - 0.3;
                particle.VelocityY = Random.NextDouble() * 0.6 - 0.3;
                particles.Add(particle);
            }

            // A totalKills of 3, 9 or 15 leaves a remainder of 3 mod 6 and drops the first label,
            // which CheckCollisions treats as the healing pickup; 6, 12 and 18 drop the other,
            // which powers up.
            if (++totalKills % PickupKills == 0) {
                string label = AssetPaths.Get(totalKills % (2 * PickupKills) == PickupKills ? -1128950117 : -1128950073);
                // The label serves as the route name and is also stored on the sprite, so
                // CheckCollisions can tell the two pickups apart.
                pickups.Add(NewObject(new StatefulSprite(sheets, Rectangle.Empty, Vector2.Zero, SpriteLayouts.GetObjectSheetMap()) { Label = label }, label, enemy.GetPosition(), 0.2f));
            }
        }

        enemies.RemoveAll(enemy => enemy.IsDepleted());
        foreach (Sprite projectile in projectiles) {
            projectile.Position += GetStep(projectile);
            projectile.Update();
        }

        // A projectile is dropped once its position leaves the screen rectangle; nothing else ends
        // its life here.
        projectiles.RemoveAll(projectile => !new Rectangle(0, 0, MainGame.screenWidth, MainGame.screenHeight).Contains(projectile.Position));
        trails.ForEach(trail => trail.Update());
        trails.RemoveAll(trail => trail.IsFinished());
        particles.ForEach(particle => particle.Update());
        particles.RemoveAll(particle => particle.IsFinished());
        // Pickups are never removed here; they stay until CheckCollisions collects them.
        pickups.ForEach(pickup => pickup.Update());
    }

    private static Vector2 GetStep(Sprite projectile) {
        // Unit vector for the rotation times 5: rotation 0 steps (5, 0), and rotation π/2 steps
        // (0, 5).
        return new Vector2((float)Math.Cos(projectile.GetRotation()), (float)Math.Sin(projectile.GetRotation())) * ProjectileSpeed;
    }

    public void SetLevel(int level) {
        this.level = level;
    }

    public void CheckCollisions(Player player) {
        foreach (Enemy enemy in enemies) {
            // Hurt is called for every enemy within 60 px of the player's centre, but Player.Hurt
            // ignores hits during its flash, so overlapping enemies cost 10 once per flash.
            if (Vector2.Distance(enemy.GetPosition(), player.GetCenter()) < 60f) {
                player.Hurt(ContactDamage);
            }
        }

        // A projectile is blocked when the segment it covered this frame, from its previous
        // position to its current one, crosses the weapon. Blocked projectiles are removed before
        // the hit test, so they cannot also hurt.
        projectiles.RemoveAll(projectile => player.Blocks(projectile.Position - GetStep(projectile), projectile.Position));
        // FindAll returns a copy, so removing from projectiles inside this loop is allowed.
        foreach (Sprite projectile in projectiles.FindAll(projectile => Vector2.Distance(projectile.Position, player.GetCenter()) < 30f)) {
            player.Hurt(ProjectileDamage);
            projectiles.Remove(projectile);
        }

        foreach (StatefulSprite pickup in pickups.FindAll(pickup => Vector2.Distance(pickup.Position, player.GetCenter()) < 50f)) {
            // Pickups within 50 px are matched by label: the first label heals 150 energy, and any
            // other powers up.
            if (pickup.Label == AssetPaths.Get(-1128950117)) {
                player.Heal(PickupEnergy);
            } else {
                player.PowerUp();
            }

            pickups.Remove(pickup);
        }
    }

    /// <summary>
    /// Returns the live list, which Player.Update strikes and callers may add to.
    /// </summary>
    public List<Enemy> GetEnemies() {
        return enemies;
    }

    /// <summary>
    /// Hands over the deaths counted since the previous call and resets to zero, so each kill is
    /// reported once.
    /// </summary>
    public int TakeKills() {
        int taken = kills;
        kills = 0;
        return taken;
    }

    public void DrawTrails(SpriteBatch spriteBatch) {
        trails.ForEach(trail => trail.Draw(spriteBatch));
    }

    public void DrawEnemies(SpriteBatch spriteBatch) {
        enemies.ForEach(enemy => enemy.Draw(spriteBatch));
    }

    public void DrawProjectiles(SpriteBatch spriteBatch) {
        projectiles.ForEach(projectile => projectile.Draw(spriteBatch));
    }

    public void DrawParticles(SpriteBatch spriteBatch) {
        particles.ForEach(particle => particle.Draw(spriteBatch));
    }

    public void DrawPickups(SpriteBatch spriteBatch) {
        pickups.ForEach(pickup => pickup.Draw(spriteBatch));
    }
}
