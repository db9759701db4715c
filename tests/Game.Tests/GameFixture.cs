using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// One running MainGame (one frame on its title screen) for every test: its device, services and loaded audio.
public sealed class GameFixture : IDisposable {
    public MainGame Game { get; } = new MainGame();

    public GameFixture() {
        // One frame makes the device and content ready before any test uses them.
        Game.RunOneFrame();
    }

    public GraphicsDevice Device {
        get { return Game.GraphicsDevice; }
    }

    public ContentManager NewContent() {
        return new ContentManager(Game.Services, "Content");
    }

    public void Dispose() {
        Game.Dispose();
    }
}

/// <summary>
/// Tests in the "Game" collection share one fixture and run one at a time.
/// </summary>
[CollectionDefinition("Game")]
public sealed class GameCollection : ICollectionFixture<GameFixture> {
}
