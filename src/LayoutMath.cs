/// <summary>
/// Eases four layout values along a half cosine over StepCount steps. Step 0 gives the screen
/// centre (half of screenWidth and screenHeight) and 1, while step 20 gives 342.5, 400 and 7.75
/// from LayoutLimits. At step 10 the cosine is 0, so each value sits halfway: result[2] is 4.375.
/// </summary>
internal sealed class LayoutMath {
    public LayoutMath() {
    }
    public static float[] LayoutLimits = new float[]{342.5f, 400f, 7.75f, 1f};
    public static int StepCount = 20;
    public static float[] InterpolateLayout(int step) {
        float[] result = new float[4];
        result[0] = (float)((1d + System.Math.Cos(Microsoft.Xna.Framework.MathHelper.Pi * step / StepCount)) * (MainGame.screenWidth / 2 - LayoutLimits[0]) / 2d + LayoutLimits[0]);
        result[1] = (float)((1d + System.Math.Cos(Microsoft.Xna.Framework.MathHelper.Pi * step / StepCount)) * (MainGame.screenHeight / 2 - LayoutLimits[1]) / 2d + LayoutLimits[1]);
        result[2] = (float)((1d + System.Math.Cos(Microsoft.Xna.Framework.MathHelper.Pi * step / StepCount)) * (1f - LayoutLimits[2]) / 2d + LayoutLimits[2]);
        result[3] = (float)((1d + System.Math.Cos(Microsoft.Xna.Framework.MathHelper.Pi * step / StepCount)) * (1f - LayoutLimits[2]) / 2d + LayoutLimits[2]);
        return result;
    }
}
