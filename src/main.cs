/*
 * Runs a fixed-step game loop that moves through the states Menu, Intro, Playing and Paused, plus
 * a few static geometry helpers. Update reads the keyboard and the first gamepad, advances the
 * part of the game that belongs to the current state, and records requested changes in nextState;
 * the next Update copies nextState into state. Draw first places two cameras (world and HUD) from
 * the state, the intro timer and the pause animation step. It then builds the scene in two
 * preserved render targets: a plain pass, and an optional tinted glow pass. The result is copied
 * to the back buffer. Player and spawner are created when a run starts from the menu, and the
 * Intro, Playing and Paused branches rely on them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

public sealed partial class MainGame : Game {
    private GraphicsDeviceManager graphics;
    private GraphicsDevice device;
    private SpriteBatch spriteBatch;
    /// <summary>
    /// Stepped once per frame in Intro and Playing; supplies the overlay brightness and the width
    /// and height used for the background and pause rectangles.
    /// </summary>
    private PulseCycle pulse;
    /// <summary>
    /// World camera; Draw resets its position, origin and scale every frame before any pause
    /// adjustment is applied.
    /// </summary>
    private Transform2D camera;
    /// <summary>
    /// HUD camera, used only for the pause overlay.
    /// </summary>
    private Transform2D hudCamera;
    private Player player;
    private DigitDisplay scoreDisplay;
    private DigitDisplay energyDisplay;
    private ScoreCounter killCounter;
    /// <summary>
    /// Set to 500 when a run starts, then copied from the player on each unpaused Playing frame.
    /// </summary>
    private int energy;
    /// <summary>
    /// Counts pause and resume animation frames down from LayoutMath.StepCount.
    /// </summary>
    private int transitionTimer;
    /// <summary>
    /// Frames spent in Intro, from 0 up to introFrames.
    /// </summary>
    private int introTimer;
    /// <summary>
    /// Consecutive frames that Start or Escape has been held, counted in every state and reset to
    /// zero on release.
    /// </summary>
    private int escapeHeldFrames;
    /// <summary>
    /// Kept in 0..16: rises by one per Playing frame while the player is powered up and falls by
    /// one otherwise; Draw multiplies it by 16 to get glow brightness.
    /// </summary>
    private int glowLevel;
    /// <summary>
    /// False while the pause-in animation runs, true while the resume animation runs.
    /// </summary>
    private bool resuming;
    private EnemySpawner spawner;
    private IntroScreen introScreen;
    private Texture2D backgroundTexture;
    private Texture2D backgroundOverlay;
    private Texture2D playerMarker;
    private Texture2D pauseTexture;
    private Texture2D fadeTexture;
    /// <summary>
    /// Scratch target that each scene pass is drawn into before being copied onto glowTarget.
    /// </summary>
    private RenderTarget2D sceneTarget;
    /// <summary>
    /// Accumulates the composited scene and is also handed to each IntroScreen.
    /// </summary>
    private RenderTarget2D glowTarget;
    private Effect effect;
    /// <summary>
    /// Unloaded when a run starts from the menu.
    /// </summary>
    private ContentManager menuContent;
    private GameState state;
    /// <summary>
    /// Update copies this into state at the start of the next frame, so most transitions show one
    /// frame late; pausing sets both fields at once so the pause starts on the same frame.
    /// </summary>
    private GameState nextState;
    /// <summary>
    /// Previous frame's pressed flag, used to detect a new press. It carries across states, so a
    /// key held through a transition does not count as a new press in the next state.
    /// </summary>
    private bool wasPressed;
    /// <summary>
    /// Multiplier out of 16 on glow brightness; it fades to 0 while pausing and back up while
    /// resuming.
    /// </summary>
    private int glowFade = 16;

    public MainGame() {
        graphics = new GraphicsDeviceManager(this);
        Content.RootDirectory = AssetPaths.Get(-1128950825);
    }

    /// <summary>
    /// Sets the fixed time step and the hold-to-quit threshold, so holding for more than 60 frames
    /// means about one second.
    /// </summary>
    private static int frameRate = 60;
    /// <summary>
    /// 120 frames of intro is two seconds at 60 frames per second.
    /// </summary>
    private static int introFrames = 120;
    public static int screenWidth = 1024;
    public static int screenHeight = 720;
    /// <summary>
    /// Computed once when the type is initialised; later changes to screenWidth or screenHeight are
    /// not reflected here.
    /// </summary>
    public static Vector3 screenSize = new Vector3(screenWidth, screenHeight, 0f);
    /// <summary>
    /// 720 - 16 = 704.
    /// </summary>
    public static int hudTop = screenHeight - 16;

    protected override void Initialize() {
        // Every timer and counter in Update counts frames of this 1/60 s step.
        TargetElapsedTime = TimeSpan.FromSeconds(1f / frameRate);
        graphics.PreferredBackBufferWidth = screenWidth;
        graphics.PreferredBackBufferHeight = screenHeight;
        // Must be applied before LoadContent runs, because CreateRenderTarget sizes its targets
        // from the back buffer's presentation parameters.
        graphics.ApplyChanges();
        pulse = new PulseCycle(screenWidth, screenHeight);
        camera = new Transform2D(screenWidth, screenHeight, Vector2.Zero);
        hudCamera = new Transform2D(screenWidth, screenHeight, Vector2.Zero);
        // Same point that Draw uses as the resting camera position once the pause animation has
        // finished.
        hudCamera.Origin = new Vector2(LayoutMath.LayoutLimits[0], LayoutMath.LayoutLimits[1]);
        transitionTimer = 0;
        resuming = false;
        wasPressed = false;
        // Game.Initialize calls LoadContent, so every texture and render target exists after this
        // line.
        base.Initialize();
        IsMouseVisible = true;
    }

    protected override void LoadContent() {
        spriteBatch = new SpriteBatch(GraphicsDevice);
        device = graphics.GraphicsDevice;
        AudioBank.Load();
        backgroundTexture = Content.Load<Texture2D>(AssetPaths.Get(-1128951003));
        backgroundOverlay = Content.Load<Texture2D>(AssetPaths.Get(-1128950988));
        playerMarker = Content.Load<Texture2D>(AssetPaths.Get(-1128951040));
        pauseTexture = Content.Load<Texture2D>(AssetPaths.Get(-1128951024));
        fadeTexture = Content.Load<Texture2D>(AssetPaths.Get(-1128950911));
        effect = Content.Load<Effect>(AssetPaths.Get(-1128950892));
        // Both targets match the back buffer, use no depth buffer, and preserve their contents;
        // DrawScene switches between them several times per frame.
        sceneTarget = CreateRenderTarget(graphics.GraphicsDevice, 1);
        glowTarget = CreateRenderTarget(graphics.GraphicsDevice, 1);
        menuContent = new ContentManager(Services, AssetPaths.Get(-1128950825));
        scoreDisplay = new DigitDisplay();
        scoreDisplay.Texture = Content.Load<Texture2D>(AssetPaths.Get(-1128950927));
        scoreDisplay.Scale = new Vector2(0.5f, 0.5f);
        // The three counters stack down the right edge at x = 1008, at y = 0, 32 and 64, and share
        // one digit texture.
        scoreDisplay.Position = new Vector2(screenWidth - 16, 0f);
        scoreDisplay.Row = 0;
        energyDisplay = new DigitDisplay();
        energyDisplay.Texture = Content.Load<Texture2D>(AssetPaths.Get(-1128950927));
        energyDisplay.Scale = new Vector2(0.5f, 0.5f);
        energyDisplay.Position = new Vector2(screenWidth - 16, 32f);
        energyDisplay.Row = 0;
        killCounter = new ScoreCounter();
        killCounter.Texture = Content.Load<Texture2D>(AssetPaths.Get(-1128950927));
        killCounter.Position = new Vector2(screenWidth - 16, 64f);
        killCounter.Row = 0;
    }

    /// <summary>
    /// Builds a single-level target with the display-mode format, no depth, no multisampling and
    /// PreserveContents.
    /// </summary>
    private static RenderTarget2D CreateRenderTarget(GraphicsDevice graphicsDevice, int levels) {
        return new RenderTarget2D(graphicsDevice, graphicsDevice.PresentationParameters.BackBufferWidth,
            graphicsDevice.PresentationParameters.BackBufferHeight, false, graphicsDevice.DisplayMode.Format,
            DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
    }

    protected override void UnloadContent() {
    }

    protected override void Update(GameTime gameTime) {
        AudioBank.Update();
        // Checked before state is overwritten: when leaving the menu, the intro screen is unloaded
        // and dropped, and a fresh one is built the next time Menu is entered.
        if (state == GameState.Menu && nextState != GameState.Menu) {
            introScreen.Unload();
            introScreen = null;
        }

        state = nextState;
        KeyboardState keyboard = Keyboard.GetState();
        GamePadState gamePad = GamePad.GetState(PlayerIndex.One);
        // Counted before the state switch, so holding the key through the pause animation can
        // reach the quit threshold.
        if (gamePad.IsButtonDown(Buttons.Start) || keyboard.IsKeyDown(Keys.Escape)) {
            escapeHeldFrames++;
        } else {
            escapeHeldFrames = 0;
        }

        // Stays false in states that read no confirm key, such as Intro, which clears wasPressed.
        bool pressed = false;
        bool newlyPressed;
        switch (state) {
            case GameState.Menu:
                if (introScreen == null) {
                    introScreen = new IntroScreen(new ContentManager(Services, AssetPaths.Get(-1128950825)), glowTarget);
                }

                introScreen.Update();
                // The menu confirms with Start or Enter, while Playing and Paused use Start or
                // Escape.
                pressed = gamePad.IsButtonDown(Buttons.Start) || keyboard.IsKeyDown(Keys.Enter);
                newlyPressed = pressed && !wasPressed;
                // Input is ignored while fading out. Once the fade allows skipping, a run starts:
                // music volume is restored, a sound plays, menu content is unloaded, and a new
                // player and spawner are built before switching to Intro.
                if (introScreen.IsFadingOut()) {
                    if (introScreen.CanSkip()) {
                        AudioBank.SetVolume(AssetPaths.Get(-1128951198), 100f);
                        AudioBank.Play(AssetPaths.Get(-1128950973));
                        nextState = GameState.Intro;
                        menuContent.Unload();
                        energy = 500;
                        player = new Player(Content, device, energy);
                        spawner = new EnemySpawner(3, Content, device);
                        introTimer = 0;
                    }
                } else if (newlyPressed) {
                    if (introScreen.HasHeldLongEnough()) {
                        introScreen.BeginFadeOut();
                    } else {
                        introScreen.SkipToHold();
                    }
                }

                break;
            case GameState.Intro:
                IsMouseVisible = true;
                pulse.Step();
                // During Intro the world runs without player input.
                player.UpdateIntro();
                spawner.Update(player);
                // Integer division raises the spawner level every 5000 points, so a score of
                // 12,400 gives level 2.
                spawner.SetLevel(player.GetScore() / 5000);
                spawner.CheckCollisions(player);
                introTimer++;
                if (introTimer >= introFrames) {
                    nextState = GameState.Playing;
                }

                break;
            case GameState.Playing:
                IsMouseVisible = false;
                pressed = gamePad.IsButtonDown(Buttons.Start) || keyboard.IsKeyDown(Keys.Escape);
                newlyPressed = pressed && !wasPressed;
                // Losing window focus pauses just like a new press.
                if (newlyPressed || !IsActive) {
                    IsMouseVisible = true;
                    AudioBank.SetVolume(AssetPaths.Get(-1128951198), 50f);
                    state = nextState = GameState.Paused;
                    // Starts the pause-in animation; Draw maps the remaining count to a layout
                    // step.
                    transitionTimer = LayoutMath.StepCount;
                    resuming = false;
                } else {
                    pulse.Step();
                    player.Update(keyboard, Mouse.GetState(), gamePad, spawner.GetEnemies());
                    player.AddKills(spawner.TakeKills());
                    spawner.Update(player);
                    spawner.SetLevel(player.GetScore() / 5000);
                    spawner.CheckCollisions(player);
                    scoreDisplay.Value = player.GetScore();
                    energy = player.GetEnergy();
                    energyDisplay.Value = energy;
                    killCounter.Value = player.GetKills();
                }

                // Runs on the pausing frame as well as on normal frames. For example, from 0, 20
                // powered-up frames reach 16 and stay there.
                glowLevel = (int) MathHelper.Clamp(glowLevel + (player.IsPoweredUp() ? 1 : -1), 0f, 16f);
                break;
            case GameState.Paused:
                // Moves one unit per frame, so a full fade takes 16 frames.
                glowFade = (int) MathHelper.Clamp(glowFade + (resuming ? 1 : -1), 0f, 16f);
                pressed = gamePad.IsButtonDown(Buttons.Start) || keyboard.IsKeyDown(Keys.Escape);
                newlyPressed = pressed && !wasPressed;
                transitionTimer--;
                // Pause-in finishes when the timer reaches 0, resume finishes at 1, and both only
                // act once their animation is complete. A hold longer than frameRate then returns
                // to the menu ahead of anything else. A finished resume returns to Playing.
                // Otherwise, a new press starts the resume animation.
                if (resuming ? transitionTimer <= 1 : transitionTimer <= 0) {
                    if (escapeHeldFrames > frameRate) {
                        escapeHeldFrames = 0;
                        AudioBank.StopMusic();
                        nextState = GameState.Menu;
                    } else if (resuming) {
                        AudioBank.SetVolume(AssetPaths.Get(-1128951198), 100f);
                        nextState = GameState.Playing;
                    } else if (newlyPressed) {
                        resuming = true;
                        transitionTimer = LayoutMath.StepCount;
                    }
                }

                break;
        }

        // Saved after the switch so the next frame compares against this frame's keys.
        wasPressed = pressed;
        base.Update(gameTime);
    }

    /// <summary>
    /// Positions the cameras from the state and the timers, then renders the menu or the scene with
    /// its HUD or pause overlay.
    /// </summary>
    protected override void Draw(GameTime gameTime) {
        GraphicsDevice.Clear(Color.CornflowerBlue);
        if (state == GameState.Intro) {
            // Zooms around the bottom-centre of the screen during the intro.
            camera.Position = camera.Origin = new Vector2(screenWidth / 2, screenHeight);
            camera.SetScale(Vector2.One * ((introFrames + 10 - introTimer) / 10f));
            // Scale = 1 + 5·(1 + cos(π·t/120))/2, which eases from 6 at t = 0 through 3.5 at t =
            // 60 to 1 at t = 120.
            camera.SetScale(Vector2.One * (1f + 5f * (float) (1d + Math.Cos((float) introTimer / introFrames * MathHelper.Pi)) / 2f));
        } else {
            camera.Position = camera.Origin = new Vector2(screenWidth / 2, screenHeight / 2);
            hudCamera.Position = new Vector2(screenWidth / 2, screenHeight / 2);
            camera.SetScale(Vector2.One * LayoutMath.LayoutLimits[3]);
            // The world camera takes LayoutLimits[3] and the HUD camera takes LayoutLimits[2] as
            // their base scales.
            hudCamera.SetScale(Vector2.One * LayoutMath.LayoutLimits[2]);
        }

        if (state == GameState.Paused) {
            if (transitionTimer > 0) {
                // Pausing plays steps forward: the pausing frame draws step 0, and each later
                // frame, after Update's decrement, draws one step further. Resuming plays backward
                // from StepCount - 1 down to 0, the frame on which Update requests Playing.
                int step = resuming ? transitionTimer - 1 : LayoutMath.StepCount - transitionTimer;
                Vector2 stepPosition = new Vector2(LayoutMath.InterpolateLayout(step)[0], LayoutMath.InterpolateLayout(step)[1]);
                camera.Position = stepPosition;
                hudCamera.Position = stepPosition;
                // Divides the base scale set above by the interpolated factors, using [2] for the
                // HUD camera and [3] for the world camera.
                hudCamera.SetScale(hudCamera.GetScale() / LayoutMath.InterpolateLayout(step)[2]);
                camera.SetScale(camera.GetScale() / LayoutMath.InterpolateLayout(step)[3]);
            } else {
                // After the animation both cameras rest at the first two layout limits, and both
                // scales are divided by LayoutLimits[2].
                Vector2 restPosition = new Vector2(LayoutMath.LayoutLimits[0], LayoutMath.LayoutLimits[1]);
                camera.Position = restPosition;
                hudCamera.Position = restPosition;
                camera.SetScale(camera.GetScale() / LayoutMath.LayoutLimits[2]);
                hudCamera.SetScale(hudCamera.GetScale() / LayoutMath.LayoutLimits[2]);
            }
        }

        switch (state) {
            case GameState.Menu:
                // The intro screen renders into sceneTarget, which is then copied opaquely to the
                // back buffer.
                GraphicsDevice.SetRenderTarget(sceneTarget);
                introScreen.Draw(GraphicsDevice, spriteBatch, sceneTarget);
                GraphicsDevice.SetRenderTarget(null);
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, null);
                spriteBatch.Draw(sceneTarget, Vector2.Zero, Color.White);
                spriteBatch.End();
                break;
            case GameState.Intro:
            case GameState.Playing:
            case GameState.Paused:
                DrawScene(spriteBatch);
                if (state == GameState.Intro) {
                    spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, camera.BuildMatrix());
                    spriteBatch.Draw(fadeTexture, new Rectangle(0, 0, screenWidth, screenHeight),
                        new Color(0f, 0f, 0f, MathHelper.Clamp(1f - (float) introTimer / introFrames, 0f, 1f)));
                    spriteBatch.End();
                } else {
                    spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, camera.BuildMatrix());
                    if (player.IsAlive()) {
                        // 40×40 marker centred on the player position.
                        spriteBatch.Draw(playerMarker, player.GetPosition(), new Rectangle(0, 0, 40, 40), Color.White,
                            0f, new Vector2(20f, 20f), 1f, SpriteEffects.None, 0f);
                    }

                    // Score, energy and kill counters are drawn with the world camera and hidden
                    // while paused.
                    if (state != GameState.Paused) {
                        scoreDisplay.Draw(spriteBatch);
                        energyDisplay.Draw(spriteBatch);
                        killCounter.Draw(spriteBatch);
                    }

                    spriteBatch.End();
                    if (state == GameState.Paused) {
                        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, hudCamera.BuildMatrix());
                        spriteBatch.Draw(pauseTexture, new Rectangle(0, 0, pulse.GetWidth(), pulse.GetHeight()), Color.White);
                        // TotalGameTime.Milliseconds is the 0–999 part of the total time, so this
                        // small patch blinks on for the first half of each second.
                        if (gameTime.TotalGameTime.Milliseconds % 1000 < 500) {
                            spriteBatch.Draw(pauseTexture, new Vector2(427f, 568f), new Rectangle(440, 566, 10, 10),
                                Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                        }

                        spriteBatch.End();
                    }
                }

                break;
        }

        base.Draw(gameTime);
    }

    /// <summary>
    /// Draws the plain scene into sceneTarget and alpha-blends it onto glowTarget, which is not
    /// cleared here, so its earlier contents stay under any transparent parts. When glowing or
    /// flashing, it draws a second, tinted pass and blends it on top. Finally it copies glowTarget
    /// to the back buffer.
    /// </summary>
    protected void DrawScene(SpriteBatch sb) {
        GraphicsDevice.SetRenderTarget(sceneTarget);
        GraphicsDevice.Clear(Color.Transparent);
        DrawWorld(sb, false);
        DrawOverlays(sb, false);
        GraphicsDevice.SetRenderTarget(glowTarget);
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null);
        sb.Draw(sceneTarget, Vector2.Zero, Color.White);
        sb.End();
        if (glowLevel > 0 || player.IsFlashing()) {
            GraphicsDevice.SetRenderTarget(sceneTarget);
            GraphicsDevice.Clear(Color.Transparent);
            DrawWorld(sb, true);
            DrawOverlays(sb, true);
            // A flash forces full brightness. Otherwise the glow level is times 16, capped at 255
            // (16·16 = 256 becomes 255), then scaled by glowFade/16. For example, glow level 8
            // with glowFade 4 gives 128·0.25 = 32.
            int brightness = player.IsFlashing() ? 255 : Math.Min(glowLevel * 16, 255);
            brightness = (int) (brightness * (glowFade / 16f));
            GraphicsDevice.SetRenderTarget(glowTarget);
            sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null);
            // Equal RGBA values scale the whole pass evenly under AlphaBlend.
            sb.Draw(sceneTarget, Vector2.Zero, new Color(brightness, brightness, brightness, brightness));
            sb.End();
        }

        GraphicsDevice.SetRenderTarget(null);
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null);
        sb.Draw(glowTarget, Vector2.Zero, Color.White);
        sb.End();
    }

    /// <summary>
    /// Stretches the background and its overlay to the pulse size. The pulsing pass tints both
    /// purple and uses the pulse brightness as the overlay's alpha; the plain pass draws the
    /// background untinted and the overlay as grey at that brightness.
    /// </summary>
    protected void DrawWorld(SpriteBatch sb, bool pulsing) {
        effect.CurrentTechnique = effect.Techniques[pulsing ? AssetPaths.Get(-1128951003) : AssetPaths.Get(-1128951643)];
        // Every batch here and in DrawOverlays uses the same world camera matrix so that the
        // passes line up.
        sb.Begin(SpriteSortMode.Deferred, null, null, null, null, effect, camera.BuildMatrix());
        int brightness = pulse.GetBrightness();
        if (pulsing) {
            sb.Draw(backgroundTexture, new Rectangle(0, 0, pulse.GetWidth(), pulse.GetHeight()), new Color(111, 49, 111));
            sb.Draw(backgroundOverlay, new Rectangle(0, 0, pulse.GetWidth(), pulse.GetHeight()), new Color(111, 49, 111, brightness));
        } else {
            sb.Draw(backgroundTexture, new Rectangle(0, 0, pulse.GetWidth(), pulse.GetHeight()), Color.White);
            sb.Draw(backgroundOverlay, new Rectangle(0, 0, pulse.GetWidth(), pulse.GetHeight()), new Color(brightness, brightness, brightness, brightness));
        }

        sb.End();
    }

    /// <summary>
    /// Draws game objects in a fixed back-to-front order, each group in its own batch. Each batch
    /// needs its own Begin because the technique is read when the batch flushes. The player body is
    /// drawn only in the plain pass; the health bar, pickups and final player draw use fixed
    /// techniques in both passes.
    /// </summary>
    protected void DrawOverlays(SpriteBatch sb, bool pulsing) {
        if (!pulsing) {
            effect.CurrentTechnique = effect.Techniques[pulsing ? AssetPaths.Get(-1128951640) : AssetPaths.Get(-1128951643)];
            sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
            player.Draw(sb);
            sb.End();
        }

        effect.CurrentTechnique = effect.Techniques[pulsing ? AssetPaths.Get(-1128951623) : AssetPaths.Get(-1128951643)];
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
        spawner.DrawTrails(sb);
        sb.End();
        effect.CurrentTechnique = effect.Techniques[pulsing ? AssetPaths.Get(-1128951666) : AssetPaths.Get(-1128951643)];
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
        player.DrawTrail(sb);
        sb.End();
        effect.CurrentTechnique = effect.Techniques[pulsing ? AssetPaths.Get(-1128951656) : AssetPaths.Get(-1128951643)];
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
        spawner.DrawEnemies(sb);
        sb.End();
        effect.CurrentTechnique = effect.Techniques[pulsing ? AssetPaths.Get(-1128951640) : AssetPaths.Get(-1128951643)];
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
        spawner.DrawProjectiles(sb);
        sb.End();
        effect.CurrentTechnique = effect.Techniques[pulsing ? AssetPaths.Get(-1128951623) : AssetPaths.Get(-1128951643)];
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
        spawner.DrawParticles(sb);
        sb.End();
        effect.CurrentTechnique = effect.Techniques[pulsing ? AssetPaths.Get(-1128951640) : AssetPaths.Get(-1128951643)];
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
        player.DrawWeapon(sb);
        sb.End();
        effect.CurrentTechnique = effect.Techniques[AssetPaths.Get(-1128951643)];
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
        player.DrawHealthBar(sb);
        spawner.DrawPickups(sb);
        sb.End();
        effect.CurrentTechnique = effect.Techniques[AssetPaths.Get(-1128951574)];
        sb.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, effect, camera.BuildMatrix());
        player.Draw(sb, effect);
        sb.End();
        // Leaves the effect on the same technique the plain branches select.
        effect.CurrentTechnique = effect.Techniques[AssetPaths.Get(-1128951643)];
    }
}

internal sealed class GeometryUtil {
    public GeometryUtil() {
    }

    /// <summary>
    /// Sums weighted unit vectors and takes their direction, so angles near 350° and 10° average to
    /// about 0° rather than 180°. Weights must be at least as long as angles. Empty input gives
    /// Atan2(0, 0) = 0, and the result lies in −π..π.
    /// </summary>
    public static double AverageAngle(float[] angles, float[] weights) {
        double x = 0d;
        double y = 0d;
        for (int index = 0; index < angles.Length; index++) {
            x += Math.Cos(angles[index]) * weights[index];
            y += Math.Sin(angles[index]) * weights[index];
        }

        return Math.Atan2(y, x);
    }

    /// <summary>
    /// Even-odd ray casting toward the left. Points lying on a horizontal edge count as inside. An
    /// empty polygon returns false. For the square (0,0),(10,0),(10,10),(0,10), the point (5,5)
    /// crosses only the left edge at x = 0, so it is inside; the point (5,0) lies on the bottom
    /// edge.
    /// </summary>
    public static bool PointInPolygon(int x, int y, Vector2[] polygon) {
        float currentX, currentY, previousX, previousY, left, right;
        bool inside = false;
        bool onEdge = false;
        int current;
        int previous = polygon.Length - 1;
        for (current = 0; current < polygon.Length; current++) {
            currentX = polygon[current].X;
            previousX = polygon[previous].X;
            currentY = polygon[current].Y;
            previousY = polygon[previous].Y;
            if (y == polygon[current].Y && y == polygon[previous].Y) {
                left = currentX;
                right = previousX;
                if (left > right) {
                    left = previousX;
                    right = currentX;
                }

                if (x >= left && x <= right) {
                    onEdge = true;
                    break;
                }
            }

            // The half-open comparison counts a vertex on the ray once. It also excludes
            // horizontal edges, so the division below never has previousY equal to currentY.
            if (currentY < y && previousY >= y || previousY < y && currentY >= y) {
                if (currentX + (y - currentY) / (previousY - currentY) * (previousX - currentX) < x) {
                    inside = !inside;
                }
            }

            previous = current;
        }

        if (!onEdge) {
            return inside;
        }

        return true;
    }

    /// <summary>
    /// Returns zero or one point. ratioA is the position along the first segment and ratioB along
    /// the second, and both must lie in 0..1. For (0,0)–(10,0) against (0,5)–(10,−5): numeratorA =
    /// numeratorB = −50 and denominator = −100, so both ratios are 0.5, giving (5,0).
    /// </summary>
    public static List<Vector2> IntersectSegments(Vector2 start1, Vector2 end1, Vector2 start2, Vector2 end2) {
        List<Vector2> result = new List<Vector2>();
        float numeratorA = (end2.X - start2.X) * (start1.Y - start2.Y) - (end2.Y - start2.Y) * (start1.X - start2.X);
        float numeratorB = (end1.X - start1.X) * (start1.Y - start2.Y) - (end1.Y - start1.Y) * (start1.X - start2.X);
        float denominator = (end2.Y - start2.Y) * (end1.X - start1.X) - (end2.X - start2.X) * (end1.Y - start1.Y);
        // Parallel segments: disjoint bounding boxes give no point. When they are collinear,
        // start1 is returned unless it lies outside the second segment's range on both axes, in
        // which case end1 is returned.
        if (denominator == 0f) {
            if (start1.X > Math.Max(start2.X, end2.X) && end1.X > Math.Max(start2.X, end2.X)) {
                return result;
            } else if (start1.X < Math.Min(start2.X, end2.X) && end1.X < Math.Min(start2.X, end2.X)) {
                return result;
            } else if (start1.Y > Math.Max(start2.Y, end2.Y) && end1.Y > Math.Max(start2.Y, end2.Y)) {
                return result;
            } else if (start1.Y < Math.Min(start2.Y, end2.Y) && end1.Y < Math.Min(start2.Y, end2.Y)) {
                return result;
            } else if (numeratorA == 0f || numeratorB == 0f) {
                if ((start1.X > Math.Max(start2.X, end2.X) || start1.X < Math.Min(start2.X, end2.X))
                    && (start1.Y > Math.Max(start2.Y, end2.Y) || start1.Y < Math.Min(start2.Y, end2.Y))) {
                    result.Add(end1);
                } else {
                    result.Add(start1);
                }
            }
        } else {
            float ratioA = numeratorA / denominator;
            float ratioB = numeratorB / denominator;
            if (0f <= ratioA && ratioA <= 1f && 0f <= ratioB && ratioB <= 1f) {
                Vector2 point = Vector2.Zero;
                point.X = start1.X + ratioA * (end1.X - start1.X);
                point.Y = start1.Y + ratioA * (end1.Y - start1.Y);
                result.Add(point);
            }
        }

        return result;
    }
}
