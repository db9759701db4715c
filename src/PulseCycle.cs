using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal sealed class PulseCycle {
	public PulseCycle(int startX, int startY) {
		this.startX = startX;
		this.startY = startY;
		this.phase = 0;
		this.brightness = 128;
	}

	public void Step() {
		this.phase = (this.phase + 1) % 80;
		this.brightness = (int)(128.0 + (double)((this.phase > 40) ? ((80 - this.phase) * 128 / 40) : (this.phase * 128 / 40)));
	}

	public int GetStartX() {
		return this.startX;
	}

	public int GetStartY() {
		return this.startY;
	}

	public int GetBrightness() {
		return this.brightness;
	}

	private int startX;
	private int startY;
	private int phase;
	private int brightness;
}
