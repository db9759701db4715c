/*
 * Controls the player character: movement from keys, the left stick or a walk target set by the
 * mouse, a 12-frame weapon swing that hurts enemies inside a sweeping triangle, and timers for hit
 * invulnerability and power-up. Update reads input only while energy remains. It then moves
 * through Actor's update, advances any swing and strikes the enemy list it is given, picks the
 * animation, and leaves an afterimage while moving. SyncSprite keeps the animator and the weapon
 * on the actor's position and current sweep angle, which both Strike and Blocks use. EnemySpawner
 * calls Hurt, Heal, PowerUp and Blocks from its collision checks.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

internal sealed class Player : Actor {
    private const float Speed = 4f;
    /// <summary>
    /// A swing lasts 12 frames, and the sweep angle is derived from the frames remaining.
    /// </summary>
    private const int AttackFrames = 12;
    /// <summary>
    /// Frames after a hit during which further Hurt calls are ignored and the body blinks.
    /// </summary>
    private const int FlashFrames = 30;
    /// <summary>
    /// Frames of double damage after a power-up; a new pickup restarts the count rather than adding
    /// to it.
    /// </summary>
    private const int PowerFrames = 600;
    private const int HitScore = 100;
    private const int KillScore = 1000;
    private const int Damage = 60;

    private readonly Texture2D characterTexture;
    private readonly HudSprite weapon;
    private readonly List<FadingSprite> trail = new List<FadingSprite>();
    /// <summary>
    /// Enemies already hit in the current swing, so each takes damage at most once per swing;
    /// cleared when a new swing starts.
    /// </summary>
    private readonly List<Enemy> struck = new List<Enemy>();
    private int kills;
    private int score;
    private int attackTimer;
    private int flashTimer;
    private int powerTimer;
    /// <summary>
    /// Attack input from the previous frame, so holding the button starts only one swing.
    /// </summary>
    private bool wasAttackPressed;
    /// <summary>
    /// The mouse sets a walk target only when its position changes; the target is cleared on
    /// arrival or by key or stick input.
    /// </summary>
    private Point lastMouse;
    private Vector2? target;

    public Player(ContentManager content, GraphicsDevice device, int energy) {
        TextureName = "PlayerBar";
        LoadContent(content, device);
        characterTexture = content.Load<Texture2D>(AssetPaths.Get(-1128951611) + "Character");
        weapon = new HudSprite(content.Load<Texture2D>(AssetPaths.Get(-1128951611) + "Weapon"), new Rectangle(0, 0, 32, 112));
        Animator = new Sprite(characterTexture, Rectangle.Empty);
        Animator.SetFrames(SpriteLayouts.GetCharacterFrames());
        Animations = RouteTable.BuildCharacterRoutes();
        SetAnimation(AssetPaths.Get(-1128949912));
        Energy = MaxEnergy = energy;
        BaseHeight = 114;
        DrawOffsetY = 16;
        // Starts centred horizontally, 40 px above the HUD's top edge.
        PositionX = MainGame.screenWidth / 2;
        PositionY = MainGame.hudTop - 40;
        // Recording the mouse here keeps a mouse that has not moved from setting a walk target on
        // the first frame.
        lastMouse = Mouse.GetState().Position;
        SyncSprite();
    }

    public void UpdateIntro() {
        // No input, timers or movement, so position and energy stay as they are; only the sprite
        // is refreshed.
        SyncSprite();
    }

    public void Update(KeyboardState keyboard, MouseState mouse, GamePadState gamePad, List<Enemy> enemies) {
        // Timers tick even after death and stop at 0.
        flashTimer = Math.Max(flashTimer - 1, 0);
        powerTimer = Math.Max(powerTimer - 1, 0);
        // Cleared every frame, so a dead player, who skips Move, does not drift.
        Velocity = Vector2.Zero;
        if (IsAlive()) {
            Move(keyboard, mouse, gamePad);
            bool attackPressed = keyboard.IsKeyDown(Keys.Space) || gamePad.IsButtonDown(Buttons.A) || mouse.LeftButton == ButtonState.Pressed;
            // A swing starts only on the press edge and only once the previous swing has finished.
            if (attackPressed && !wasAttackPressed && attackTimer == 0) {
                attackTimer = AttackFrames;
                struck.Clear();
            }

            wasAttackPressed = attackPressed;
        }

        base.Update();
        // A swing under way keeps advancing even after death. The count drops before Strike, so a
        // swing from 12 strikes with counts 11 down to 0, and the weapon hides on the frame the
        // count reaches 0.
        if (attackTimer > 0) {
            attackTimer--;
            Strike(enemies);
            weapon.Visible = attackTimer > 0;
        }

        // Priority is dead, then attacking, then moving, then idle; SetAnimation only runs on a
        // change, so a looping route is not restarted every frame.
        string animation = AssetPaths.Get(!IsAlive() ? -1128950002 : attackTimer > 0 ? -1128949923 : Velocity != Vector2.Zero ? -1128949914 : -1128949912);
        if (animation != CurrentAnimation) {
            SetAnimation(animation);
        }

        if (Velocity != Vector2.Zero) {
            // While moving, each frame leaves a 12-frame copy of the current animation frame at
            // the body's place and facing.
            FadingSprite afterimage = new FadingSprite(characterTexture, Animator.GetSourceRectangle());
            afterimage.Position = Animator.Position;
            afterimage.Origin = Animator.Origin;
            afterimage.Mirrored = Animator.Mirrored;
            afterimage.Lifetime = 12;
            trail.Add(afterimage);
        }

        trail.ForEach(sprite => sprite.Update());
        trail.RemoveAll(sprite => sprite.IsFinished());
        SyncSprite();
    }

    private void Move(KeyboardState keyboard, MouseState mouse, GamePadState gamePad) {
        // The stick's Y is negated because pushing the stick up gives positive Y, while screen Y
        // grows downward.
        Vector2 direction = gamePad.ThumbSticks.Left * new Vector2(1f, -1f);
        // Opposite keys cancel, so holding Right and Left together gives 0.
        direction.X += (keyboard.IsKeyDown(Keys.Right) || keyboard.IsKeyDown(Keys.D) ? 1 : 0) - (keyboard.IsKeyDown(Keys.Left) || keyboard.IsKeyDown(Keys.A) ? 1 : 0);
        direction.Y += (keyboard.IsKeyDown(Keys.Down) || keyboard.IsKeyDown(Keys.S) ? 1 : 0) - (keyboard.IsKeyDown(Keys.Up) || keyboard.IsKeyDown(Keys.W) ? 1 : 0);
        if (mouse.Position != lastMouse) {
            target = mouse.Position.ToVector2();
            lastMouse = mouse.Position;
        }

        // Any key or stick input cancels the mouse target and moves at full Speed. Because of the
        // normalising, a diagonal (1, 1) moves about 2.83 px per axis, and a half-pushed stick
        // still moves 4 px.
        if (direction != Vector2.Zero) {
            target = null;
            Velocity = Vector2.Normalize(direction) * Speed;
        } else if (target.HasValue) {
            // Moves toward the target by at most Speed. A target 40 px away takes ten 4 px steps,
            // and the last step covers exactly what remains and clears the target, so the player
            // stops on it.
            Velocity = target.Value - GetPosition();
            if (Velocity.Length() > Speed) {
                Velocity = Vector2.Normalize(Velocity) * Speed;
            } else {
                target = null;
            }
        }
    }

    // The weapon sweeps over the player's head; its tip lies its Reach from the grip.
    private float GetWeaponAngle() {
        // Facing right, a count of 12 gives -1.6, 6 gives 0 (straight up) and 0 gives 1.6; facing
        // left flips the sign.
        return (IsFacingRight() ? 1f : -1f) * (1.6f - 3.2f * attackTimer / AttackFrames);
    }

    private Vector2 GetWeaponTip(float angle) {
        // (sin, -cos) measures from straight up, turning clockwise on screen, so angle 0 puts the
        // tip Reach pixels above the grip.
        return weapon.Position + new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)) * weapon.Reach;
    }

    private void Strike(List<Enemy> enemies) {
        float angle = GetWeaponAngle();
        // The hit area is a triangle from the grip to two tips 0.6 rad either side of the blade, a
        // 1.2 rad wedge of radius Reach.
        Vector2[] reach = { weapon.Position, GetWeaponTip(angle - 0.6f), GetWeaponTip(angle + 0.6f) };
        foreach (Enemy enemy in enemies) {
            if (!struck.Contains(enemy) && GeometryUtil.PointInPolygon(enemy.GetX(), enemy.GetY(), reach)) {
                struck.Add(enemy);
                // A power-up doubles damage to 120; the score is 1000 when this hit depletes the
                // enemy, otherwise 100.
                enemy.Hurt(IsPoweredUp() ? Damage * 2 : Damage);
                score += enemy.IsDepleted() ? KillScore : HitScore;
            }
        }
    }

    public bool Blocks(Vector2 from, Vector2 to) {
        // Only while the weapon is shown: the blade is the segment from grip to tip at the current
        // angle, and any intersection counts.
        return weapon.Visible && GeometryUtil.IntersectSegments(from, to, weapon.Position, GetWeaponTip(GetWeaponAngle())).Count > 0;
    }

    public void Hurt(int damage) {
        // Ignored while flashing or dead; a hit that lands clamps energy at 0 and starts the
        // 30-frame flash.
        if (flashTimer == 0 && IsAlive()) {
            Energy = Math.Max(Energy - damage, 0);
            flashTimer = FlashFrames;
        }
    }

    public void Heal(int amount) {
        // Capped at MaxEnergy: with a maximum of 500, 300 + 150 gives 450, and 450 + 150 gives
        // 500.
        Energy = Math.Min(Energy + amount, MaxEnergy);
    }

    public void PowerUp() {
        powerTimer = PowerFrames;
    }

    public override void SyncSprite() {
        base.SyncSprite();
        Animator.Position = GetPosition();
        Animator.Mirrored = !IsFacingRight();
        Animator.Update();
        // The weapon's grip sits on the body centre and turns with the sweep angle.
        weapon.Position = GetCenter();
        weapon.SetRotation(GetWeaponAngle());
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
        return powerTimer > 0;
    }

    public bool IsFlashing() {
        return flashTimer > 0;
    }

    public bool IsAlive() {
        return !IsDepleted();
    }

    public Vector2 GetPosition() {
        return new Vector2(GetX(), GetY());
    }

    public Vector2 GetCenter() {
        // The position is the foot point, and the centre lies half the scaled height above it.
        return new Vector2(GetX(), GetY() - GetScaledHeight() / 2);
    }

    public override void Draw(SpriteBatch spriteBatch) {
        Animator.Draw(spriteBatch);
    }

    // The hit flash: the player's body again, drawn in the effect's flash technique while it lasts.
    public void Draw(SpriteBatch spriteBatch, Effect effect) {
        // flashTimer % 6 < 3 holds for counts such as 26, 25, 24 and then 20, 19, 18, so the
        // redraw blinks on and off in runs of three frames.
        if (IsFlashing() && flashTimer % 6 < 3) {
            Animator.Draw(spriteBatch);
        }
    }

    public void DrawTrail(SpriteBatch spriteBatch) {
        trail.ForEach(sprite => sprite.Draw(spriteBatch));
    }

    public void DrawWeapon(SpriteBatch spriteBatch) {
        weapon.Draw(spriteBatch);
    }

    public void DrawHealthBar(SpriteBatch spriteBatch) {
        // Actor's own Draw is kept for the bar, because the Draw override above only draws the
        // body.
        base.Draw(spriteBatch);
    }
}
