/*
 * Pins down GeometryUtil's hit-test, segment and angle-averaging helpers and LayoutMath's pause
 * layout interpolation, using small hand-made inputs.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

public sealed class GeometryAndLayoutTests {
    private static readonly Vector2[] Square = { new Vector2(0f, 0f), new Vector2(10f, 0f), new Vector2(10f, 10f), new Vector2(0f, 10f) };

    [Fact]
    public void PointInPolygonCountsInsideAndItsHorizontalEdgesButNotOutside() {
        Assert.True(GeometryUtil.PointInPolygon(5, 5, Square));
        // (5, 0) lies on the top edge and counts as inside.
        Assert.True(GeometryUtil.PointInPolygon(5, 0, Square));
        Assert.False(GeometryUtil.PointInPolygon(15, 5, Square));
        Assert.False(GeometryUtil.PointInPolygon(5, -1, Square));
    }

    [Fact]
    public void IntersectSegmentsFindsTheCrossingAndNoneForApartOrParallelSegments() {
        Assert.Equal(new Vector2(5f, 5f), Assert.Single(GeometryUtil.IntersectSegments(new Vector2(0f, 0f), new Vector2(10f, 10f), new Vector2(0f, 10f), new Vector2(10f, 0f))));
        Assert.Empty(GeometryUtil.IntersectSegments(new Vector2(0f, 0f), new Vector2(1f, 1f), new Vector2(0f, 10f), new Vector2(10f, 0f)));
        Assert.Empty(GeometryUtil.IntersectSegments(new Vector2(0f, 0f), new Vector2(10f, 0f), new Vector2(0f, 5f), new Vector2(10f, 5f)));
        // Collinear segments that overlap still report exactly one point.
        Assert.Single(GeometryUtil.IntersectSegments(new Vector2(0f, 0f), new Vector2(10f, 0f), new Vector2(5f, 0f), new Vector2(20f, 0f)));
    }

    [Fact]
    public void AverageAngleWeighsItsAnglesAcrossTheWrapAround() {
        Assert.Equal(0d, GeometryUtil.AverageAngle(new[] { -0.2f, 0.2f }, new[] { 1f, 1f }), 5);
        // 3 and -3 rad both sit near π; a wrap-aware average lands at ±π, where a plain mean would
        // give 0.
        Assert.Equal(Math.PI, Math.Abs(GeometryUtil.AverageAngle(new[] { 3f, -3f }, new[] { 1f, 1f })), 5);
        // A weight of 0.9 on 0 keeps the result nearer 0 than 1.
        Assert.True(GeometryUtil.AverageAngle(new[] { 0f, 1f }, new[] { 0.9f, 0.1f }) < 0.5d);
    }

    [Fact]
    public void PauseLayoutSlidesFromTheScreenCentreToItsLimits() {
        // Step 0 is the screen centre, at scale 1 on both axes.
        Assert.Equal(new[] { MainGame.screenWidth / 2f, MainGame.screenHeight / 2f, 1f, 1f }, LayoutMath.InterpolateLayout(0));
        float[] rest = LayoutMath.InterpolateLayout(LayoutMath.StepCount);
        Assert.Equal(LayoutMath.LayoutLimits[0], rest[0], 3);
        Assert.Equal(LayoutMath.LayoutLimits[1], rest[1], 3);
        Assert.Equal(LayoutMath.LayoutLimits[2], rest[2], 3);
        // The last step reaches the limits, with both scales at the third limit.
        Assert.Equal(LayoutMath.LayoutLimits[2], rest[3], 3);
    }
}
