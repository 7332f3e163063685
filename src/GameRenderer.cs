/*
 * Draws the shooter's 2D sprite overlay for one frame. It reads shared state from static MainGame
 * members: projectiles, enemy bullets, player shots, dying targets, the boss, particles, stage
 * timers and gauges. Draw reuses one SpriteBatch across five Begin/End passes, switching between
 * additive and default blending, so the order of the passes decides which sprites brighten and
 * which ones cover others. LoadContent must run before Draw, because it creates the batch and
 * every texture field Draw reads. Draw also clamps ComboGauge and Tempo in place, then finishes by
 * calling MainGame.GameFlow.DrawGameScreen.
 */
using System;
using _3DSTG;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// As a DrawableGameComponent, the framework calls LoadContent once the graphics device exists and
/// Draw on each draw call. All game state comes from static MainGame members, not from fields of
/// this class.
/// </summary>
public sealed class GameRenderer : DrawableGameComponent
{
	/// <summary>
	/// The base(g) call runs before the null check, so the check only changes which exception a
	/// null game produces here. The message text comes from a StringTable lookup.
	/// </summary>
	public GameRenderer(Game g) : base(g)
	{
		if (g == null)
		{
			throw new ArgumentNullException(StringTable.GetString(-1576636042));
		}
	}

	/// <summary>
	/// Creates every texture field plus the shared SpriteBatch. Any texture added to Draw needs a
	/// matching line here, or Draw will hit a null field.
	/// </summary>
	protected override void LoadContent()
	{
		// One batch serves every pass in Draw, so each Begin there must be closed by End before
		// the next Begin.
		this.spriteBatch = new SpriteBatch(base.GraphicsDevice);
		// No asset is named for the textures Draw reads, so each is a blank one sized to what its
		// draws cut (or, drawn whole, to the origin they are centred on).
		this.GlowTexture = new Texture2D(base.GraphicsDevice, 128, 128);
		this.LargeShotTexture = new Texture2D(base.GraphicsDevice, 128, 128);
		this.LaserTexture = new Texture2D(base.GraphicsDevice, 256, 128);
		this.BeamTexture = new Texture2D(base.GraphicsDevice, 256, 32);
		this.RingTexture = new Texture2D(base.GraphicsDevice, 256, 256);
		// BlastTexture is 512x512, but Draw always cuts only its 256x256 top-left cell and centres
		// on (128,128).
		this.BlastTexture = new Texture2D(base.GraphicsDevice, 512, 512);
		this.ShockwaveTexture = new Texture2D(base.GraphicsDevice, 512, 512);
		this.OrbTexture = new Texture2D(base.GraphicsDevice, 128, 128);
		this.ParticleTexture = new Texture2D(base.GraphicsDevice, 32, 32);
		// The 80x8 gauge bars match the (0,0,80,8) source rectangle Draw cuts when it fans
		// segments around the player.
		this.EnergyBarTexture = new Texture2D(base.GraphicsDevice, 80, 8);
		this.ChargeBarTexture = new Texture2D(base.GraphicsDevice, 80, 8);
		this.RankBarTexture = new Texture2D(base.GraphicsDevice, 80, 16);
		this.ThinBarTexture = new Texture2D(base.GraphicsDevice, 64, 16);
		this.HealthBarTexture = new Texture2D(base.GraphicsDevice, 128, 16);
		this.AuraTexture = new Texture2D(base.GraphicsDevice, 128, 128);
		this.LargeShotAltTexture = new Texture2D(base.GraphicsDevice, 128, 128);
		this.SmallShotTexture = new Texture2D(base.GraphicsDevice, 24, 24);
		this.SparkTexture = new Texture2D(base.GraphicsDevice, 128, 128);
		this.SmallShotAltTexture = new Texture2D(base.GraphicsDevice, 24, 24);
		this.SmallShotExtraTexture = new Texture2D(base.GraphicsDevice, 24, 24);
	}

