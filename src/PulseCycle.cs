/*
 * Holds a fixed width and height beside a brightness that Step moves along an 80-step triangle
 * wave between 128 and 256.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal sealed class PulseCycle {
	public PulseCycle(int width, int height) {
		this.width = width;
		this.height = height;
		this.phase = 0;
		this.brightness = 128;
	}

	public void Step() {
		this.phase = (this.phase + 1) % 80;
		// Phase 20 gives 128 + 64 = 192, phase 40 peaks at 256, and phase 60 falls back to 192.
		this.brightness = 128 + ((this.phase > 40) ? ((80 - this.phase) * 128 / 40) : (this.phase * 128 / 40));
	}

	public int GetWidth() {
		return this.width;
	}

	public int GetHeight() {
		return this.height;
	}

	public int GetBrightness() {
		return this.brightness;
	}

	private int width;
	private int height;
	private int phase;
	private int brightness;
}
