using System;
using GameContext;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Draws the 2D overlay each frame on top of the scene. It switches between additive and
/// alpha-blended SpriteBatch passes, so moving a block to another pass changes both how it blends
/// and what it layers over.
/// </summary>
public sealed class GameRenderer : DrawableGameComponent
{
	public GameRenderer(Game g) : base(g)
	{
		if (g == null)
		{
			// The component cannot work without its Game, so a null one is rejected at
			// construction.
			throw new ArgumentNullException(StringTable.GetString(-1576636042));
		}
	}

	protected override void LoadContent()
	{
		// The batch is made here and not in the constructor because the GraphicsDevice only exists
		// once content loading starts.
		this.spriteBatch = new SpriteBatch(base.GraphicsDevice);
	}

	public override void Draw(GameTime g)
	{
		this.pulse = (float)Math.Sin((double)MathHelper.ToRadians((float)(MainGame.LoopCount * 10)));
		this.pulse = this.pulse / 2f + 0.5f;
		// First pass is additive: a soft glow behind each live pickup, turned by Life*3 degrees so
		// it spins as Life changes.
		this.spriteBatch.Begin(SpriteBlendMode.Additive);
		int i;
		for (i = 0; i < 20; i++)
		{
			if (MainGame.Levels.Items[i].Life > 0)
			{
				this.spriteBatch.Draw(MainGame.GlowTexture, new Vector2((float)((int)MainGame.Levels.Items[i].Position.X), (float)((int)MainGame.Levels.Items[i].Position.Y)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(90, 90, 180), MathHelper.ToRadians((float)(MainGame.Levels.Items[i].Life * 3)), new Vector2(64f, 64f), 0.8f, SpriteEffects.None, 1f);
			}
		}
		this.spriteBatch.End();
		// Alpha-blended pass for the pickup sprites themselves, so they sit on top of their
		// additive glows.
		this.spriteBatch.Begin();
		Rectangle rectangle = new Rectangle(0, 0, 128, 128);
		int j;
		for (j = 0; j < 20; j++)
		{
			if (MainGame.Levels.Items[j].Life > 0)
			{
				// Kinds 0-6 pick a 128x128 cell in a two-column sheet, e.g. Kind 3 -> (128,128),
				// Kind 6 -> (0,384). Any other Kind reuses the rectangle left from the previous
				// item.
				if (MainGame.Levels.Items[j].Kind == 0)
				{
					rectangle = new Rectangle(0, 0, 128, 128);
				}
				if (MainGame.Levels.Items[j].Kind == 1)
				{
					rectangle = new Rectangle(128, 0, 128, 128);
				}
				if (MainGame.Levels.Items[j].Kind == 2)
				{
					rectangle = new Rectangle(0, 128, 128, 128);
				}
				if (MainGame.Levels.Items[j].Kind == 3)
				{
					rectangle = new Rectangle(128, 128, 128, 128);
				}
				if (MainGame.Levels.Items[j].Kind == 4)
				{
					rectangle = new Rectangle(0, 256, 128, 128);
				}
				if (MainGame.Levels.Items[j].Kind == 5)
				{
					rectangle = new Rectangle(128, 256, 128, 128);
				}
				if (MainGame.Levels.Items[j].Kind == 6)
				{
					rectangle = new Rectangle(0, 384, 128, 128);
				}
				// Above 300 Life the pickup is always shown. From 181 to 300 it is hidden when
				// Lives%15 <= 4, and at 180 or less when Lives%7 <= 2, so it blinks faster as it
				// runs out.
				if (MainGame.Levels.Items[j].Life > 300)
				{
					this.spriteBatch.Draw(MainGame.Input.ItemTexture, new Vector2((float)((int)MainGame.Levels.Items[j].Position.X), (float)((int)MainGame.Levels.Items[j].Position.Y)), new Rectangle?(rectangle), Color.White, 0f, new Vector2(64f, 64f), 0.7f + MainGame.SinDegreesInt(MainGame.Lives * 10) * 0.04f, SpriteEffects.None, 1f);
				}
				else if (MainGame.Levels.Items[j].Life > 180)
				{
					if (MainGame.Lives % 15 > 4)
					{
						this.spriteBatch.Draw(MainGame.Input.ItemTexture, new Vector2((float)((int)MainGame.Levels.Items[j].Position.X), (float)((int)MainGame.Levels.Items[j].Position.Y)), new Rectangle?(rectangle), Color.White, 0f, new Vector2(64f, 64f), 0.7f + MainGame.SinDegreesInt(MainGame.Lives * 10) * 0.04f, SpriteEffects.None, 1f);
					}
				}
				else if (MainGame.Lives % 7 > 2)
				{
					this.spriteBatch.Draw(MainGame.Input.ItemTexture, new Vector2((float)((int)MainGame.Levels.Items[j].Position.X), (float)((int)MainGame.Levels.Items[j].Position.Y)), new Rectangle?(rectangle), Color.White, 0f, new Vector2(64f, 64f), 0.7f + MainGame.SinDegreesInt(MainGame.Lives * 10) * 0.04f, SpriteEffects.None, 1f);
				}
			}
		}
		if (MainGame.CurrentMode == MainGame.GameMode.Playing)
		{
			for (int k = 0; k < 2048; k++)
			{
				if (MainGame.Enemies.Shots[k].Active > 0 && MainGame.Enemies.Shots[k].Age > 0 && MainGame.Enemies.Shots[k].Kind == 1)
				{
					// Large shots are opaque until their last 20 frames, then fade linearly. For
					// example Age = Lifetime-10 gives alpha 10/20 = 0.5.
					if (MainGame.Enemies.Shots[k].Age < MainGame.Enemies.Shots[k].Lifetime - 20)
					{
						this.spriteBatch.Draw(MainGame.LargeShotTexture, new Vector2(MainGame.Enemies.Shots[k].Position.X - 64f, MainGame.Enemies.Shots[k].Position.Y - 64f), Color.White);
					}
					else
					{
						float alpha = (float)(MainGame.Enemies.Shots[k].Lifetime - (float)MainGame.Enemies.Shots[k].Age) / 20f;
						this.spriteBatch.Draw(MainGame.LargeShotTexture, new Vector2(MainGame.Enemies.Shots[k].Position.X - 64f, MainGame.Enemies.Shots[k].Position.Y - 64f), new Color(new Vector4(1f, 1f, 1f, alpha)));
					}
				}
			}
		}
		// Back to additive for the bomb, lasers, explosions and shockwaves below.
		this.spriteBatch.End();
		this.spriteBatch.Begin(SpriteBlendMode.Additive);
		if (MainGame.Input2.BombTimer > 0)
		{
			// Bomb glows next to the player fade with BombTimer/25 (25 -> 1.0, 5 -> 0.2). When
			// GaugeB > 0 the single right-hand glow becomes two glows, 30 px above and below.
			if (MainGame.Input2.GaugeC > 0)
			{
				this.spriteBatch.Draw(MainGame.GlowTexture, new Vector2((float)((int)MainGame.EffectPool.PlayerPosition.X - 30), (float)((int)MainGame.EffectPool.PlayerPosition.Y)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Input2.BombTimer / 25f), 0f, new Vector2(64f, 64f), 1f, SpriteEffects.None, 1f);
			}
			if (MainGame.Input2.GaugeB > 0)
			{
				this.spriteBatch.Draw(MainGame.GlowTexture, new Vector2((float)((int)MainGame.EffectPool.PlayerPosition.X + 30), (float)((int)MainGame.EffectPool.PlayerPosition.Y + 30)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Input2.BombTimer / 25f), 0f, new Vector2(64f, 64f), 1f, SpriteEffects.None, 1f);
				this.spriteBatch.Draw(MainGame.GlowTexture, new Vector2((float)((int)MainGame.EffectPool.PlayerPosition.X + 30), (float)((int)MainGame.EffectPool.PlayerPosition.Y - 30)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Input2.BombTimer / 25f), 0f, new Vector2(64f, 64f), 1f, SpriteEffects.None, 1f);
			}
			else
			{
				this.spriteBatch.Draw(MainGame.GlowTexture, new Vector2((float)((int)MainGame.EffectPool.PlayerPosition.X + 30), (float)((int)MainGame.EffectPool.PlayerPosition.Y)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Input2.BombTimer / 25f), 0f, new Vector2(64f, 64f), 1f, SpriteEffects.None, 1f);
			}
		}
		for (int l = 0; l < 150; l++)
		{
			if (MainGame.Scoring.Lasers[l].Active > 0)
			{
				if (MainGame.Scoring.Lasers[l].Kind == 0)
				{
					this.spriteBatch.Draw(MainGame.LaserTexture, new Vector2(MainGame.Scoring.Lasers[l].Position.X - 32f, MainGame.Scoring.Lasers[l].Position.Y - 8f), Color.White);
					if (MainGame.Scoring.Lasers[l].Flicker == 1)
					{
						int frame = 0;
						// While paused the flicker stays on frame 0, so the frozen image does not
						// keep changing. Next(6) keeps the index within the six flicker textures.
						if (!MainGame.IsPaused)
						{
							frame = MainGame.RandomSource.Next(6);
						}
						this.spriteBatch.Draw(MainGame.FlickerTextures[frame], new Rectangle((int)MainGame.Scoring.Lasers[l].Position.X - 60, (int)MainGame.Scoring.Lasers[l].Position.Y - 64, 200, 128), new Rectangle?(new Rectangle(0, 0, 256, 128)), Color.White);
					}
				}
				if (MainGame.Scoring.Lasers[l].Kind == 1)
				{
					// Beam height is 32 + (1 - cos(BombTimer*4.5°))*150, e.g. BombTimer 20 -> 182
					// px and 40 -> 332 px. Half the height is subtracted from Y so the beam grows
					// evenly about its centre.
					this.spriteBatch.Draw(MainGame.BeamTexture, new Rectangle((int)MainGame.Scoring.Lasers[l].Position.X - 128, (int)MainGame.Scoring.Lasers[l].Position.Y - (32 + (int)((1.0 - Math.Cos((double)MathHelper.ToRadians((float)((float)MainGame.Input2.BombTimer * 4.5f)))) * 150.0)) / 2, 256, 32 + (int)((1.0 - Math.Cos((double)MathHelper.ToRadians((float)((float)MainGame.Input2.BombTimer * 4.5f)))) * 150.0)), Color.White);
				}
				if (MainGame.Scoring.Lasers[l].Kind == 2)
				{
					// The Y direction is negated in Atan2 because screen Y grows downward, while
					// DirectionY appears to be taken with Y growing upward.
					this.spriteBatch.Draw(MainGame.LaserTexture, new Rectangle((int)MainGame.Scoring.Lasers[l].Position.X, (int)MainGame.Scoring.Lasers[l].Position.Y, 200, 128), new Rectangle?(new Rectangle(0, 0, 256, 128)), Color.White, (float)Math.Atan2((double)(-(double)MainGame.Scoring.Lasers[l].DirectionY), (double)MainGame.Scoring.Lasers[l].DirectionX), Vector2.Zero, SpriteEffects.None, 1f);
					if (MainGame.Scoring.Lasers[l].Flicker == 1)
					{
						int frame = 0;
						if (!MainGame.IsPaused)
						{
							frame = MainGame.RandomSource.Next(6);
						}
						this.spriteBatch.Draw(MainGame.FlickerTextures[frame], new Rectangle((int)MainGame.Scoring.Lasers[l].Position.X, (int)MainGame.Scoring.Lasers[l].Position.Y, 200, 128), new Rectangle?(new Rectangle(0, 0, 256, 128)), Color.White, (float)Math.Atan2((double)(-(double)MainGame.Scoring.Lasers[l].DirectionY), (double)MainGame.Scoring.Lasers[l].DirectionX), new Vector2(128f, 64f), SpriteEffects.None, 1f);
					}
				}
			}
		}
		// Counts the blasts already drawn this frame. Each later blast is made 3 alpha steps
		// fainter, so stacked explosions do not saturate under additive blending.
		int blastCount = 0;
		for (int m = 0; m < 200; m++)
		{
			if (MainGame.Level.Blasts[m].Active > 0 && MainGame.Level.Blasts[m].Timer > 0)
			{
				// Ring size is cos(Timer*3°)*360, so it reaches 0 at Timer 30. The alpha byte
				// Timer*3 wraps once Timer passes 85.
				this.spriteBatch.Draw(MainGame.RingTexture, new Rectangle((int)MainGame.Level.Blasts[m].Position.X, (int)MainGame.Level.Blasts[m].Position.Y, (int)(Math.Cos((double)MathHelper.ToRadians((float)(MainGame.Level.Blasts[m].Timer * 3))) * 360.0), (int)(Math.Cos((double)MathHelper.ToRadians((float)(MainGame.Level.Blasts[m].Timer * 3))) * 360.0)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)(MainGame.Level.Blasts[m].Timer * 3)), 0f, new Vector2(64f, 64f), SpriteEffects.None, 0f);
				float blastAlpha = 0f;
				blastAlpha = (float)(MainGame.Level.Blasts[m].Timer * 2 - blastCount * 3);
				blastAlpha = MathHelper.Clamp(blastAlpha, 0f, 255f);
				// Blast size is (360 - Timer²/5)*2, e.g. Timer 0 -> 720 px and Timer 40 -> 80 px,
				// so the blast shrinks as Timer counts down.
				this.spriteBatch.Draw(MainGame.BlastTexture, new Rectangle((int)MainGame.Level.Blasts[m].Position.X, (int)MainGame.Level.Blasts[m].Position.Y, (360 - MainGame.Level.Blasts[m].Timer * MainGame.Level.Blasts[m].Timer / 5) * 2, (360 - MainGame.Level.Blasts[m].Timer * MainGame.Level.Blasts[m].Timer / 5) * 2), new Rectangle?(new Rectangle(0, 0, 256, 256)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)blastAlpha), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
				blastCount++;
			}
		}
		// The boss burst stacks three shockwaves with different windows (<90, <170, <110) and
		// growth rates (15, 30, 50 px per frame). Each starts at its own time and they overlap.
		// For example at BurstTimer 80 the first ring is (91-80)*15 = 165 px.
		if (MainGame.Hud.Bosses[0].BurstTimer > 0 && MainGame.Hud.Bosses[0].BurstTimer < 90)
		{
			this.spriteBatch.Draw(MainGame.ShockwaveTexture, new Rectangle((int)MainGame.Hud.Bosses[0].Position.X, (int)MainGame.Hud.Bosses[0].Position.Y, (91 - MainGame.Hud.Bosses[0].BurstTimer) * 15, (91 - MainGame.Hud.Bosses[0].BurstTimer) * 15), new Rectangle?(new Rectangle(0, 0, 512, 512)), new Color(255f, 255f, 255f, (float)((byte)(MainGame.Hud.Bosses[0].BurstTimer * 2) + 128)), 0f, new Vector2(256f, 256f), SpriteEffects.None, 0f);
			this.spriteBatch.Draw(MainGame.BlastTexture, new Rectangle((int)MainGame.Hud.Bosses[0].Position.X, (int)MainGame.Hud.Bosses[0].Position.Y, 720 - MainGame.Hud.Bosses[0].BurstTimer * MainGame.Hud.Bosses[0].BurstTimer / 5, 720 - MainGame.Hud.Bosses[0].BurstTimer * MainGame.Hud.Bosses[0].BurstTimer / 5), new Rectangle?(new Rectangle(0, 0, 256, 256)), new Color(255f, 255f, 255f, (float)((byte)(MainGame.Hud.Bosses[0].BurstTimer * 2) + 128)), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
		}
		if (MainGame.Hud.Bosses[0].BurstTimer > 0 && MainGame.Hud.Bosses[0].BurstTimer < 170)
		{
			this.spriteBatch.Draw(MainGame.ShockwaveTexture, new Rectangle((int)MainGame.Hud.Bosses[0].Position.X, (int)MainGame.Hud.Bosses[0].Position.Y, (171 - MainGame.Hud.Bosses[0].BurstTimer) * 30, (171 - MainGame.Hud.Bosses[0].BurstTimer) * 30), new Rectangle?(new Rectangle(0, 0, 512, 512)), new Color(255f, 255f, 255f, (float)((byte)(MainGame.Hud.Bosses[0].BurstTimer * 2) + 64)), 0f, new Vector2(256f, 256f), SpriteEffects.None, 0f);
		}
		if (MainGame.Hud.Bosses[0].BurstTimer > 0 && MainGame.Hud.Bosses[0].BurstTimer < 110)
		{
			this.spriteBatch.Draw(MainGame.ShockwaveTexture, new Rectangle((int)MainGame.Hud.Bosses[0].Position.X, (int)MainGame.Hud.Bosses[0].Position.Y, (111 - MainGame.Hud.Bosses[0].BurstTimer) * 50, (111 - MainGame.Hud.Bosses[0].BurstTimer) * 50), new Rectangle?(new Rectangle(0, 0, 512, 512)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)(MainGame.Hud.Bosses[0].BurstTimer * 2)), 0f, new Vector2(256f, 256f), SpriteEffects.None, 0f);
		}
		if (MainGame.Input2.BombTimer > 0)
		{
			// Player bomb: a tinted ring and blast of the same form as the blasts above. The blast
			// shrinks from 520 px at BombTimer 0 to 20 px at BombTimer 55.
			this.spriteBatch.Draw(MainGame.RingTexture, new Rectangle((int)MainGame.EffectPool.PlayerPosition.X, (int)MainGame.EffectPool.PlayerPosition.Y, (int)(Math.Cos((double)MathHelper.ToRadians((float)(MainGame.Input2.BombTimer * 3))) * 360.0), (int)(Math.Cos((double)MathHelper.ToRadians((float)(MainGame.Input2.BombTimer * 3))) * 360.0)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(85, 145, byte.MaxValue, (byte)(MainGame.Input2.BombTimer * 4)), 0f, new Vector2(64f, 64f), SpriteEffects.None, 0f);
			this.spriteBatch.Draw(MainGame.BlastTexture, new Rectangle((int)MainGame.EffectPool.PlayerPosition.X, (int)MainGame.EffectPool.PlayerPosition.Y, (260 - MainGame.Input2.BombTimer * MainGame.Input2.BombTimer / 5) * 2, (260 - MainGame.Input2.BombTimer * MainGame.Input2.BombTimer / 5) * 2), new Rectangle?(new Rectangle(0, 0, 256, 256)), new Color(85, 145, byte.MaxValue, (byte)(MainGame.Input2.BombTimer * 2)), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
		}
		// Boss wave blast size is 900 - WaveTimer²/9, e.g. WaveTimer 0 -> 900 px and 60 -> 500 px.
		if (MainGame.Hud.Bosses[0].Active > 0 && MainGame.Hud.Bosses[0].WaveTimer < 90)
		{
			this.spriteBatch.Draw(MainGame.ShockwaveTexture, new Rectangle((int)MainGame.Hud.Bosses[0].Position.X, (int)MainGame.Hud.Bosses[0].Position.Y, (91 - MainGame.Hud.Bosses[0].WaveTimer) * 20, (91 - MainGame.Hud.Bosses[0].WaveTimer) * 20), new Rectangle?(new Rectangle(0, 0, 512, 512)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)(MainGame.Hud.Bosses[0].WaveTimer * 2)), 0f, new Vector2(256f, 256f), SpriteEffects.None, 0f);
			this.spriteBatch.Draw(MainGame.BlastTexture, new Rectangle((int)MainGame.Hud.Bosses[0].Position.X, (int)MainGame.Hud.Bosses[0].Position.Y, 900 - MainGame.Hud.Bosses[0].WaveTimer * MainGame.Hud.Bosses[0].WaveTimer / 9, 900 - MainGame.Hud.Bosses[0].WaveTimer * MainGame.Hud.Bosses[0].WaveTimer / 9), new Rectangle?(new Rectangle(0, 0, 256, 256)), new Color(255f, 255f, 255f, (float)((byte)(MainGame.Hud.Bosses[0].WaveTimer * 2) + 128)), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
		}
		if (MainGame.CurrentMode == MainGame.GameMode.Playing)
		{
			// On the special date the particles are drawn as large tinted orbs in place of the
			// usual particle sprite.
			if (MainGame.LaunchDay == MainGame.SpecialDay)
			{
				for (int n = 0; n < MainGame.EffectCount; n++)
				{
					if (MainGame.Effects[n].LifeTime > 0f)
					{
						// Projects each 3D effect position to screen space so it can be drawn with
						// the 2D batch.
						this.projected = MainGame.Camera.Viewport.Project(MainGame.Effects[n].Position, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.World);
						// Every particle fades as the total count grows: 1 - 0.0008*EffectCount,
						// so at 1250 effects the alpha is 0 and they vanish.
						this.spriteBatch.Draw(MainGame.OrbTexture, new Vector2(this.projected.X, this.projected.Y), new Rectangle?(new Rectangle(0, 0, 64, 64)), new Color(0.2f, 0.1f, 0.2f, 1f - 0.0008f * (float)MainGame.EffectCount), 0f, new Vector2(32f, 32f), 4f, SpriteEffects.None, 1f);
					}
				}
			}
			else
			{
				for (int p = 0; p < MainGame.EffectCount; p++)
				{
					if (MainGame.Effects[p].LifeTime > 0f)
					{
						this.projected = MainGame.Camera.Viewport.Project(MainGame.Effects[p].Position, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.World);
						this.spriteBatch.Draw(MainGame.ParticleTexture, new Vector2(this.projected.X - 16f, this.projected.Y - 16f), new Color(1f, 1f, 1f, 1f - 0.0008f * (float)MainGame.EffectCount));
					}
				}
			}
		}
		if (MainGame.CurrentMode == MainGame.GameMode.Playing && MainGame.Input2.ChargeTimer > 0 && MainGame.EffectPool.PlayerHealth > 0)
		{
			this.spriteBatch.Draw(MainGame.OrbTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X, MainGame.EffectPool.PlayerPosition.Y), new Rectangle?(new Rectangle(0, 0, 64, 64)), new Color(155, 105, 50), 0f, new Vector2(32f, 32f), 3f, SpriteEffects.None, 1f);
		}
		if (MainGame.CurrentMode == MainGame.GameMode.Playing)
		{
			if (MainGame.EffectPool.PlayerHealth > 0)
			{
				Color color = Color.White;
				// Each energy segment is 208 units at 7.5°, so 10000 energy gives 48 segments, a
				// full 360° ring. Below 5000 the ring is dim grey.
				if (MainGame.Input2.Energy < 5000)
				{
					for (int segment = 0; segment < MainGame.Input2.Energy / 208; segment++)
					{
						this.spriteBatch.Draw(MainGame.EnergyBarTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X, MainGame.EffectPool.PlayerPosition.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), new Color(80, 80, 80), MathHelper.ToRadians((float)((float)segment * 7.5f)), Vector2.Zero, 1f, SpriteEffects.None, 1f);
					}
				}
				else if (MainGame.Input2.Energy == 10000)
				{
					color = MainGame.SineGrayColor(MainGame.Lives * 10);
					for (int segment = 0; segment < MainGame.Input2.Energy / 208; segment++)
					{
						this.spriteBatch.Draw(MainGame.EnergyBarTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X, MainGame.EffectPool.PlayerPosition.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), color, MathHelper.ToRadians((float)((float)segment * 7.5f)), Vector2.Zero, 1f, SpriteEffects.None, 1f);
					}
				}
				else
				{
					for (int segment = 0; segment < MainGame.Input2.Energy / 208; segment++)
					{
						// Between 5000 and 9999 the first 25 segments (5200 energy) pulse and the
						// rest stay grey.
						if (segment < 25)
						{
							color = MainGame.SineGrayColor(MainGame.Lives * 10);
						}
						else
						{
							color = new Color(80, 80, 80);
						}
						this.spriteBatch.Draw(MainGame.EnergyBarTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X, MainGame.EffectPool.PlayerPosition.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), color, MathHelper.ToRadians((float)((float)segment * 7.5f)), Vector2.Zero, 1f, SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Input2.ChargeTimer == 0)
				{
					if (MainGame.Input2.Charge >= 10000)
					{
						color = MainGame.SineGrayColor(MainGame.Lives * 32);
					}
					else
					{
						color = new Color(50, 50, 50);
					}
					// Each charge segment is 83 units at 3°, so 10000 charge gives 120 segments,
					// one full ring. The ring pulses only when charge is full.
					for (int segment = 0; segment < MainGame.Input2.Charge / 83; segment++)
					{
						this.spriteBatch.Draw(MainGame.ChargeBarTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X, MainGame.EffectPool.PlayerPosition.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), color, MathHelper.ToRadians((float)((float)segment * 3)), Vector2.Zero, 1f, SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Input2.ChargeTimer > 0)
				{
					float barScale = 1.7f;
					if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
					{
						// While charging, the bar keeps scale 1.7 until ChargeTimer passes 90 +
						// MissCount*60. It then grows 0.63 per frame, e.g. 10 frames past the
						// threshold -> 6.3.
						if ((float)MainGame.Input2.ChargeTimer > 90f + (float)MainGame.MissCount * 60f)
						{
							barScale = 0.63f * (float)(MainGame.Input2.ChargeTimer - (90 + MainGame.MissCount * 60));
						}
					}
					else if (MainGame.Input2.ChargeTimer > 150)
					{
						barScale = 0.63f * (float)(MainGame.Input2.ChargeTimer - 150);
					}
					for (int segment = 0; segment < 120; segment++)
					{
						// Segment s shows once ChargeTimer/(120 + MissCount*60) > s/120. With
						// MissCount 0 all 120 segments show after 120 frames, and each miss adds
						// 60 frames.
						if ((float)MainGame.Input2.ChargeTimer / ((float)(180 + MainGame.MissCount * 60 - 60)) > (float)segment / 120f)
						{
							this.spriteBatch.Draw(MainGame.ChargeBarTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X, MainGame.EffectPool.PlayerPosition.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), color, MathHelper.ToRadians((float)((float)segment * 3)), Vector2.Zero, barScale, SpriteEffects.None, 1f);
						}
					}
				}
			}
			if (MainGame.Save.showrank && MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
			{
				// Rank is capped at 4999 here, and this writes back to the game state. The gauge
				// shows only Rank%1000, at 33 per 12° segment: 2450 -> 450/33 = 13 segments, and
				// at most 30 segments (360°).
				if (MainGame.Input2.Rank >= 5000)
				{
					MainGame.Input2.Rank = 4999;
				}
				for (int segment = 0; segment < MainGame.Input2.Rank % 1000 / 33; segment++)
				{
					this.spriteBatch.Draw(MainGame.RankBarTexture, new Vector2(1100f, 600f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 80, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 12f) - 90f), new Vector2(0f, 8f), 1f, SpriteEffects.None, 1f);
				}
			}
			if (MainGame.Save.showrank && MainGame.ScoreDisplayMode == MainGame.FillState.Full)
			{
				// Multiplier is capped at 16 in the game state. That gives at most 32 segments at
				// 9.6°, about 307°.
				if (MainGame.Input2.Multiplier > 16f)
				{
					MainGame.Input2.Multiplier = 16f;
				}
				for (int segment = 0; segment < MainGame.Input2.Multiplier * 2f; segment++)
				{
					this.spriteBatch.Draw(MainGame.RankBarTexture, new Vector2(1110f, 600f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 80, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 9.6f) - 150f), new Vector2(0f, 8f), new Vector2(1f, 0.7f), SpriteEffects.None, 1f);
				}
				// The two thin rings show the first and second-and-third decimal places of the
				// multiplier. For 2.37 the first loop runs while segment < 18.5 (19 segments) and
				// the second while segment < 35 (35 segments).
				for (int segment = 0; segment < MainGame.Input2.Multiplier * 100f % 100f / 2f; segment++)
				{
					this.spriteBatch.Draw(MainGame.ThinBarTexture, new Vector2(1110f, 600f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 6f) - 150f), new Vector2(0f, 8f), new Vector2(1f, 0.4f), SpriteEffects.None, 1f);
				}
				for (int segment = 0; segment < MainGame.Input2.Multiplier * 1000f % 100f / 2f; segment++)
				{
					this.spriteBatch.Draw(MainGame.ThinBarTexture, new Vector2(1110f, 600f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 6f) - 150f), new Vector2(0f, 8f), new Vector2(0.85f, 0.3f), SpriteEffects.None, 1f);
				}
			}
			if (MainGame.Save.showscore && MainGame.ScoreDisplayMode == MainGame.FillState.Full)
			{
				if (MainGame.Input2.GaugeA > 0)
				{
					// Each score gauge uses 8 units per 7.2° segment, so 400 fills the 50-segment
					// ring. Values below 8 draw nothing.
					for (int segment = 0; segment < MainGame.Input2.GaugeA / 8; segment++)
					{
						this.spriteBatch.Draw(MainGame.ThinBarTexture, new Vector2(130f, 620f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 7.2f) - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Input2.GaugeB > 0)
				{
					for (int segment = 0; segment < MainGame.Input2.GaugeB / 8; segment++)
					{
						this.spriteBatch.Draw(MainGame.ThinBarTexture, new Vector2(240f, 620f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 7.2f) - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Input2.GaugeC > 0)
				{
					for (int segment = 0; segment < MainGame.Input2.GaugeC / 8; segment++)
					{
						this.spriteBatch.Draw(MainGame.ThinBarTexture, new Vector2(350f, 620f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 7.2f) - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Input2.GaugeD > 0)
				{
					for (int segment = 0; segment < MainGame.Input2.GaugeD / 8; segment++)
					{
						this.spriteBatch.Draw(MainGame.ThinBarTexture, new Vector2(460f, 620f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 7.2f) - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Input2.GaugeE > 0)
				{
					for (int segment = 0; segment < MainGame.Input2.GaugeE / 8; segment++)
					{
						this.spriteBatch.Draw(MainGame.ThinBarTexture, new Vector2(570f, 620f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.Input.HudColor, MathHelper.ToRadians((float)((float)segment * 7.2f) - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Save.showscore && MainGame.ScoreDisplayMode == MainGame.FillState.Full)
				{
					// Health bar width is Health*1.28 px of the texture, e.g. 100 health -> 128
					// px.
					this.spriteBatch.Draw(MainGame.HealthBarTexture, new Vector2(215f, 84f) + MainGame.Input.ShakeOffset, new Rectangle?(new Rectangle(0, 0, (int)((float)MainGame.EffectPool.PlayerHealth * 1.28f), 16)), Color.White, 0f, new Vector2(0f, 8f), new Vector2(1.2f, 0.2f), SpriteEffects.None, 1f);
				}
			}
		}
		this.spriteBatch.End();
		// Additive pass for the player core, aura and hit flash, laid over the HUD rings.
		this.spriteBatch.Begin(SpriteBlendMode.Additive);
		if (MainGame.CurrentMode == MainGame.GameMode.Playing && MainGame.EffectPool.PlayerHealth > 0)
		{
			this.spriteBatch.Draw(MainGame.OrbTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X - 32f, MainGame.EffectPool.PlayerPosition.Y - 32f), Color.White);
			if (MainGame.Input2.GaugeD > 10)
			{
				this.spriteBatch.Draw(MainGame.AuraTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X, MainGame.EffectPool.PlayerPosition.Y), new Rectangle?(new Rectangle(0, 0, 128, 128)), Color.White, 0f, new Vector2(64f, 64f), 1.7f + MainGame.SinDegreesInt(MainGame.Lives * 70) * 0.03f, SpriteEffects.None, 1f);
			}
			if (MainGame.Sparks.FlashTimer > 0)
			{
				// Flash alpha is FlashTimer*17, so 15 -> 255. The aura widens by 0.3 per frame as
				// the timer falls, from 1.7 at 15 to 6.2 at 0.
				this.spriteBatch.Draw(MainGame.AuraTexture, new Vector2(MainGame.EffectPool.PlayerPosition.X, MainGame.EffectPool.PlayerPosition.Y), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)(MainGame.Sparks.FlashTimer * 17)), 0f, new Vector2(64f, 64f), 1.7f + (float)(15 - MainGame.Sparks.FlashTimer) * 0.3f, SpriteEffects.None, 1f);
			}
		}
		if (MainGame.CurrentMode == MainGame.GameMode.Playing)
		{
			for (int shot = 0; shot < 2048; shot++)
			{
				// Kind 1 large shots are drawn again here in the additive pass, on top of their
				// earlier alpha-blended copy. Kind 4 uses the alternate large sprite.
				if (MainGame.Enemies.Shots[shot].Active > 0 && MainGame.Enemies.Shots[shot].Age > 0)
				{
					if (MainGame.Enemies.Shots[shot].Kind == 1)
					{
						if (MainGame.Enemies.Shots[shot].Age < MainGame.Enemies.Shots[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(MainGame.LargeShotTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 64f, MainGame.Enemies.Shots[shot].Position.Y - 64f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.Enemies.Shots[shot].Lifetime - (float)MainGame.Enemies.Shots[shot].Age) / 20f;
							this.spriteBatch.Draw(MainGame.LargeShotTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 64f, MainGame.Enemies.Shots[shot].Position.Y - 64f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
					else if (MainGame.Enemies.Shots[shot].Kind == 4)
					{
						if (MainGame.Enemies.Shots[shot].Age < MainGame.Enemies.Shots[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(MainGame.LargeShotAltTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 64f, MainGame.Enemies.Shots[shot].Position.Y - 64f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.Enemies.Shots[shot].Lifetime - (float)MainGame.Enemies.Shots[shot].Age) / 20f;
							this.spriteBatch.Draw(MainGame.LargeShotAltTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 64f, MainGame.Enemies.Shots[shot].Position.Y - 64f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
					else if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal || MainGame.Enemies.Shots[shot].Kind == 2)
					{
						if (MainGame.Enemies.Shots[shot].Age < MainGame.Enemies.Shots[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(MainGame.SmallShotTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 12f, MainGame.Enemies.Shots[shot].Position.Y - 12f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.Enemies.Shots[shot].Lifetime - (float)MainGame.Enemies.Shots[shot].Age) / 20f;
							this.spriteBatch.Draw(MainGame.SmallShotTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 12f, MainGame.Enemies.Shots[shot].Position.Y - 12f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
				}
			}
			for (int burst = 0; burst < 1024; burst++)
			{
				// Sparks are drawn only in their last 29 frames. Alpha is Life*0.033 (about 0.96
				// at 29), and scale is 1 - cos(Life*3°), which shrinks toward 0 as Life reaches 0.
				if (MainGame.Sparks.Items[burst].Life > 0 && MainGame.Sparks.Items[burst].Life < 30)
				{
					if (MainGame.Sparks.Items[burst].Kind == 0)
					{
						this.spriteBatch.Draw(MainGame.SparkTexture, new Vector2(MainGame.Sparks.Items[burst].Position.X, MainGame.Sparks.Items[burst].Position.Y), new Rectangle?(new Rectangle(0, 0, 64, 64)), new Color(1f, 1f, 1f, (float)MainGame.Sparks.Items[burst].Life * 0.033f), 0f, new Vector2(32f, 32f), 1f - (float)MainGame.CosDegreesInt(MainGame.Sparks.Items[burst].Life * 3), SpriteEffects.None, 0f);
					}
					else
					{
						this.spriteBatch.Draw(MainGame.LargeShotTexture, new Vector2(MainGame.Sparks.Items[burst].Position.X, MainGame.Sparks.Items[burst].Position.Y), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Sparks.Items[burst].Life * 0.033f), 0f, new Vector2(64f, 64f), 1f - (float)MainGame.CosDegreesInt(MainGame.Sparks.Items[burst].Life * 3), SpriteEffects.None, 0f);
					}
				}
			}
		}
		this.spriteBatch.End();
		// Alpha-blended pass for the Full-mode small shots, so they are not brightened by additive
		// blending.
		this.spriteBatch.Begin();
		if (MainGame.CurrentMode == MainGame.GameMode.Playing && MainGame.ScoreDisplayMode == MainGame.FillState.Full)
		{
			for (int shot = 0; shot < 2048; shot++)
			{
				if (MainGame.Enemies.Shots[shot].Active > 0 && MainGame.Enemies.Shots[shot].Age > 0 && MainGame.Enemies.Shots[shot].Kind != 1)
				{
					if (MainGame.Enemies.Shots[shot].Kind == 3)
					{
						if (MainGame.Enemies.Shots[shot].Age < MainGame.Enemies.Shots[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(MainGame.SmallShotAltTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 12f, MainGame.Enemies.Shots[shot].Position.Y - 12f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.Enemies.Shots[shot].Lifetime - (float)MainGame.Enemies.Shots[shot].Age) / 20f;
							this.spriteBatch.Draw(MainGame.SmallShotAltTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 12f, MainGame.Enemies.Shots[shot].Position.Y - 12f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
					else if (MainGame.Enemies.Shots[shot].Kind != 2 && MainGame.Enemies.Shots[shot].Kind != 4)
					{
						if (MainGame.Enemies.Shots[shot].Age < MainGame.Enemies.Shots[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(MainGame.SmallShotExtraTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 12f, MainGame.Enemies.Shots[shot].Position.Y - 12f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.Enemies.Shots[shot].Lifetime - (float)MainGame.Enemies.Shots[shot].Age) / 20f;
							this.spriteBatch.Draw(MainGame.SmallShotExtraTexture, new Vector2(MainGame.Enemies.Shots[shot].Position.X - 12f, MainGame.Enemies.Shots[shot].Position.Y - 12f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
				}
			}
		}
		this.spriteBatch.End();
		// The overlay is drawn last, after the final batch has ended, so it lands above everything
		// drawn here.
		MainGame.Input.DrawOverlay();
	}

	private SpriteBatch spriteBatch;

	private float pulse;

	private Vector3 projected;
}
