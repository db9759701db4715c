/*
 * Holds a moving object's position, velocity, energy and sprite state, and turns them into a drawn
 * sprite. Update advances physics: acceleration adds to velocity, velocity times Scale moves the
 * position, and the position is clamped to the screen. SyncSprite then copies position, facing,
 * alpha, rotation and energy into the FadeSprite that Draw renders, so LoadContent must run before
 * SyncSprite or Draw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

internal class Actor
{
	protected double PositionX;

	protected double PositionY;

	protected Vector2 Velocity;

	protected double AccelerationX;

	protected double AccelerationY;

	protected bool FacingRight;

	protected bool IsLocked;

	protected int Energy;

	protected int MaxEnergy;

	protected int EnergyRegen;

	protected int DrawOffsetY;

	protected int BaseHeight;

	protected byte Alpha = byte.MaxValue;

	public int Rotation;

	protected Vector2 Scale;

	protected Sprite Animator;

	protected string CurrentAnimation;

	protected Dictionary<string, List<int[]>> Animations;

	protected FadeSprite Sprite;

	protected string TextureName;

	public Actor()
	{
		// Calling a virtual method here runs a subclass override before that subclass's own
		// constructor body has run.
		this.ResetState();
	}

	public virtual void ResetState()
	{
		PositionX = 0.0;
		PositionY = 0.0;
		Velocity = Vector2.Zero;
		AccelerationX = 0.0;
		AccelerationY = 0.0;
		FacingRight = true;
		IsLocked = false;
		Scale = Vector2.One;
	}

	public int GetX()
	{
		return (int)PositionX;
	}

	public int GetY()
	{
		return (int)PositionY;
	}

	public bool IsFacingRight()
	{
		return FacingRight;
	}

	public int GetScaledHeight()
	{
		return (int)(BaseHeight * Scale.Y);
	}

	public bool IsDepleted()
	{
		return Energy <= 0;
	}

	public virtual void Update()
	{
		UpdatePhysics();
	}

	protected virtual void UpdatePhysics()
	{
		ApplyVelocity();
		// Movement is multiplied by Scale, so at scale 2 the same velocity covers twice the
		// distance per update.
		PositionX += Velocity.X * Scale.X;
		PositionY += Velocity.Y * Scale.Y;
		PositionX = MathHelper.Clamp((float)PositionX, 0f, MainGame.screenWidth);
		// The lower bound is the scaled height, so with BaseHeight 100 and Scale.Y 1.5, PositionY
		// never falls below 150; SyncSprite subtracts this same height when placing the sprite.
		PositionY = MathHelper.Clamp((float)PositionY, GetScaledHeight(), MainGame.hudTop);
	}

	protected virtual void RegenerateEnergy()
	{
		// Energy at zero or below never regenerates. Otherwise it gains EnergyRegen up to
		// MaxEnergy, which is first raised to at least 1: 95 + 10 with a cap of 100 gives 100.
		MaxEnergy = Math.Max(MaxEnergy, 1);

		if (Energy > 0 && !IsLocked)
		{
			Energy = Math.Min(Energy + EnergyRegen, MaxEnergy);
		}

		Energy = Math.Max(Energy, 0);
	}

	protected virtual void ApplyVelocity()
	{
		Velocity.X += (float)AccelerationX;
		Velocity.Y += (float)AccelerationY;
		UpdateFacing();
	}

	protected void UpdateFacing()
	{
		// Speeds under 0.1 snap to zero, and at zero FacingRight keeps its previous value.
		if (Math.Abs(Velocity.X) < 0.1f)
		{
			Velocity.X = 0f;
		}

		if (Velocity.X > 0f)
		{
			FacingRight = true;
		}
		else if (Velocity.X < 0f)
		{
			FacingRight = false;
		}
	}

	public virtual void LoadContent(ContentManager content_manager, GraphicsDevice graphics_device)
	{
		Sprite = new FadeSprite(content_manager.Load<Texture2D>(AssetPaths.Get(-1128951611) + TextureName), new Rectangle(0, 0, 128, 128));
	}

	protected void SetAnimation(string new_state)
	{
		CurrentAnimation = new_state;
		// Throws KeyNotFoundException if the name is not a key in Animations.
		Animator.StartRoute(Animations[CurrentAnimation]);
	}

	public virtual void SyncSprite()
	{
		Sprite.Position = new Vector2((int)PositionX, (int)PositionY - GetScaledHeight() - DrawOffsetY * Scale.Y);
		Sprite.Mirrored = !IsFacingRight();
		Sprite.Color.A = Alpha;
		Sprite.SetRotation(Rotation);
		Sprite.Update(Energy, MaxEnergy);
	}

	public virtual void DrawBackground(SpriteBatch sprite_batch)
	{
	}

	public virtual void Draw(SpriteBatch sprite_batch)
	{
		Sprite.Draw(sprite_batch);
	}
}
