/*
 * Checks Sprite's route playback against the real frame and route tables: how long each frame
 * holds, looping, a hold of -1 that stops, sheet choice for object frames, an empty frame, and a
 * sprite without a frame table.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[Collection("Game")]
public sealed class SpriteAnimationTests {
    private readonly GameFixture fixture;

    public SpriteAnimationTests(GameFixture fixture) {
        this.fixture = fixture;
    }

    private static Sprite CharacterSprite(string animation) {
        // Only source rectangles and origins are inspected, so no texture is given.
        Sprite sprite = new Sprite(null, Rectangle.Empty);
        sprite.SetFrames(SpriteLayouts.GetCharacterFrames());
        sprite.StartRoute(RouteTable.BuildCharacterRoutes()[animation]);
        return sprite;
    }

    /// <summary>
    /// The first four numbers of a frame entry are x, y, width and height.
    /// </summary>
    private static Rectangle Frame(List<int[]> frames, int index) {
        return new Rectangle(frames[index][0], frames[index][1], frames[index][2], frames[index][3]);
    }

    [Fact]
    public void RouteHoldsEachFrameItsCountAndStartsAgainWhenItRunsOut() {
        List<int[]> frames = SpriteLayouts.GetCharacterFrames();
        Sprite sprite = CharacterSprite("Walk");
        // Walk starts on frame 6 and stays there for five updates; the sixth update moves to frame
        // 1 and takes that entry's last two numbers as the origin.
        Assert.Equal(Frame(frames, 6), sprite.GetSourceRectangle());
        for (int step = 0; step < 5; step++) {
            sprite.Update();
        }
        Assert.Equal(Frame(frames, 6), sprite.GetSourceRectangle());
        sprite.Update();
        Assert.Equal(Frame(frames, 1), sprite.GetSourceRectangle());
        Assert.Equal(new Vector2(frames[1][4], frames[1][5]), sprite.Origin);
        // By 32 updates in all, the route has wrapped back to frame 6.
        for (int step = 6; step < 32; step++) {
            sprite.Update();
        }
        Assert.Equal(Frame(frames, 6), sprite.GetSourceRectangle());
    }

    [Fact]
    public void HoldOfMinusOneStaysOnItsFrame() {
        // However many updates run, Attack ends on frame 9 and stays there.
        Sprite sprite = CharacterSprite("Attack");
        for (int step = 0; step < 500; step++) {
            sprite.Update();
        }
        Assert.Equal(Frame(SpriteLayouts.GetCharacterFrames(), 9), sprite.GetSourceRectangle());
    }

    [Fact]
    public void ObjectFramesTakeTheirSheetFromTheObjectSheetMapAndFrameMinusOneDrawsNothing() {
        // Three distinct textures, so Assert.Same can tell which sheet each route's first frame
        // selects.
        List<Texture2D> sheets = new List<Texture2D> {
            new Texture2D(fixture.Device, 1, 1), new Texture2D(fixture.Device, 1, 1), new Texture2D(fixture.Device, 1, 1)
        };
        Sprite sprite = new Sprite(sheets, Rectangle.Empty, Vector2.Zero, SpriteLayouts.GetObjectSheetMap());
        sprite.SetFrames(SpriteLayouts.GetObjectFrames());
        Dictionary<string, List<int[]>> routes = RouteTable.BuildObjectRoutes();
        sprite.StartRoute(routes["Hover"]);
        Assert.Same(sheets[0], sprite.Texture);
        sprite.StartRoute(routes["PowerPickup"]);
        Assert.Same(sheets[1], sprite.Texture);
        sprite.StartRoute(routes["Explode"]);
        Assert.Same(sheets[2], sprite.Texture);
        // The None route yields an empty source rectangle, so nothing is drawn.
        sprite.StartRoute(routes["None"]);
        Assert.True(sprite.GetSourceRectangle().IsEmpty);
    }

    [Fact]
    public void SpriteWithNoFramesShowsItsWholeTexture() {
        // With no frame table, the source rectangle is the texture's full 12 by 7 bounds.
        Sprite sprite = new Sprite { Texture = new Texture2D(fixture.Device, 12, 7) };
        sprite.Update();
        Assert.Equal(new Rectangle(0, 0, 12, 7), sprite.GetSourceRectangle());
    }
}