	/// <summary>
	/// The passes run in this order. 1: additive projectile glows. 2: alpha projectile icons and
	/// large enemy bullets. 3: additive player glows, shots, explosions, effects and gauges. 4:
	/// additive player aura, enemy bullets and sparks. 5: alpha Endless-mode small shots. Each pass
	/// draws over the ones before it.
	/// </summary>
	public override void Draw(GameTime g)
	{
		this.pulse = (float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 10));
		this.pulse = this.pulse / 2f + 0.5f;
		// The first additive pass lays a glow under each of the 20 projectile slots before the
		// icons go on top in the next pass.
		this.spriteBatch.Begin(SpriteBlendMode.Additive);
		int i;
		for (i = 0; i < 20; i++)
		{
			if (MainGame.GameEffects.Projectiles[i].Life > 0)
			{
				// The glow spins with Life, at 3° per Life unit, so Life 30 gives 90°. The origin
				// (64,64) centres the 128 px cell, and scale 0.8 makes it about 102 px. Truncating
				// the position to int keeps the sprite on whole pixels.
				this.spriteBatch.Draw(this.GlowTexture, new Vector2((float)((int)MainGame.GameEffects.Projectiles[i].Position.X), (float)((int)MainGame.GameEffects.Projectiles[i].Position.Y)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(90, 90, 180), MathHelper.ToRadians(MainGame.GameEffects.Projectiles[i].Life * 3), new Vector2(64f, 64f), 0.8f, SpriteEffects.None, 1f);
			}
		}
		this.spriteBatch.End();
		// Begin with no arguments uses the default alpha blending, so the icons cover their glows
		// instead of adding light to them.
		this.spriteBatch.Begin();
		// The rectangle is declared outside the loop. A slot whose Kind is outside 0–6 keeps the
		// cell chosen for the previous drawn slot, or (0,0) if none.
		Rectangle rectangle = new Rectangle(0, 0, 128, 128);
		int j;
		for (j = 0; j < 20; j++)
		{
			if (MainGame.GameEffects.Projectiles[j].Life > 0)
			{
				// Kind picks a 128x128 cell from a two-column sheet: column Kind%2, row Kind/2.
				// For example, Kind 5 gives (128,256) and Kind 6 gives (0,384).
				if (MainGame.GameEffects.Projectiles[j].Kind == 0)
				{
					rectangle = new Rectangle(0, 0, 128, 128);
				}
				if (MainGame.GameEffects.Projectiles[j].Kind == 1)
				{
					rectangle = new Rectangle(128, 0, 128, 128);
				}
				if (MainGame.GameEffects.Projectiles[j].Kind == 2)
				{
					rectangle = new Rectangle(0, 128, 128, 128);
				}
				if (MainGame.GameEffects.Projectiles[j].Kind == 3)
				{
					rectangle = new Rectangle(128, 128, 128, 128);
				}
				if (MainGame.GameEffects.Projectiles[j].Kind == 4)
				{
					rectangle = new Rectangle(0, 256, 128, 128);
				}
				if (MainGame.GameEffects.Projectiles[j].Kind == 5)
				{
					rectangle = new Rectangle(128, 256, 128, 128);
				}
				if (MainGame.GameEffects.Projectiles[j].Kind == 6)
				{
					rectangle = new Rectangle(0, 384, 128, 128);
				}
				// Above Life 300 the icon is always shown. From 181 to 300 it is shown when
				// Lives%15 > 4, which is 10 of each 15 values. At 180 and below it is shown when
				// Lives%7 > 2, which is 4 of each 7, so it blinks faster as Life falls. The scale
				// is 0.7 plus 0.04 times SinDegreesInt(Lives*10).
				if (MainGame.GameEffects.Projectiles[j].Life > 300)
				{
					this.spriteBatch.Draw(MainGame.GameFlow.LogoTexture, new Vector2((float)((int)MainGame.GameEffects.Projectiles[j].Position.X), (float)((int)MainGame.GameEffects.Projectiles[j].Position.Y)), new Rectangle?(rectangle), Color.White, 0f, new Vector2(64f, 64f), 0.7f + MainGame.SinDegreesInt(MainGame.Lives * 10) * 0.04f, SpriteEffects.None, 1f);
				}
				else if (MainGame.GameEffects.Projectiles[j].Life > 180)
				{
					if (MainGame.Lives % 15 > 4)
					{
						this.spriteBatch.Draw(MainGame.GameFlow.LogoTexture, new Vector2((float)((int)MainGame.GameEffects.Projectiles[j].Position.X), (float)((int)MainGame.GameEffects.Projectiles[j].Position.Y)), new Rectangle?(rectangle), Color.White, 0f, new Vector2(64f, 64f), 0.7f + MainGame.SinDegreesInt(MainGame.Lives * 10) * 0.04f, SpriteEffects.None, 1f);
					}
				}
				else if (MainGame.Lives % 7 > 2)
				{
					this.spriteBatch.Draw(MainGame.GameFlow.LogoTexture, new Vector2((float)((int)MainGame.GameEffects.Projectiles[j].Position.X), (float)((int)MainGame.GameEffects.Projectiles[j].Position.Y)), new Rectangle?(rectangle), Color.White, 0f, new Vector2(64f, 64f), 0.7f + MainGame.SinDegreesInt(MainGame.Lives * 10) * 0.04f, SpriteEffects.None, 1f);
				}
			}
		}
		// Kind 1 enemy bullets are drawn here in the alpha pass and drawn again in the additive
		// pass further down. The Age > 0 test skips slots on their first frame.
		if (MainGame.CurrentMode == MainGame.GameMode.Playing)
		{
			for (int k = 0; k < 2048; k++)
			{
				if (MainGame.EnemyBullets.Bullets[k].Life > 0 && MainGame.EnemyBullets.Bullets[k].Age > 0 && MainGame.EnemyBullets.Bullets[k].Kind == 1)
				{
					// Bullets are opaque until their last 20 frames. After that, alpha is
					// (Lifetime-Age)/20; for example, Lifetime 200 and Age 190 give 0.5. The -64
					// offsets centre the 128 px texture.
					if (MainGame.EnemyBullets.Bullets[k].Age < MainGame.EnemyBullets.Bullets[k].Lifetime - 20)
					{
						this.spriteBatch.Draw(this.LargeShotTexture, new Vector2(MainGame.EnemyBullets.Bullets[k].ScreenPosition.X - 64f, MainGame.EnemyBullets.Bullets[k].ScreenPosition.Y - 64f), Color.White);
					}
					else
					{
						float alpha = (float)(MainGame.EnemyBullets.Bullets[k].Lifetime - (float)MainGame.EnemyBullets.Bullets[k].Age) / 20f;
						this.spriteBatch.Draw(this.LargeShotTexture, new Vector2(MainGame.EnemyBullets.Bullets[k].ScreenPosition.X - 64f, MainGame.EnemyBullets.Bullets[k].ScreenPosition.Y - 64f), new Color(new Vector4(1f, 1f, 1f, alpha)));
					}
				}
			}
		}
		this.spriteBatch.End();
		// This additive pass holds most of the light effects, plus the gauges, which are drawn
		// after them and so lie on top.
		this.spriteBatch.Begin(SpriteBlendMode.Additive);
		// While ShakeTimer runs, glows appear 30 px beside the player. Their alpha is
		// ShakeTimer/25, full from 25 up and fading linearly below it, for example 0.4 at 10.
		if (MainGame.Stage.ShakeTimer > 0)
		{
			if (MainGame.Stage.CooldownTimer > 0)
			{
				this.spriteBatch.Draw(this.GlowTexture, new Vector2((float)((int)MainGame.Player.ScreenPoint.X - 30), (float)((int)MainGame.Player.ScreenPoint.Y)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Stage.ShakeTimer / 25f), 0f, new Vector2(64f, 64f), 1f, SpriteEffects.None, 1f);
			}
			// With BonusHold active, the right-hand glow splits into two, 30 px above and 30 px
			// below the player's line.
			if (MainGame.Stage.BonusHold > 0)
			{
				this.spriteBatch.Draw(this.GlowTexture, new Vector2((float)((int)MainGame.Player.ScreenPoint.X + 30), (float)((int)MainGame.Player.ScreenPoint.Y + 30)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Stage.ShakeTimer / 25f), 0f, new Vector2(64f, 64f), 1f, SpriteEffects.None, 1f);
				this.spriteBatch.Draw(this.GlowTexture, new Vector2((float)((int)MainGame.Player.ScreenPoint.X + 30), (float)((int)MainGame.Player.ScreenPoint.Y - 30)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Stage.ShakeTimer / 25f), 0f, new Vector2(64f, 64f), 1f, SpriteEffects.None, 1f);
			}
			else
			{
				this.spriteBatch.Draw(this.GlowTexture, new Vector2((float)((int)MainGame.Player.ScreenPoint.X + 30), (float)((int)MainGame.Player.ScreenPoint.Y)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.Stage.ShakeTimer / 25f), 0f, new Vector2(64f, 64f), 1f, SpriteEffects.None, 1f);
			}
		}
		// There are 150 player-shot slots, and a slot is active while State > 0. Kind 0 and Kind 2
		// are lasers, and Kind 1 is a beam.
		for (int l = 0; l < 150; l++)
		{
			if (MainGame.PlayerShots.Particles[l].State > 0)
			{
				if (MainGame.PlayerShots.Particles[l].Kind == 0)
				{
					// Kind 0 draws the whole 256x128 laser texture offset by (-32,-8) from the
					// shot's screen point.
					this.spriteBatch.Draw(this.LaserTexture, new Vector2(MainGame.PlayerShots.Particles[l].ScreenPosition.X - 32f, MainGame.PlayerShots.Particles[l].ScreenPosition.Y - 8f), Color.White);
					// On Frame 1 a flash image is chosen at random from six bulletEffectTextures.
					// When paused, the index stays 0, so the image does not flicker and
					// RandomSource is not advanced. The 256x128 source is squeezed into a 200x128
					// destination.
					if (MainGame.PlayerShots.Particles[l].Frame == 1)
					{
						int frame = 0;
						if (!MainGame.IsPaused)
						{
							frame = MainGame.RandomSource.Next(6);
						}
						this.spriteBatch.Draw(MainGame.bulletEffectTextures[frame], new Rectangle((int)MainGame.PlayerShots.Particles[l].ScreenPosition.X - 60, (int)MainGame.PlayerShots.Particles[l].ScreenPosition.Y - 64, 200, 128), new Rectangle?(new Rectangle(0, 0, 256, 128)), Color.White);
					}
				}
				if (MainGame.PlayerShots.Particles[l].Kind == 1)
				{
					// The beam height is 32 + (1 - cos(ShakeTimer*4.5°))*150, and it is centred by
					// subtracting half the height. ShakeTimer 0 gives 32 px, 20 gives 90° and 182
					// px (top at Y-91), and 40 gives 332 px.
					this.spriteBatch.Draw(this.BeamTexture, new Rectangle((int)MainGame.PlayerShots.Particles[l].ScreenPosition.X - 128, (int)MainGame.PlayerShots.Particles[l].ScreenPosition.Y - (32 + (int)((1.0 - Math.Cos(MathHelper.ToRadians(MainGame.Stage.ShakeTimer * 4.5f))) * 150.0)) / 2, 256, 32 + (int)((1.0 - Math.Cos(MathHelper.ToRadians(MainGame.Stage.ShakeTimer * 4.5f))) * 150.0)), Color.White);
				}
				if (MainGame.PlayerShots.Particles[l].Kind == 2)
				{
					// The Y direction is negated in Atan2 because screen Y grows downward, while
					// VelocityY appears to be taken with Y growing upward.
					this.spriteBatch.Draw(this.LaserTexture, new Rectangle((int)MainGame.PlayerShots.Particles[l].ScreenPosition.X, (int)MainGame.PlayerShots.Particles[l].ScreenPosition.Y, 200, 128), new Rectangle?(new Rectangle(0, 0, 256, 128)), Color.White, (float)Math.Atan2((-MainGame.PlayerShots.Particles[l].VelocityY), MainGame.PlayerShots.Particles[l].VelocityX), Vector2.Zero, SpriteEffects.None, 1f);
					// The laser above pivots at its top-left corner (origin zero), while this
					// flash uses origin (128,64), the centre of its source texture. Both are
					// turned by the same velocity angle.
					if (MainGame.PlayerShots.Particles[l].Frame == 1)
					{
						int frame = 0;
						if (!MainGame.IsPaused)
						{
							frame = MainGame.RandomSource.Next(6);
						}
						this.spriteBatch.Draw(MainGame.bulletEffectTextures[frame], new Rectangle((int)MainGame.PlayerShots.Particles[l].ScreenPosition.X, (int)MainGame.PlayerShots.Particles[l].ScreenPosition.Y, 200, 128), new Rectangle?(new Rectangle(0, 0, 256, 128)), Color.White, (float)Math.Atan2((-MainGame.PlayerShots.Particles[l].VelocityY), MainGame.PlayerShots.Particles[l].VelocityX), new Vector2(128f, 64f), SpriteEffects.None, 1f);
					}
				}
			}
		}
		// blastCount counts the dying targets already drawn this frame. Each later one starts 3
		// alpha units dimmer; for example, the third (blastCount 2) at DeathTimer 50 gets 100 - 6
		// = 94.
		int blastCount = 0;
		for (int m = 0; m < 200; m++)
		{
			// All 200 spawner slots are scanned. Only slots that are in use and have a running
			// DeathTimer draw an explosion.
			if (MainGame.Spawner.Targets[m].InUse > 0 && MainGame.Spawner.Targets[m].DeathTimer > 0)
			{
				// Ring size is cos(DeathTimer*3°)*360, so it reaches 0 at DeathTimer 30. The alpha byte
				// DeathTimer*3 wraps once DeathTimer passes 85.
				this.spriteBatch.Draw(this.RingTexture, new Rectangle((int)MainGame.Spawner.Targets[m].ScreenPosition.X, (int)MainGame.Spawner.Targets[m].ScreenPosition.Y, (int)(Math.Cos(MathHelper.ToRadians(MainGame.Spawner.Targets[m].DeathTimer * 3)) * 360.0), (int)(Math.Cos(MathHelper.ToRadians(MainGame.Spawner.Targets[m].DeathTimer * 3)) * 360.0)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)(MainGame.Spawner.Targets[m].DeathTimer * 3)), 0f, new Vector2(64f, 64f), SpriteEffects.None, 0f);
				float blastAlpha = 0f;
				// The clamp to 0–255 comes before the byte cast, so a negative or large value
				// cannot wrap around into a wrong alpha.
				blastAlpha = (float)(MainGame.Spawner.Targets[m].DeathTimer * 2 - blastCount * 3);
				blastAlpha = MathHelper.Clamp(blastAlpha, 0f, 255f);
				// Blast size is (360 - hm²/5)*2, e.g. DeathTimer 0 -> 720 px and DeathTimer 40 -> 80 px,
				// so the blast shrinks as DeathTimer counts down.
				this.spriteBatch.Draw(this.BlastTexture, new Rectangle((int)MainGame.Spawner.Targets[m].ScreenPosition.X, (int)MainGame.Spawner.Targets[m].ScreenPosition.Y, (360 - MainGame.Spawner.Targets[m].DeathTimer * MainGame.Spawner.Targets[m].DeathTimer / 5) * 2, (360 - MainGame.Spawner.Targets[m].DeathTimer * MainGame.Spawner.Targets[m].DeathTimer / 5) * 2), new Rectangle?(new Rectangle(0, 0, 256, 256)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)blastAlpha), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
				blastCount++;
			}
		}
		// The boss burst stacks three shockwaves with different windows (<90, <170, <110) and
		// growth rates (15, 30, 50 px per frame). Each starts at its own time and they overlap.
		// For example at DeathTimer 80 the first ring is (91-80)*15 = 165 px.
		if (MainGame.Bosses.enemies[0].DeathTimer > 0 && MainGame.Bosses.enemies[0].DeathTimer < 90)
		{
			this.spriteBatch.Draw(this.ShockwaveTexture, new Rectangle((int)MainGame.Bosses.enemies[0].ScreenPosition.X, (int)MainGame.Bosses.enemies[0].ScreenPosition.Y, (91 - MainGame.Bosses.enemies[0].DeathTimer) * 15, (91 - MainGame.Bosses.enemies[0].DeathTimer) * 15), new Rectangle?(new Rectangle(0, 0, 512, 512)), new Color(255f, 255f, 255f, (float)((byte)(MainGame.Bosses.enemies[0].DeathTimer * 2) + 128)), 0f, new Vector2(256f, 256f), SpriteEffects.None, 0f);
			// The boss blast size is 720 - DeathTimer²/5. DeathTimer 30 gives 540 px, and
			// DeathTimer 60 gives 0.
			this.spriteBatch.Draw(this.BlastTexture, new Rectangle((int)MainGame.Bosses.enemies[0].ScreenPosition.X, (int)MainGame.Bosses.enemies[0].ScreenPosition.Y, 720 - MainGame.Bosses.enemies[0].DeathTimer * MainGame.Bosses.enemies[0].DeathTimer / 5, 720 - MainGame.Bosses.enemies[0].DeathTimer * MainGame.Bosses.enemies[0].DeathTimer / 5), new Rectangle?(new Rectangle(0, 0, 256, 256)), new Color(255f, 255f, 255f, (float)((byte)(MainGame.Bosses.enemies[0].DeathTimer * 2) + 128)), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
		}
		if (MainGame.Bosses.enemies[0].DeathTimer > 0 && MainGame.Bosses.enemies[0].DeathTimer < 170)
		{
			// The second ring is (171-DeathTimer)*30 px, so it is already 2130 px at DeathTimer
			// 100. That is far larger than the screen, so its edge sweeps outward fast.
			this.spriteBatch.Draw(this.ShockwaveTexture, new Rectangle((int)MainGame.Bosses.enemies[0].ScreenPosition.X, (int)MainGame.Bosses.enemies[0].ScreenPosition.Y, (171 - MainGame.Bosses.enemies[0].DeathTimer) * 30, (171 - MainGame.Bosses.enemies[0].DeathTimer) * 30), new Rectangle?(new Rectangle(0, 0, 512, 512)), new Color(255f, 255f, 255f, (float)((byte)(MainGame.Bosses.enemies[0].DeathTimer * 2) + 64)), 0f, new Vector2(256f, 256f), SpriteEffects.None, 0f);
		}
		if (MainGame.Bosses.enemies[0].DeathTimer > 0 && MainGame.Bosses.enemies[0].DeathTimer < 110)
		{
			// The third ring grows fastest, at 50 px per step, with alpha byte DeathTimer*2.
			// DeathTimer 100 gives 550 px at alpha 200.
			this.spriteBatch.Draw(this.ShockwaveTexture, new Rectangle((int)MainGame.Bosses.enemies[0].ScreenPosition.X, (int)MainGame.Bosses.enemies[0].ScreenPosition.Y, (111 - MainGame.Bosses.enemies[0].DeathTimer) * 50, (111 - MainGame.Bosses.enemies[0].DeathTimer) * 50), new Rectangle?(new Rectangle(0, 0, 512, 512)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)(MainGame.Bosses.enemies[0].DeathTimer * 2)), 0f, new Vector2(256f, 256f), SpriteEffects.None, 0f);
		}
		// This is the player's own burst, tinted blue (85,145,255). At ShakeTimer 10 the ring is
		// cos 30°*360 ≈ 311 px with alpha 40, and the blast is (260-20)*2 = 480 px with alpha 20.
		if (MainGame.Stage.ShakeTimer > 0)
		{
			this.spriteBatch.Draw(this.RingTexture, new Rectangle((int)MainGame.Player.ScreenPoint.X, (int)MainGame.Player.ScreenPoint.Y, (int)(Math.Cos(MathHelper.ToRadians(MainGame.Stage.ShakeTimer * 3)) * 360.0), (int)(Math.Cos(MathHelper.ToRadians(MainGame.Stage.ShakeTimer * 3)) * 360.0)), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(85, 145, byte.MaxValue, (byte)(MainGame.Stage.ShakeTimer * 4)), 0f, new Vector2(64f, 64f), SpriteEffects.None, 0f);
			this.spriteBatch.Draw(this.BlastTexture, new Rectangle((int)MainGame.Player.ScreenPoint.X, (int)MainGame.Player.ScreenPoint.Y, (260 - MainGame.Stage.ShakeTimer * MainGame.Stage.ShakeTimer / 5) * 2, (260 - MainGame.Stage.ShakeTimer * MainGame.Stage.ShakeTimer / 5) * 2), new Rectangle?(new Rectangle(0, 0, 256, 256)), new Color(85, 145, byte.MaxValue, (byte)(MainGame.Stage.ShakeTimer * 2)), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
		}
		// Boss wave blast size is 900 - Age²/9, e.g. Age 0 -> 900 px and 60 -> 500 px.
		if (MainGame.Bosses.enemies[0].InUse > 0 && MainGame.Bosses.enemies[0].Age < 90)
		{
			this.spriteBatch.Draw(this.ShockwaveTexture, new Rectangle((int)MainGame.Bosses.enemies[0].ScreenPosition.X, (int)MainGame.Bosses.enemies[0].ScreenPosition.Y, (91 - MainGame.Bosses.enemies[0].Age) * 20, (91 - MainGame.Bosses.enemies[0].Age) * 20), new Rectangle?(new Rectangle(0, 0, 512, 512)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)(MainGame.Bosses.enemies[0].Age * 2)), 0f, new Vector2(256f, 256f), SpriteEffects.None, 0f);
			this.spriteBatch.Draw(this.BlastTexture, new Rectangle((int)MainGame.Bosses.enemies[0].ScreenPosition.X, (int)MainGame.Bosses.enemies[0].ScreenPosition.Y, 900 - MainGame.Bosses.enemies[0].Age * MainGame.Bosses.enemies[0].Age / 9, 900 - MainGame.Bosses.enemies[0].Age * MainGame.Bosses.enemies[0].Age / 9), new Rectangle?(new Rectangle(0, 0, 256, 256)), new Color(255f, 255f, 255f, (float)((byte)(MainGame.Bosses.enemies[0].Age * 2) + 128)), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
		}
		if (MainGame.CurrentMode == MainGame.GameMode.Playing)
		{
			// When LaunchDay equals SpecialDay, each live effect is drawn as a dark purple
			// OrbTexture at 4x scale instead of the plain 32 px particle.
			if (MainGame.LaunchDay == MainGame.SpecialDay)
			{
				for (int n = 0; n < MainGame.EffectCount; n++)
				{
					if (MainGame.Effects[n].LifeTime > 0f)
					{
						// Viewport.Project takes projection, view and world in that order, so
						// LightViewMatrix fills the projection slot, ViewMatrix the view, and
						// Camera.BaseView the world.
						this.projected = MainGame.Camera.ScreenViewport.Project(MainGame.Effects[n].Position, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.BaseView);
						// The alpha drops with the slot count EffectCount, not with the number of
						// live effects. 500 gives 0.6, and 1250 or more gives 0 or below.
						this.spriteBatch.Draw(this.OrbTexture, new Vector2(this.projected.X, this.projected.Y), new Rectangle?(new Rectangle(0, 0, 64, 64)), new Color(0.2f, 0.1f, 0.2f, 1f - 0.0008f * (float)MainGame.EffectCount), 0f, new Vector2(32f, 32f), 4f, SpriteEffects.None, 1f);
					}
				}
			}
			else
			{
				for (int p = 0; p < MainGame.EffectCount; p++)
				{
					if (MainGame.Effects[p].LifeTime > 0f)
					{
						this.projected = MainGame.Camera.ScreenViewport.Project(MainGame.Effects[p].Position, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.BaseView);
						// The -16 offsets centre the 32x32 particle on the projected point.
						this.spriteBatch.Draw(this.ParticleTexture, new Vector2(this.projected.X - 16f, this.projected.Y - 16f), new Color(1f, 1f, 1f, 1f - 0.0008f * (float)MainGame.EffectCount));
					}
				}
			}
		}
		// While BonusTimer runs, a 192 px orange glow (64 px cell at scale 3) sits under the
		// player, drawn before the gauges that ring the player.
		if (MainGame.CurrentMode == MainGame.GameMode.Playing && MainGame.Stage.BonusTimer > 0 && MainGame.Player.Health > 0)
		{
			this.spriteBatch.Draw(this.OrbTexture, new Vector2(MainGame.Player.ScreenPoint.X, MainGame.Player.ScreenPoint.Y), new Rectangle?(new Rectangle(0, 0, 64, 64)), new Color(155, 105, 50), 0f, new Vector2(32f, 32f), 3f, SpriteEffects.None, 1f);
		}
		if (MainGame.CurrentMode == MainGame.GameMode.Playing)
		{
			if (MainGame.Player.Health > 0)
			{
				// The colour set by the ScoreGauge block carries into the BonusTimer bar further
				// down, which has no colour of its own.
				Color color = Color.White;
				// There are ScoreGauge/208 segments, each rotated 7.5° about the player. 5000
				// gives 24 segments (half a circle) and 10000 gives 48 (a full circle). Below 5000
				// all are grey, and at exactly 10000 all use SineGrayColor.
				if (MainGame.Stage.ScoreGauge < 5000)
				{
					for (int segment = 0; segment < MainGame.Stage.ScoreGauge / 208; segment++)
					{
						this.spriteBatch.Draw(this.EnergyBarTexture, new Vector2(MainGame.Player.ScreenPoint.X, MainGame.Player.ScreenPoint.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), new Color(80, 80, 80), MathHelper.ToRadians(segment * 7.5f), Vector2.Zero, 1f, SpriteEffects.None, 1f);
					}
				}
				else if (MainGame.Stage.ScoreGauge == 10000)
				{
					color = MainGame.SineGrayColor(MainGame.Lives * 10);
					for (int segment = 0; segment < MainGame.Stage.ScoreGauge / 208; segment++)
					{
						this.spriteBatch.Draw(this.EnergyBarTexture, new Vector2(MainGame.Player.ScreenPoint.X, MainGame.Player.ScreenPoint.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), color, MathHelper.ToRadians(segment * 7.5f), Vector2.Zero, 1f, SpriteEffects.None, 1f);
					}
				}
				else
				{
					// Other values from 5000 up colour segments 0–24 with SineGrayColor and draw
					// the rest grey.
					for (int segment = 0; segment < MainGame.Stage.ScoreGauge / 208; segment++)
					{
						if (segment < 25)
						{
							color = MainGame.SineGrayColor(MainGame.Lives * 10);
						}
						else
						{
							color = new Color(80, 80, 80);
						}
						this.spriteBatch.Draw(this.EnergyBarTexture, new Vector2(MainGame.Player.ScreenPoint.X, MainGame.Player.ScreenPoint.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), color, MathHelper.ToRadians(segment * 7.5f), Vector2.Zero, 1f, SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Stage.BonusTimer == 0)
				{
					// There are SecondGauge/83 segments at 3° each, so 10000 gives 120 segments, a
					// full turn. From 10000 up they pulse with SineGrayColor(Lives*32); below that
					// they are dark grey.
					if (MainGame.Stage.SecondGauge >= 10000)
					{
						color = MainGame.SineGrayColor(MainGame.Lives * 32);
					}
					else
					{
						color = new Color(50, 50, 50);
					}
					for (int segment = 0; segment < MainGame.Stage.SecondGauge / 83; segment++)
					{
						this.spriteBatch.Draw(this.ChargeBarTexture, new Vector2(MainGame.Player.ScreenPoint.X, MainGame.Player.ScreenPoint.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), color, MathHelper.ToRadians((float)segment * 3), Vector2.Zero, 1f, SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Stage.BonusTimer > 0)
				{
					// The bar scale is 1.7 unless BonusTimer is past a threshold: 90 +
					// MissCount*60 in Normal mode, or 150 otherwise. Past it, the scale is 0.63
					// times the excess; for example, Normal, MissCount 1 and BonusTimer 155 give
					// an excess of 5 and a scale of 3.15.
					float barScale = 1.7f;
					if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
					{
						if ((float)MainGame.Stage.BonusTimer > 90f + (float)MainGame.MissCount * 60f)
						{
							barScale = 0.63f * (float)(MainGame.Stage.BonusTimer - (90 + MainGame.MissCount * 60));
						}
					}
					else if (MainGame.Stage.BonusTimer > 150)
					{
						barScale = 0.63f * (float)(MainGame.Stage.BonusTimer - 150);
					}
					// A segment is drawn while BonusTimer/(120 + MissCount*60) exceeds
					// segment/120. With MissCount 0 and BonusTimer 60 the ratio is 0.5, so
					// segments 0–59 (half a circle) are drawn.
					for (int segment = 0; segment < 120; segment++)
					{
						if ((float)MainGame.Stage.BonusTimer / ((float)(180 + MainGame.MissCount * 60 - 60)) > (float)segment / 120f)
						{
							this.spriteBatch.Draw(this.ChargeBarTexture, new Vector2(MainGame.Player.ScreenPoint.X, MainGame.Player.ScreenPoint.Y), new Rectangle?(new Rectangle(0, 0, 80, 8)), color, MathHelper.ToRadians((float)segment * 3), Vector2.Zero, barScale, SpriteEffects.None, 1f);
						}
					}
				}
			}
			if (MainGame.Save.showrank && MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
			{
				// The clamp writes back into Stage state. The dial shows ComboGauge%1000/33
				// segments at 12° steps from -90°; for example, 3500 gives 500/33 = 15 segments,
				// and the maximum 999 gives 30 segments, a full turn.
				if (MainGame.Stage.ComboGauge >= 5000)
				{
					MainGame.Stage.ComboGauge = 4999;
				}
				for (int segment = 0; segment < MainGame.Stage.ComboGauge % 1000 / 33; segment++)
				{
					this.spriteBatch.Draw(this.RankBarTexture, new Vector2(1100f, 600f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 80, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 12f - 90f), new Vector2(0f, 8f), 1f, SpriteEffects.None, 1f);
				}
			}
			if (MainGame.Save.showrank && MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				// Tempo is capped at 16 in shared state, not just for display.
				if (MainGame.Stage.Tempo > 16f)
				{
					MainGame.Stage.Tempo = 16f;
				}
				// The outer ring draws segments while segment < Tempo*2, 9.6° apart from -150°.
				// Tempo 2.3 gives 4.6, so segments 0–4 are drawn.
				for (int segment = 0; segment < MainGame.Stage.Tempo * 2f; segment++)
				{
					this.spriteBatch.Draw(this.RankBarTexture, new Vector2(1110f, 600f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 80, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 9.6f - 150f), new Vector2(0f, 8f), new Vector2(1f, 0.7f), SpriteEffects.None, 1f);
				}
				// The thinner rings read the first and second two-digit groups of Tempo's
				// fraction. For Tempo 3.46, 346%100/2 gives 23 segments, and 3460%100/2 gives 30.
				// Float rounding can shift these counts by one.
				for (int segment = 0; segment < MainGame.Stage.Tempo * 100f % 100f / 2f; segment++)
				{
					this.spriteBatch.Draw(this.ThinBarTexture, new Vector2(1110f, 600f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 6f - 150f), new Vector2(0f, 8f), new Vector2(1f, 0.4f), SpriteEffects.None, 1f);
				}
				for (int segment = 0; segment < MainGame.Stage.Tempo * 1000f % 100f / 2f; segment++)
				{
					this.spriteBatch.Draw(this.ThinBarTexture, new Vector2(1110f, 600f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 6f - 150f), new Vector2(0f, 8f), new Vector2(0.85f, 0.3f), SpriteEffects.None, 1f);
				}
			}
			// Five timer dials sit 110 px apart, from x 130 to 570. Each shows Timer/8 segments at
			// 7.2° from straight up, so a timer of 400 gives 50 segments, a full circle.
			if (MainGame.Save.showscore && MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				if (MainGame.Stage.ComboTimer > 0)
				{
					for (int segment = 0; segment < MainGame.Stage.ComboTimer / 8; segment++)
					{
						this.spriteBatch.Draw(this.ThinBarTexture, new Vector2(130f, 620f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 7.2f - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Stage.BonusHold > 0)
				{
					for (int segment = 0; segment < MainGame.Stage.BonusHold / 8; segment++)
					{
						this.spriteBatch.Draw(this.ThinBarTexture, new Vector2(240f, 620f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 7.2f - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Stage.CooldownTimer > 0)
				{
					for (int segment = 0; segment < MainGame.Stage.CooldownTimer / 8; segment++)
					{
						this.spriteBatch.Draw(this.ThinBarTexture, new Vector2(350f, 620f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 7.2f - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Stage.WarningTimer > 0)
				{
					for (int segment = 0; segment < MainGame.Stage.WarningTimer / 8; segment++)
					{
						this.spriteBatch.Draw(this.ThinBarTexture, new Vector2(460f, 620f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 7.2f - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Stage.SlowTimer > 0)
				{
					for (int segment = 0; segment < MainGame.Stage.SlowTimer / 8; segment++)
					{
						this.spriteBatch.Draw(this.ThinBarTexture, new Vector2(570f, 620f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, 64, 16)), MainGame.GameFlow.BadColor, MathHelper.ToRadians(segment * 7.2f - 90f), new Vector2(0f, 8f), new Vector2(0.9f, 0.5f), SpriteEffects.None, 1f);
					}
				}
				if (MainGame.Save.showscore && MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
				{
					// The health bar's source width is Health*1.28 px, so Health 100 shows the
					// full 128 px of HealthBarTexture. It is then scaled to 1.2 by 0.2.
					this.spriteBatch.Draw(this.HealthBarTexture, new Vector2(215f, 84f) + MainGame.GameFlow.TextPosition, new Rectangle?(new Rectangle(0, 0, (int)((float)MainGame.Player.Health * 1.28f), 16)), Color.White, 0f, new Vector2(0f, 8f), new Vector2(1.2f, 0.2f), SpriteEffects.None, 1f);
				}
			}
		}
		this.spriteBatch.End();
		// This additive pass comes after the gauges, so the player orb, bullets and sparks light
		// up over them.
		this.spriteBatch.Begin(SpriteBlendMode.Additive);
		if (MainGame.CurrentMode == MainGame.GameMode.Playing && MainGame.Player.Health > 0)
		{
			this.spriteBatch.Draw(this.OrbTexture, new Vector2(MainGame.Player.ScreenPoint.X - 32f, MainGame.Player.ScreenPoint.Y - 32f), Color.White);
			if (MainGame.Stage.WarningTimer > 10)
			{
				// While WarningTimer is above 10, an aura at scale 1.7 plus a small
				// SinDegreesInt(Lives*70) wobble surrounds the player.
				this.spriteBatch.Draw(this.AuraTexture, new Vector2(MainGame.Player.ScreenPoint.X, MainGame.Player.ScreenPoint.Y), new Rectangle?(new Rectangle(0, 0, 128, 128)), Color.White, 0f, new Vector2(64f, 64f), 1.7f + MainGame.SinDegreesInt(MainGame.Lives * 70) * 0.03f, SpriteEffects.None, 1f);
			}
			if (MainGame.ParticleEffects.FlashTimer > 0)
			{
				// The flash alpha is FlashTimer*17, so 15 gives 255. Its scale grows as FlashTimer
				// falls: 15 gives 1.7, and 5 gives 4.7.
				this.spriteBatch.Draw(this.AuraTexture, new Vector2(MainGame.Player.ScreenPoint.X, MainGame.Player.ScreenPoint.Y), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte)(MainGame.ParticleEffects.FlashTimer * 17)), 0f, new Vector2(64f, 64f), 1.7f + (float)(15 - MainGame.ParticleEffects.FlashTimer) * 0.3f, SpriteEffects.None, 1f);
			}
		}
		// Kind 1 and Kind 4 bullets use the large textures. Other kinds use the small additive
		// texture only in Normal mode or for Kind 2. In Endless mode, the remaining kinds wait for
		// the alpha pass below.
		if (MainGame.CurrentMode == MainGame.GameMode.Playing)
		{
			for (int shot = 0; shot < 2048; shot++)
			{
				if (MainGame.EnemyBullets.Bullets[shot].Life > 0 && MainGame.EnemyBullets.Bullets[shot].Age > 0)
				{
					if (MainGame.EnemyBullets.Bullets[shot].Kind == 1)
					{
						if (MainGame.EnemyBullets.Bullets[shot].Age < MainGame.EnemyBullets.Bullets[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(this.LargeShotTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 64f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 64f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.EnemyBullets.Bullets[shot].Lifetime - (float)MainGame.EnemyBullets.Bullets[shot].Age) / 20f;
							this.spriteBatch.Draw(this.LargeShotTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 64f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 64f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
					else if (MainGame.EnemyBullets.Bullets[shot].Kind == 4)
					{
						if (MainGame.EnemyBullets.Bullets[shot].Age < MainGame.EnemyBullets.Bullets[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(this.LargeShotAltTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 64f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 64f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.EnemyBullets.Bullets[shot].Lifetime - (float)MainGame.EnemyBullets.Bullets[shot].Age) / 20f;
							this.spriteBatch.Draw(this.LargeShotAltTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 64f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 64f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
					else if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal || MainGame.EnemyBullets.Bullets[shot].Kind == 2)
					{
						if (MainGame.EnemyBullets.Bullets[shot].Age < MainGame.EnemyBullets.Bullets[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(this.SmallShotTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 12f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 12f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.EnemyBullets.Bullets[shot].Lifetime - (float)MainGame.EnemyBullets.Bullets[shot].Age) / 20f;
							this.spriteBatch.Draw(this.SmallShotTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 12f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 12f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
				}
			}
			// There are 1024 particle slots. Kind 0 uses the 64 px cell of SparkTexture, and other
			// kinds use the full 128 px LargeShotTexture, each centred by its origin.
			for (int burst = 0; burst < 1024; burst++)
			{
				// Sparks are drawn only in their last 29 frames. Alpha is Frame*0.033 (about 0.96
				// at 29), and scale is 1 - cos(Frame*3°), which shrinks toward 0 as Frame reaches 0.
				if (MainGame.ParticleEffects.Particles[burst].Frame > 0 && MainGame.ParticleEffects.Particles[burst].Frame < 30)
				{
					if (MainGame.ParticleEffects.Particles[burst].Kind == 0)
					{
						this.spriteBatch.Draw(this.SparkTexture, new Vector2(MainGame.ParticleEffects.Particles[burst].ScreenPosition.X, MainGame.ParticleEffects.Particles[burst].ScreenPosition.Y), new Rectangle?(new Rectangle(0, 0, 64, 64)), new Color(1f, 1f, 1f, (float)MainGame.ParticleEffects.Particles[burst].Frame * 0.033f), 0f, new Vector2(32f, 32f), 1f - (float)MainGame.CosDegreesInt(MainGame.ParticleEffects.Particles[burst].Frame * 3), SpriteEffects.None, 0f);
					}
					else
					{
						this.spriteBatch.Draw(this.LargeShotTexture, new Vector2(MainGame.ParticleEffects.Particles[burst].ScreenPosition.X, MainGame.ParticleEffects.Particles[burst].ScreenPosition.Y), new Rectangle?(new Rectangle(0, 0, 128, 128)), new Color(1f, 1f, 1f, (float)MainGame.ParticleEffects.Particles[burst].Frame * 0.033f), 0f, new Vector2(64f, 64f), 1f - (float)MainGame.CosDegreesInt(MainGame.ParticleEffects.Particles[burst].Frame * 3), SpriteEffects.None, 0f);
					}
				}
			}
		}
		this.spriteBatch.End();
		// Alpha-blended pass for the Endless-mode small shots, so they are not brightened by additive
		// blending.
		this.spriteBatch.Begin();
		// Kind 1 is excluded here, and Kinds 2 and 4 fall through both branches, since the
		// additive pass already drew them. Kind 3 uses its own texture, and any other kind uses
		// SmallShotExtraTexture.
		if (MainGame.CurrentMode == MainGame.GameMode.Playing && MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
		{
			for (int shot = 0; shot < 2048; shot++)
			{
				if (MainGame.EnemyBullets.Bullets[shot].Life > 0 && MainGame.EnemyBullets.Bullets[shot].Age > 0 && MainGame.EnemyBullets.Bullets[shot].Kind != 1)
				{
					if (MainGame.EnemyBullets.Bullets[shot].Kind == 3)
					{
						if (MainGame.EnemyBullets.Bullets[shot].Age < MainGame.EnemyBullets.Bullets[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(this.SmallShotAltTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 12f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 12f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.EnemyBullets.Bullets[shot].Lifetime - (float)MainGame.EnemyBullets.Bullets[shot].Age) / 20f;
							this.spriteBatch.Draw(this.SmallShotAltTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 12f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 12f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
					else if (MainGame.EnemyBullets.Bullets[shot].Kind != 2 && MainGame.EnemyBullets.Bullets[shot].Kind != 4)
					{
						if (MainGame.EnemyBullets.Bullets[shot].Age < MainGame.EnemyBullets.Bullets[shot].Lifetime - 20)
						{
							this.spriteBatch.Draw(this.SmallShotExtraTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 12f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 12f), Color.White);
						}
						else
						{
							float alpha = (float)(MainGame.EnemyBullets.Bullets[shot].Lifetime - (float)MainGame.EnemyBullets.Bullets[shot].Age) / 20f;
							this.spriteBatch.Draw(this.SmallShotExtraTexture, new Vector2(MainGame.EnemyBullets.Bullets[shot].ScreenPosition.X - 12f, MainGame.EnemyBullets.Bullets[shot].ScreenPosition.Y - 12f), new Color(new Vector4(1f, 1f, 1f, alpha)));
						}
					}
				}
			}
		}
		this.spriteBatch.End();
		// This is called only after the final End, so nothing it draws falls inside one of this
		// method's batches.
		MainGame.GameFlow.DrawGameScreen();
	}

	/// <summary>
	/// Created in LoadContent and shared by every pass in Draw.
	/// </summary>
	private SpriteBatch spriteBatch;

	private float pulse;

	/// <summary>
	/// Scratch value holding the screen position of the effect being drawn. It is overwritten for
	/// each effect and read right after.
	/// </summary>
	private Vector3 projected;

	// Read by Draw; LoadContent makes each as a blank texture.
	private Texture2D GlowTexture;

	private Texture2D LargeShotTexture;

	private Texture2D LaserTexture;

	private Texture2D BeamTexture;

	private Texture2D RingTexture;

	private Texture2D BlastTexture;

	/// <summary>
	/// Drawn with its full 512x512 cell and centred on (256,256), so the destination width equals
	/// the ring's on-screen diameter.
	/// </summary>
	private Texture2D ShockwaveTexture;

	private Texture2D OrbTexture;

	private Texture2D ParticleTexture;

	private Texture2D EnergyBarTexture;

	private Texture2D ChargeBarTexture;

	private Texture2D RankBarTexture;

	/// <summary>
	/// Shared by the rank fractions and all five timer dials, each cutting the full 64x16 cell and
	/// pivoting on its left-middle point (0,8).
	/// </summary>
	private Texture2D ThinBarTexture;

	private Texture2D HealthBarTexture;

	private Texture2D AuraTexture;

	private Texture2D LargeShotAltTexture;

	private Texture2D SmallShotTexture;

	private Texture2D SparkTexture;

	private Texture2D SmallShotAltTexture;

	private Texture2D SmallShotExtraTexture;
}
