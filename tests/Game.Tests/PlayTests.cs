/*
 * Exercises Player and EnemySpawner together on the shared running game: movement, swings and
 * scoring, damage and blinking, blocking, pickups, death and the spawn cap. Each test gets a fresh
 * player with 500 energy and a spawner with a cap of zero, so enemies appear only when a test adds
 * them to the spawner's live list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

// Play, driven frame by frame in the order MainGame.Update joins Player and EnemySpawner.
[Collection("Game")]
public sealed class PlayTests {
    /// <summary>
    /// A default pad state, with centred sticks and no buttons pressed.
    /// </summary>
    private static readonly GamePadState NoPad = new GamePadState();
    private readonly GameFixture fixture;
    private readonly Player player;
    private readonly EnemySpawner spawner;
    /// <summary>
    /// Read before the player is built, so unless a test replaces it, its position matches what
    /// Player recorded and no walk target is set.
    /// </summary>
    private MouseState mouse = Mouse.GetState();

    public PlayTests(GameFixture fixture) {
        this.fixture = fixture;
        player = new Player(fixture.Game.Content, fixture.Device, 500);
        spawner = new EnemySpawner(0, fixture.Game.Content, fixture.Device);
    }

    private void Frame(params Keys[] keys) {
        Frame(new KeyboardState(keys), NoPad);
    }

    private void Frame(KeyboardState keyboard, GamePadState gamePad) {
        // The player updates first, so its swing strikes enemies before the spawner removes the
        // dead; kills the spawner counts in this frame reach the player only through the next
        // frame's TakeKills.
        player.Update(keyboard, mouse, gamePad, spawner.GetEnemies());
        player.AddKills(spawner.TakeKills());
        spawner.Update(player);
        // Every 5000 points raises the spawn cap by one.
        spawner.SetLevel(player.GetScore() / 5000);
        spawner.CheckCollisions(player);
    }

    /// <summary>
    /// One pressed frame starts the swing, and twelve released frames run it out and leave the
    /// button up for the next press edge.
    /// </summary>
    private void Attack() {
        Frame(Keys.Space);
        for (int frame = 0; frame < 12; frame++) {
            Frame();
        }
    }

    private Enemy AddEnemy(Vector2 position, int fireDelay) {
        List<Texture2D> sheets = new List<Texture2D>();
        for (int sheet = 1; sheet <= 3; sheet++) {
            sheets.Add(fixture.Game.Content.Load<Texture2D>("Sprites/Objects" + sheet));
        }

        Enemy enemy = new Enemy(fixture.Game.Content, sheets, position, fireDelay);
        spawner.GetEnemies().Add(enemy);
        return enemy;
    }

    [Fact]
    public void IntroZoomLeavesThePlayerStandingWithFullEnergy() {
        EnemySpawner introSpawner = new EnemySpawner(3, fixture.Game.Content, fixture.Device);
        Vector2 start = player.GetPosition();
        for (int frame = 0; frame < 120; frame++) {
            player.UpdateIntro();
            introSpawner.Update(player);
            introSpawner.CheckCollisions(player);
        }

        Assert.Equal(start, player.GetPosition());
        Assert.Equal(500, player.GetEnergy());
        Assert.True(player.IsAlive());
    }

    [Fact]
    public void KeysStickAndMouseMoveThePlayer() {
        Vector2 start = player.GetPosition();
        Frame(Keys.Right);
        Assert.Equal(start + new Vector2(4f, 0f), player.GetPosition());
        Assert.True(player.IsFacingRight());
        Frame(Keys.W);
        Assert.Equal(start + new Vector2(4f, -4f), player.GetPosition());
        Frame(new KeyboardState(), new GamePadState(new GamePadThumbSticks(new Vector2(-1f, 0f), Vector2.Zero), new GamePadTriggers(), new GamePadButtons(), new GamePadDPad()));
        Assert.Equal(start + new Vector2(0f, -4f), player.GetPosition());
        Assert.False(player.IsFacingRight());

        mouse = new MouseState((int)start.X, (int)start.Y - 40, 0, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
        for (int frame = 0; frame < 20; frame++) {
            Frame();
        }

        Assert.Equal(start + new Vector2(0f, -40f), player.GetPosition());
    }

    [Fact]
    public void AttackHurtsOnlyEnemiesWithinTheWeaponsReach() {
        // 60 px above the centre lies inside the sweep and 400 px does not, so one 100-point hit
        // is expected.
        AddEnemy(player.GetCenter() + new Vector2(0f, -60f), 1000);
        AddEnemy(player.GetCenter() + new Vector2(0f, -400f), 1000);
        Attack();
        Assert.Equal(100, player.GetScore());
        // A new swing's first frame has a count of 11 and an angle near ±1.33 rad, well to the
        // side of straight up, so the enemy above is not hit yet.
        Frame(Keys.Space);
        Assert.Equal(100, player.GetScore());
    }

    [Fact]
    public void KilledEnemiesDieIntoScoreAndReachThePlayersKills() {
        Enemy enemy = AddEnemy(player.GetCenter() + new Vector2(0f, -60f), 1000);
        // Leaves 20 energy, so one 60-damage hit depletes it for 1000 points.
        enemy.Hurt(180);
        Attack();
        Assert.Equal(1000, player.GetScore());
        Assert.Empty(spawner.GetEnemies());
        Frame();
        // The kill reaches the player one frame later, and only once.
        Assert.Equal(1, player.GetKills());
        Frame();
        Assert.Equal(1, player.GetKills());
    }

    [Fact]
    public void ContactAndProjectilesHurtThePlayerWhoFlashesAWhile() {
        AddEnemy(player.GetCenter(), 1000);
        // Contact costs 10 and starts the flash, so the next frame's contact is ignored.
        Frame();
        Assert.Equal(490, player.GetEnergy());
        Assert.True(player.IsFlashing());
        Frame();
        Assert.Equal(490, player.GetEnergy());

        spawner.GetEnemies().Clear();
        for (int frame = 0; frame < 30; frame++) {
            Frame();
        }

        Assert.False(player.IsFlashing());
        // A fire delay of 1 shoots on the enemy's first update; the loop waits for the projectile
        // to arrive, and one hit costs 10.
        AddEnemy(player.GetCenter() + new Vector2(0f, -300f), 1);
        for (int frame = 0; frame < 90 && player.GetEnergy() == 490; frame++) {
            Frame();
        }

        Assert.Equal(480, player.GetEnergy());
    }

    [Fact]
    public void WeaponBlocksAProjectileThatCrossesItOnlyDuringAnAttack() {
        // A horizontal segment 60 px above the centre, which the blade crosses only when it points
        // up.
        Vector2 from = player.GetCenter() + new Vector2(-50f, -60f);
        Vector2 to = player.GetCenter() + new Vector2(50f, -60f);
        Assert.False(player.Blocks(from, to));
        Frame(Keys.Space);
        // After the press frame and five more, the count is 6 and the angle 0.
        for (int frame = 0; frame < 5; frame++) {
            Frame();
        }

        Assert.True(player.Blocks(from, to));
        for (int frame = 0; frame < 5; frame++) {
            Frame();
        }

        Assert.True(player.Blocks(player.GetCenter() + new Vector2(40f, -100f), player.GetCenter() + new Vector2(40f, 100f)));
    }

    [Fact]
    public void EveryThirdKillDropsAPickupThatRestoresEnergyThenOneThatPowersUp() {
        // Drops energy to 300 and starts a flash, so contact from enemies placed on the centre
        // costs nothing.
        player.Hurt(200);
        for (int kill = 0; kill < 3; kill++) {
            AddEnemy(player.GetCenter(), 1000).Hurt(200);
        }

        Frame();
        // The third kill drops the healing pickup at the player's centre, and it is collected in
        // the same frame: 300 + 150.
        Assert.Equal(450, player.GetEnergy());
        Assert.False(player.IsPoweredUp());
        for (int kill = 0; kill < 3; kill++) {
            AddEnemy(player.GetCenter(), 1000).Hurt(200);
        }

        Frame();
        // Kills four to six; the sixth drops the power-up.
        Assert.True(player.IsPoweredUp());
        Frame();
        Assert.Equal(6, player.GetKills());
    }

    [Fact]
    public void AtNoEnergyThePlayerIsNoLongerAliveAndTakesNoInput() {
        // Each round hurts for 200 and waits out the 30-frame flash so the next hit lands: 500,
        // 300, 100, 0.
        while (player.IsAlive()) {
            player.Hurt(200);
            for (int frame = 0; frame < 30; frame++) {
                Frame();
            }
        }

        Vector2 position = player.GetPosition();
        // A dead player skips input, so the key moves nothing.
        Frame(Keys.Left);
        Assert.Equal(0, player.GetEnergy());
        Assert.Equal(position, player.GetPosition());
        // The weapon is hidden, so nothing is blocked.
        Assert.False(player.Blocks(player.GetCenter() + new Vector2(-50f, -60f), player.GetCenter() + new Vector2(50f, -60f)));
    }

    [Fact]
    public void SpawnerSendsAtMostItsCountMoreAsTheLevelRises() {
        EnemySpawner levelSpawner = new EnemySpawner(3, fixture.Game.Content, fixture.Device);
        // Spawns come at frames 90, 180 and 270, then the count holds at the cap of 3.
        for (int frame = 0; frame < 600; frame++) {
            levelSpawner.Update(player);
        }

        Assert.Equal(3, levelSpawner.GetEnemies().Count);
        // Level 2 lifts the cap to 5.
        levelSpawner.SetLevel(2);
        for (int frame = 0; frame < 600; frame++) {
            levelSpawner.Update(player);
        }

        Assert.Equal(5, levelSpawner.GetEnemies().Count);
    }
}
