/*
 * Plays an intro sequence timed in Update calls: 30 frames of black, a 120-frame fade-in, then a
 * hold in which a glow pulses. After the caller calls BeginFadeOut, the camera zooms until its
 * scale reaches 10, and only then does the timer count fade-out frames. Update must run once per
 * frame to advance the timer, zoom and spin the spinner, and Draw then layers the background, the
 * sprites and a black overlay whose alpha follows the phase. Callers poll HasHeldLongEnough,
 * IsFadingOut and CanSkip to decide when to move on.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

sealed class IntroScreen
{
	/// <summary>
	/// Counted in Update calls; the hold phase starts at their sum, 30 + 120 = 150.
	/// </summary>
	private static int delayTime = 30;
	private static int fadeInTime = 120;
	private static int fadeOutTime = 30;

	protected Transform2D camera;
	protected ContentManager content;
	protected Sprite titleSprite;
	protected Sprite headerSprite;
	protected Sprite glowSprite;
	protected Sprite spinnerSprite;
	protected Sprite shadowSprite;
	protected Texture2D fadeTexture;
	/// <summary>
	/// Means time since the screen started until BeginFadeOut resets it to 0; after that it counts
	/// fade-out frames.
	/// </summary>
	protected int timer;
	protected bool fadingOut;
	protected Effect shader;
	protected RenderTarget2D renderTarget;
	/// <summary>
	/// Flips on every Draw, so the offscreen header and shadow pass runs only on every other frame.
	/// </summary>
	private bool drawGlow;

	public IntroScreen( ContentManager content, RenderTarget2D rt )
	{
		camera = new Transform2D( MainGame.screenWidth, MainGame.screenHeight, Vector2.Zero );
		// The origin sits at y 620, near the spinner, so the fade-out zoom grows around that
		// point.
		camera.Position = camera.Origin = new Vector2( MainGame.screenWidth / 2, 620f );
		camera.SetScale( Vector2.One );
		this.content = content;
		titleSprite = new Sprite();
		var titleTexture = content.Load<Texture2D>( AssetPaths.Get( -1128951171 ) );
		titleSprite.Texture = titleTexture;
		titleSprite.Position = new Vector2( MainGame.screenWidth / 2, 192f );
		titleSprite.Origin = new Vector2( titleTexture.Width / 2, titleTexture.Height / 2 );
		headerSprite = new Sprite();
		var headerTexture = content.Load<Texture2D>( AssetPaths.Get( -1128951231 ) );
		headerSprite.Texture = headerTexture;
		headerSprite.Position = new Vector2( MainGame.screenWidth / 2, 0f );
		headerSprite.Origin = new Vector2( headerTexture.Width / 2, 0f );
		glowSprite = new Sprite();
		var glowTexture = content.Load<Texture2D>( AssetPaths.Get( -1128951216 ) );
		glowSprite.Texture = glowTexture;
		glowSprite.Position = new Vector2( MainGame.screenWidth / 2, 336f );
		glowSprite.Origin = new Vector2( glowTexture.Width / 2, glowTexture.Height / 2 );
		glowSprite.Scale = new Vector2( 0.6f );
		spinnerSprite = new Sprite();
		var spinnerTexture = content.Load<Texture2D>( AssetPaths.Get( -1128950878 ) );
		spinnerSprite.Texture = spinnerTexture;
		spinnerSprite.Position = new Vector2( MainGame.screenWidth / 2, 640f );
		spinnerSprite.Origin = new Vector2( spinnerTexture.Width / 2, spinnerTexture.Height / 2 );
		shadowSprite = new Sprite();
		var shadowTexture = content.Load<Texture2D>( AssetPaths.Get( -1128950858 ) );
		shadowSprite.Texture = shadowTexture;
		shadowSprite.Position = new Vector2( MainGame.screenWidth / 2, 640f );
		shadowSprite.Origin = new Vector2( shadowTexture.Width / 2, shadowTexture.Height / 2 );
		fadeTexture = content.Load<Texture2D>( AssetPaths.Get( -1128950911 ) );
		shader = content.Load<Effect>( AssetPaths.Get( -1128950892 ) );
		shader.CurrentTechnique = shader.Techniques[AssetPaths.Get( -1128950885 )];
		shader.Parameters[AssetPaths.Get( -1128950806 )].SetValue( new Vector2( 0.5f, 0.8888889f ) );
		renderTarget = rt;
	}

	public bool IsFadingOut()
	{
		return fadingOut;
	}

	public bool HasHeldLongEnough()
	{
		// True once timer reaches 150, which is when the fade-in overlay stops being drawn.
		if ( timer < delayTime + fadeInTime )
			return false;
		return true;
	}

	public void SkipToHold()
	{
		// Jumps straight to the start of the hold, where the glow brightness is 0 and then begins
		// to pulse.
		timer = delayTime + fadeInTime;
	}

	public void BeginFadeOut()
	{
		fadingOut = true;
		// Update does not advance the timer again until the camera zoom reaches 10.
		timer = 0;
	}

	public bool CanSkip()
	{
		// Needs the zoom to finish and then 31 more Update calls, because the check is timer > 30.
		return fadingOut && timer > fadeOutTime;
	}

	public void Update()
	{
		AudioBank.PlayMusic( AssetPaths.Get( -1128950842 ) );
		if ( fadingOut )
		{
			// Fades by 8 per frame and clamps at 0, so a fully opaque title takes 32 frames to
			// vanish.
			titleSprite.Tint.A = (byte)Math.Max( titleSprite.Tint.A - 8, 0 );
			headerSprite.Tint.A = titleSprite.Tint.A;
			if ( camera.GetScale().X < 10f )
			{
				// Each step multiplies the scale by 1 + 0.002·s⁴, so the zoom speeds up: at s=1 it
				// grows by 0.2%, and at s=2 it reaches 2.064.
				camera.SetScale( camera.GetScale() + camera.GetScale() * (float)Math.Pow( camera.GetScale().X, 4d ) * 0.002f );
			}
			else
				++timer;
		}
		else
			++timer;
		spinnerSprite.SetRotation( spinnerSprite.GetRotation() + 0.0005f );
		// Copies the spinner's angle so the shadow turns in step with it.
		shadowSprite.SetRotation( spinnerSprite.GetRotation() );
	}

	public void Draw( GraphicsDevice device, SpriteBatch sb, RenderTarget2D original )
	{
		sb.Begin( SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera.BuildMatrix() );
		sb.Draw( fadeTexture, new Rectangle( 0, 0, MainGame.screenWidth, MainGame.screenHeight ), Color.White );
		sb.End();

		if ( drawGlow )
		{
			// In the hold, t = timer − 150 gives (1 − cos(t/10))·128. That is 0 at t=0 and reaches
			// the 255 clamp near t≈31, so one pulse lasts about 63 frames.
			var brightness = fadingOut ? 0 :
				timer - delayTime < fadeInTime ? 0 :
				Math.Min( 255, (int)( ( 1f - (float)Math.Cos( ( timer - ( delayTime + fadeInTime ) ) / 10f ) ) * 128f ) );
			glowSprite.Tint = new Color( brightness, brightness, brightness, brightness );
			// Header and shadow go to a target cleared to transparent. That target is then drawn
			// onto original with no camera matrix, because the transform was already applied.
			device.SetRenderTarget( renderTarget );
			device.Clear( Color.Transparent );
			sb.Begin( SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera.BuildMatrix() );
			headerSprite.Draw( sb );
			shadowSprite.Draw( sb );
			sb.End();

			device.SetRenderTarget( original );
			sb.Begin( SpriteSortMode.Deferred, BlendState.AlphaBlend );
			sb.Draw( renderTarget, Vector2.Zero, Color.White );
			sb.End();
		}

		sb.Begin( SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera.BuildMatrix() );
		titleSprite.Draw( sb );
		glowSprite.Draw( sb );
		spinnerSprite.Draw( sb );
		sb.End();

		drawGlow = !drawGlow;

		sb.Begin( SpriteSortMode.Deferred, BlendState.AlphaBlend );
		if ( fadingOut )
		{
			// Alpha is (scale − 1)/4, which is 0 at scale 1 and fully black from scale 5, where
			// the Color constructor clamps it.
			sb.Draw( fadeTexture, new Rectangle( 0, 0, MainGame.screenWidth, MainGame.screenHeight ), new Color( 0f, 0f, 0f, ( camera.GetScale().X - 1f ) / 4f ) );
		}
		else if ( timer < delayTime )
		{
			sb.Draw( fadeTexture, new Rectangle( 0, 0, MainGame.screenWidth, MainGame.screenHeight ), new Color( 0f, 0f, 0f, 1f ) );
		}
		else if ( timer - delayTime < fadeInTime )
		{
			// Alpha drops from 1 at timer 30 toward 1/120 at timer 149.
			sb.Draw( fadeTexture, new Rectangle( 0, 0, MainGame.screenWidth, MainGame.screenHeight ), new Color( 0f, 0f, 0f, (float)( fadeInTime - ( timer - delayTime ) ) / fadeInTime ) );
		}
		sb.End();
	}

	public void Unload()
	{
		// Unloads every asset loaded through the given content manager, including assets loaded
		// through it elsewhere.
		content.Unload();
	}
}
