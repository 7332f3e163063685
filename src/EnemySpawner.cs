/*
 * Keeps two fixed pools, 200 target slots and 20 spawn schedules, and carries each target through
 * spawn, per-update movement, contact, a destruction countdown and release. UpdateSpawning steps
 * the schedules and then fires the active stage timeline, which calls SpawnTarget,
 * SpawnPatternTarget or the two schedule methods. MoveTargets hands each in-use slot to
 * UpdateTarget, which in turn calls UpdateMovementPattern, fires shots and, when a contact empties
 * HitPoints, calls DestroyTarget. A slot is claimed by scanning for InUse 0 and released by
 * setting it back to 0, and MainGame.ResetFrame rises on each spawn and falls on each release, so
 * the timelines can refill the field when it reads 0. Scoring, camera, sound and effect state
 * lives on static MainGame members shared with the rest of the game.
 */
using System;
using _3DSTG;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

/// <summary>
/// Pool-based manager for targets and spawn schedules. It owns 200 Shooter slots and 20
/// SpawnSchedule slots. It spawns targets into free slots, advances them each frame, resolves
/// contact with the player, runs their destruction countdown and drives the per-stage spawn
/// timelines. A slot counts as free while its InUse is 0.
/// </summary>
public sealed class EnemySpawner
{
	/// <summary>
	/// Fills both pools once, so every slot holds an object before the first scan. Nothing else in
	/// this class replaces these entries, so later code only rewrites their fields. Without this
	/// loop the first scan in SpawnTarget or ScheduleSpawn would reach a null entry.
	/// </summary>
	public EnemySpawner()
	{
		for (int i = 0; i < 200; i++)
		{
			this.Targets[i] = new Shooter();
		}
		for (int j = 0; j < 20; j++)
		{
			this.SpawnSchedules[j] = new SpawnSchedule();
		}
	}

	/// <summary>
	/// Builds the eight AnimatedModel fields, each from a string-table entry and the given
	/// ContentManager. The fields stay null until this runs, and nothing else in this class assigns
	/// them.
	/// </summary>
	public void LoadContent(ContentManager content)
	{
		this.HitSprite = new AnimatedModel(StringTable.GetString(-1576635594), content);
		this.MissSprite = new AnimatedModel(StringTable.GetString(-1576635553), content);
		this.ExplosionSprite = new AnimatedModel(StringTable.GetString(-1576635516), content);
		this.ShockwaveSprite = new AnimatedModel(StringTable.GetString(-1576635475), content);
		this.SmokeSprite = new AnimatedModel(StringTable.GetString(-1576635432), content);
		this.BossSprite = new AnimatedModel(StringTable.GetString(-1576633337), content);
		this.BossShieldSprite = new AnimatedModel(StringTable.GetString(-1576633294), content);
		this.BossExplosionSprite = new AnimatedModel(StringTable.GetString(-1576633255), content);
	}

	/// <summary>
	/// Returns every slot to its idle state and frees all schedules. AnimationTime is parsed from the string
	/// table again for each slot.
	/// </summary>
	public void ResetAll()
	{
		// Clearing InUse makes every target slot claimable by the spawn scans and skipped by
		// MoveTargets. The remaining assignments return the listed fields to their zero or idle
		// values, so a reused slot starts from a known state.
		for (int i = 0; i < 200; i++)
		{
			this.Targets[i].HitPoints = 0;
			this.Targets[i].InUse = 0;
			this.Targets[i].HitPoints = 0;
			this.Targets[i].Age = 0;
			this.Targets[i].DeathTimer = 0;
			this.Targets[i].Kind = 0;
			this.Targets[i].MemberIndex = 0f;
			this.Targets[i].ClipIndex = 0;
			this.Targets[i].AnimationTime = TimeSpan.Parse(StringTable.GetString(-1576634946));
			this.Targets[i].HasBeenOnScreen = false;
			this.Targets[i].PlayerOffset = new Vector3(0f, 0f, 0f);
			this.Targets[i].Position = Vector3.Zero;
			this.Targets[i].ScreenPosition = Vector3.Zero;
			this.Targets[i].Velocity = Vector3.Zero;
			this.Targets[i].BurstVelocity = Vector3.Zero;
			this.Targets[i].BurstIndex = 0;
			this.Targets[i].MovePattern = 0;
			this.Targets[i].FirePattern = 0;
			this.Targets[i].hq = 0f;
			this.Targets[i].HitShake = 0;
			this.Targets[i].KillDistance = 0f;
			this.Targets[i].CloseKillBonus = 0;
		}
		// Setting Remaining to 0 frees a schedule. ScheduleSpawn and ScheduleSpawnWithIndex claim
		// the first slot with Remaining 0, and UpdateSpawning skips any slot whose Remaining is
		// not above 0.
		for (int j = 0; j < 20; j++)
		{
			this.SpawnSchedules[j].Remaining = 0;
			this.SpawnSchedules[j].Frame = 0;
			this.SpawnSchedules[j].MemberIndex = 0;
			this.SpawnSchedules[j].Kind = 0;
			this.SpawnSchedules[j].MovePattern = 0;
			this.SpawnSchedules[j].FirePattern = 0;
			this.SpawnSchedules[j].Interval = 0;
			this.SpawnSchedules[j].Formation = 0;
		}
	}

	public void MoveTargets()
	{
		// Slots are visited in index order, and only those with InUse above 0 are updated. A slot
		// released during its own update is not visited again in this pass.
		for (int i = 0; i < 200; i++)
		{
			if (this.Targets[i].InUse > 0)
			{
				this.UpdateTarget(this.Targets[i]);
			}
		}
	}

	/// <summary>
	/// Runs one update in a fixed order: age, movement by the current Velocity, HitShake,
	/// projection, PlayerOffset, contact, movement pattern, firing, bounds culling and then the
	/// DeathTimer countdown. Position advances before UpdateMovementPattern runs, so a Velocity
	/// that a pattern sets first moves the target on the next update. For example, a SpawnTarget
	/// start of (25, 0, 0) with an X drift of -0.02 becomes (24.98, 0, 0) on the first update, and
	/// then pattern 1 replaces Position.
	/// </summary>
	public void UpdateTarget(Shooter target)
	{
		// Age keeps rising through the whole DeathTimer countdown. This matters for the reward
		// computed when the countdown ends.
		target.Age++;
		if (target.HitPoints > 0)
		{
			// Position advances only while HitPoints > 0. A destroyed target stays at its final point
			// during the DeathTimer countdown.
			target.Position.X += target.Velocity.X;
			target.Position.Y += target.Velocity.Y;
			target.Position.Z += target.Velocity.Z;
		}
		// The HitShake countdown only runs while the game is not paused.
		if (target.HitShake > 0 && !MainGame.IsPaused)
		{
			target.HitShake--;
		}
		// ScreenPosition is the screen-space projection of Position. It feeds both the contact test below and the
		// on-screen check that sets HasBeenOnScreen.
		target.ScreenPosition = MainGame.Camera.ScreenViewport.Project(target.Position, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.BaseView);
		// PlayerOffset is refreshed before UpdateMovementPattern runs, so the homing patterns steer toward
		// the current offset SpawnPosition - Position and not last frame's.
		target.PlayerOffset = MainGame.Player.SpawnPosition - target.Position;
		// Contact counts only when both pause flags are clear, RespawnTimer has run down to 0 and the
		// target still has HitPoints left. The radius is per kind, from column 2 of WaveCounts. Setting RespawnTimer to 30
		// below blocks further contacts for that many updates.
		if (!MainGame.IsDebugMenuOpen && !MainGame.isStepMode && MainGame.Player.RespawnTimer <= 0 && target.HitPoints > 0 && Vector3.Distance(target.ScreenPosition, MainGame.Player.ScreenPoint) < MainGame.BannedWords.WaveCounts[target.Kind, 2])
		{
			// If this drops HitPoints to 0, DestroyTarget starts the DeathTimer countdown. Later steps in this
			// update then skip movement and culling because HitPoints is 0.
			target.HitPoints--;
			if (target.HitPoints <= 0)
			{
				this.DestroyTarget(target, target.ScreenPosition);
			}
			// Only Endless mode takes 5 Health per contact. In Normal mode a contact costs no
			// Health here.
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				MainGame.Player.Health -= 5;
			}
			MainGame.Player.RespawnTimer = 30;
			MainGame.Stage.FlashTimer = 5;
			// ComboGauge and MissCount each drop by 100 and are then clamped at 0. For example, a
			// ComboGauge of 60 becomes -40 and then 0.
			MainGame.Stage.ComboGauge -= 100;
			if (MainGame.Stage.ComboGauge < 0)
			{
				MainGame.Stage.ComboGauge = 0;
			}
			MainGame.Stage.MissCount -= 100;
			if (MainGame.Stage.MissCount < 0)
			{
				MainGame.Stage.MissCount = 0;
			}
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
			{
				// The SpawnBurst call is made only in Normal mode.
				MainGame.GameEffects.SpawnBurst(1);
			}
			// SecondGauge is reduced only while below 10000, and it is clamped at 0 afterwards. A value of
			// 10000 or more is left untouched by a contact.
			if (MainGame.Stage.SecondGauge < 10000)
			{
				MainGame.Stage.SecondGauge -= 100;
			}
			if (MainGame.Stage.SecondGauge < 0)
			{
				MainGame.Stage.SecondGauge = 0;
			}
			// ClearCount rises once per contact in every mode.
			MainGame.Stage.ClearCount++;
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				// In Endless mode a contact clears CanScore. Nothing in this class sets it back to
				// true.
				MainGame.Stage.CanScore = false;
			}
			MainGame.soundManager.HitPending = true;
			// ParticleEffects.SpawnHitBurst is given the player point SpawnPosition, not the target position.
			MainGame.ParticleEffects.SpawnHitBurst(MainGame.Player.SpawnPosition, 150);
			// MainGame.Save.hidan rises once per contact, and only while UseSavedSeed is false.
			if (!MainGame.UseSavedSeed)
			{
				MainGame.Save.hidan++;
			}
			// These camera and vibration values are written after any DestroyTarget call in this
			// block. When a contact destroys the target, ShakeFrames ends at 5 and CameraScale at
			// 0.5 instead of the values DestroyTarget chose. SmoothFactor, ZoomLevel and FovBlend
			// keep DestroyTarget's values.
			MainGame.vibrationLeft = 1f;
			MainGame.Camera.ShakeFrames = 5;
			MainGame.Camera.CameraScale = 0.5f;
		}
		// HitPoints is tested again because the contact step may have just dropped it to 0. A
		// target destroyed by contact neither steers nor fires on that update.
		if (target.HitPoints > 0)
		{
			this.UpdateMovementPattern(target);
		}
		if (target.HitPoints > 0)
		{
			MainGame.EnemyBullets.FireShots(target);
		}
		// The 10-frame grace lets Age == 1 pattern setup place the target before bounds are tested.
		// Spawns start at (25, 0, 0), which is already outside the X range.
		if (target.HitPoints > 0 && target.Age > 10)
		{
			if (target.HasBeenOnScreen)
			{
				// After the target has been on screen once, leaving the box of |X| <= 35 and |Y|
				// <= 50 removes it with a 50-point cut to ComboGauge, clamped at 0.
				if (target.Position.X < -35f || target.Position.X > 35f || target.Position.Y > 50f || target.Position.Y < -50f)
				{
					target.InUse = 0;
					target.HitPoints = 0;
					MainGame.Stage.ComboGauge -= 50;
					if (MainGame.Stage.ComboGauge < 0)
					{
						MainGame.Stage.ComboGauge = 0;
					}
					// Each release lowers ResetFrame to balance the raise in SpawnTarget and
					// SpawnPatternTarget. The timelines' refill checks depend on this pairing.
					MainGame.ResetFrame--;
				}
			}
			else
			{
				// The on-screen test uses the 1280 by 720 screen widened by 10 on every side. A
				// ScreenPosition of (1285, 400) counts as on screen, and (1295, 400) does not.
				if (target.ScreenPosition.X > -10f && target.ScreenPosition.X < 1290f && target.ScreenPosition.Y < 730f && target.ScreenPosition.Y > -10f)
				{
					target.HasBeenOnScreen = true;
				}
				// Before it has been seen, only passing X < -35 removes it, and without the ComboGauge
				// cut.
				if (target.Position.X < -35f)
				{
					target.InUse = 0;
					target.HitPoints = 0;
					// This is the same release as the on-screen case, without the ComboGauge cut.
					// ResetFrame drops here too.
					MainGame.ResetFrame--;
				}
			}
		}
		// DeathTimer is the destruction countdown that DestroyTarget starts at 30. The effect cadence
		// depends on mode, on whether the kind is below 3 and on CloseKillBonus. In Endless it runs only while
		// Combo is 0.
		if (target.DeathTimer > 0)
		{
			// In Normal mode the cadence depends only on kind and CloseKillBonus. For a kind below
			// 3 with CloseKillBonus 0, counting down from DeathTimer 30, SpawnEffect fires at 30
			// and 28, and also at 29 and 27 while BonusTimer is positive. SpawnObject fires at 30,
			// 27, 24 and 21.
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
			{
				if (target.Kind < 3)
				{
					// A larger CloseKillBonus opens the effect window earlier. With CloseKillBonus 8 it starts once DeathTimer
					// exceeds 18; with CloseKillBonus 0 it starts once DeathTimer exceeds 26.
					if (target.DeathTimer > 26 - target.CloseKillBonus)
					{
						if (MainGame.Stage.BonusTimer > 0 && target.DeathTimer % 2 == 1)
						{
							MainGame.SpawnEffect(target.Position);
						}
						if (target.DeathTimer % 2 == 0)
						{
							MainGame.SpawnEffect(target.Position);
						}
					}
					if (target.DeathTimer > 20 && target.DeathTimer % 3 == 0)
					{
						MainGame.SpawnObject(target.Position, 0);
					}
				}
				else
				{
					// Kinds 3 and up use a window of 22 - CloseKillBonus. They also place an
					// object on every even DeathTimer above 20, which is five times: 30, 28, 26,
					// 24 and 22.
					if (target.DeathTimer > 22 - target.CloseKillBonus)
					{
						if (MainGame.Stage.BonusTimer > 0 && target.DeathTimer % 2 == 1)
						{
							MainGame.SpawnEffect(target.Position);
						}
						if (target.DeathTimer % 2 == 0)
						{
							MainGame.SpawnEffect(target.Position);
						}
					}
					if (target.DeathTimer > 20 && target.DeathTimer % 2 == 0)
					{
						MainGame.SpawnObject(target.Position, 0);
					}
				}
			}
			else if (MainGame.Combo == 0)
			{
				if (target.Kind < 3)
				{
					if (target.DeathTimer > 26 - target.CloseKillBonus)
					{
						if (MainGame.Stage.BonusTimer > 0 && target.DeathTimer % 2 == 1)
						{
							MainGame.SpawnEffect(target.Position);
						}
						if (target.DeathTimer % 2 == 0)
						{
							MainGame.SpawnEffect(target.Position);
						}
					}
					// When StageNumber is above 50, the object spawns thin out from every 3rd to every 6th
					// countdown frame.
					if (MainGame.Stage.StageNumber > 50)
					{
						if (target.DeathTimer > 20 && target.DeathTimer % 6 == 0)
						{
							MainGame.SpawnObject(target.Position, 0);
						}
					}
					else if (target.DeathTimer > 20 && target.DeathTimer % 3 == 0)
					{
						MainGame.SpawnObject(target.Position, 0);
					}
				}
				else
				{
					if (target.DeathTimer > 22 - target.CloseKillBonus)
					{
						if (MainGame.Stage.BonusTimer > 0 && target.DeathTimer % 2 == 1)
						{
							MainGame.SpawnEffect(target.Position);
						}
						if (target.DeathTimer % 2 == 0)
						{
							MainGame.SpawnEffect(target.Position);
						}
					}
					// For kinds 3 and up, a StageNumber above 50 places objects only on multiples
					// of 5, so at 30 and 25. At StageNumber 50 or below they come on every third
					// value: 30, 27, 24 and 21.
					if (MainGame.Stage.StageNumber > 50)
					{
						if (target.DeathTimer > 20 && target.DeathTimer % 5 == 0)
						{
							MainGame.SpawnObject(target.Position, 0);
						}
					}
					else if (target.DeathTimer > 20 && target.DeathTimer % 3 == 0)
					{
						MainGame.SpawnObject(target.Position, 0);
					}
				}
			}
			// The countdown runs even while HitPoints is 0. Position no longer advances then, so effects
			// pile up at the last point.
			target.DeathTimer--;
			// The slot is released on the update that brings DeathTimer to 0, whatever HitPoints
			// holds at that point.
			if (target.DeathTimer == 0)
			{
				// The reward shrinks the longer the target lived, with a floor of -10. For
				// example, Age 50 gives (150 - 50) * 0.3 = 30, and Age 400 gives -75, clamped to
				// -10. CloseKillBonus is then added and ComboGauge is clamped at 0.
				int num = (int)((float)(150 - target.Age) * 0.3f);
				if (num < -10)
				{
					num = -10;
				}
				// Age includes the countdown updates. A target that contact destroys at Age 20
				// reaches DeathTimer 0 at Age 49, so num is (150 - 49) * 0.3 = 30.3, truncated to
				// 30.
				MainGame.Stage.ComboGauge += num;
				MainGame.Stage.ComboGauge += target.CloseKillBonus;
				if (MainGame.Stage.ComboGauge < 0)
				{
					MainGame.Stage.ComboGauge = 0;
				}
				target.InUse = 0;
				MainGame.ResetFrame--;
				// MainGame.Save.jisseki[2] rises once per completed countdown, and only while
				// UseSavedSeed is false.
				if (!MainGame.UseSavedSeed)
				{
					MainGame.Save.jisseki[2]++;
				}
			}
		}
	}

	/// <summary>
	/// Starts the 30-step DeathTimer countdown that UpdateTarget runs, scores how close the kill
	/// was, and triggers camera, marker, sound, vibration and particle effects. HitPoints and InUse
	/// are left alone, so the slot stays in use until the countdown releases it. The screenPosition
	/// argument feeds only ZoomLevel and FovBlend, while KillDistance is measured from
	/// target.ScreenPosition. The contact path in UpdateTarget passes target.ScreenPosition for
	/// both.
	/// </summary>
	public void DestroyTarget(Shooter target, Vector3 screenPosition)
	{
		target.DeathTimer = 30;
		// KillDistance is the distance between the stored target.ScreenPosition and
		// Player.ScreenPoint, and it feeds CloseKillBonus just below.
		target.KillDistance = Vector3.Distance(target.ScreenPosition, MainGame.Player.ScreenPoint);
		// CloseKillBonus falls off with screen distance at 1 point per 100 pixels. For example, a distance of
		// 200 gives (1000 - 200) * 0.01 = 8, and a distance of 1500 gives -5. A negative CloseKillBonus
		// shortens the effect window in UpdateTarget.
		target.CloseKillBonus = (int)((float)(1000 - (int)target.KillDistance) * 0.01f);
		// tempFloat15 keeps the largest CloseKillBonus reached so far. It is only raised, never lowered here.
		if (target.CloseKillBonus > MainGame.tempFloat15)
		{
			MainGame.tempFloat15 = target.CloseKillBonus;
		}
		// Camera shake is skipped while FlashCounter is nonzero. Kinds 3 and up shake longer and harder.
		if (MainGame.Stage.FlashCounter == 0)
		{
			if (target.Kind < 3)
			{
				MainGame.Camera.ShakeFrames = 6;
				MainGame.Camera.CameraScale = 0.5f;
				MainGame.Camera.SmoothFactor = 0f;
			}
			else
			{
				MainGame.Camera.ShakeFrames = 10;
				MainGame.Camera.CameraScale = 1f;
				MainGame.Camera.SmoothFactor = 1f;
			}
			// ZoomLevel and FovBlend take the screen position as fractions of 1280 and 720. A
			// point at (640, 180) gives 0.5 and 0.25, and an off-screen point gives values outside
			// 0 to 1.
			MainGame.Camera.ZoomLevel = screenPosition.X / 1280f;
			MainGame.Camera.FovBlend = screenPosition.Y / 720f;
		}
		// BonusCounter rises on every call, for every kind.
		MainGame.Stage.BonusCounter++;
		if (target.Kind >= 3)
		{
			int index;
			// This scan takes the first Markers entry whose Level is 0. The loop has no upper bound, so at
			// least one entry must have Level at 0.
			for (index = 0; MainGame.ParticleEffects.Markers[index].Level != 0; index++)
			{
			}
			// The claimed marker starts at the target's screen point with Scale 0, Level 85 and
			// Score 1. Its nonzero Level stops the next scan from choosing it again.
			MainGame.ParticleEffects.Markers[index].Center = target.ScreenPosition;
			MainGame.ParticleEffects.Markers[index].Scale = 0f;
			MainGame.ParticleEffects.Markers[index].Level = 85;
			MainGame.ParticleEffects.Markers[index].Score = 1;
		}
		// SetEmitterPosition runs with the target position before the switch, so it comes before
		// every PlayCue call that passes soundManager.Emitter.
		MainGame.soundManager.SetEmitterPosition(target.Position);
		// A cue plays only when ElapsedFrames is below 2 and GameFlow.Mode is 0. Kinds 7, 8 and 9 reuse the
		// cues of kinds 0, 2 and 1. Kinds above 10 play no cue.
		if (MainGame.ElapsedFrames < 2 && MainGame.GameFlow.Mode == 0)
		{
			switch (target.Kind)
			{
			case 0:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634774), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 1:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634754), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 2:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634733), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 3:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634713), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 4:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634693), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 5:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634673), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 6:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634653), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 7:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634774), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 8:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634733), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 9:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634754), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			case 10:
				MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634633), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
				break;
			}
		}
		// Kinds below 3 set both vibration values to 0.5. Kinds 3 and up raise the left one to
		// 0.8.
		if (target.Kind < 3)
		{
			MainGame.vibrationRight = 0.5f;
			MainGame.vibrationLeft = 0.5f;
		}
		else
		{
			MainGame.vibrationRight = 0.5f;
			MainGame.vibrationLeft = 0.8f;
		}
		// In Endless with StageNumber above 50, the burst shrinks from 13 particles to 5 and the SpawnExplosion
		// argument from 110 to 20.
		if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && MainGame.Stage.StageNumber > 50)
		{
			for (int i = 0; i < 5; i++)
			{
				MainGame.SkyLayer.AddParticle(target.Position, Vector3.Zero);
				// SpawnCount rises once per particle added, so each call adds 5 or 13 to it.
				MainGame.SpawnCount++;
			}
			MainGame.ParticleEffects.SpawnExplosion(target.Position, 20);
		}
		else
		{
			for (int j = 0; j < 13; j++)
			{
				MainGame.SkyLayer.AddParticle(target.Position, Vector3.Zero);
				MainGame.SpawnCount++;
			}
			MainGame.ParticleEffects.SpawnExplosion(target.Position, 110);
		}
		// The extra SpawnShots call happens only in Endless once BlockIndex passes 4.
		if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && MainGame.Stage.BlockIndex > 4)
		{
			MainGame.EnemyBullets.SpawnShots(target);
		}
	}

	/// <summary>
	/// Places a target in the first free slot. The loop has no bound, so at least one of the 200
	/// slots must have InUse at 0. Movement pattern setup at Age == 1 normally overrides the default
	/// start point and the X drift of -0.02.
	/// </summary>
	public void SpawnTarget(int kind, int movePattern, int option)
	{
		// The scan starts at slot 0 on every call, so freed low slots are refilled before higher
		// ones.
		int i = 0;
		while (this.Targets[i].InUse != 0)
		{
			i++;
		}
		// Any value above 0 makes MoveTargets update the slot. The spawn methods write 1.
		this.Targets[i].InUse = 1;
		// The starting HitPoints comes from column 0 of WaveCounts for the kind. kind must be a valid row index.
		this.Targets[i].HitPoints = MainGame.BannedWords.WaveCounts[kind, 0];
		this.Targets[i].Kind = kind;
		this.Targets[i].MovePattern = movePattern;
		this.Targets[i].FirePattern = option;
		this.Targets[i].HasBeenOnScreen = false;
		this.Targets[i].Age = 0;
		this.Targets[i].DeathTimer = 0;
		this.Targets[i].BurstIndex = 0;
		// A lone spawn gets MemberIndex 0, so patterns 26 to 29, which read MemberIndex, treat it
		// as the first member of a group.
		this.Targets[i].MemberIndex = 0f;
		this.Targets[i].Position = new Vector3(25f, 0f, 0f);
		this.Targets[i].Velocity.Y = 0f;
		this.Targets[i].Velocity.X = -0.02f;
		// ResetFrame rises by one per spawn, and the releases in UpdateTarget lower it by one, so
		// spawns and releases made through this class cancel out.
		MainGame.ResetFrame++;
		// HitsThisBeat rises once per spawn, including spawns made through schedules.
		MainGame.Stage.HitsThisBeat++;
	}

	/// <summary>
	/// Claims a slot the same way SpawnTarget does, but the start point comes from
	/// GetFormationPosition and Velocity starts at zero. The formation point survives only for move
	/// patterns whose Age == 1 setup leaves Position alone: 0, 9 to 11, 30 to 41, 43, 46, 47 and
	/// unlisted numbers. Patterns 1 to 8, 12 to 29, 42, 44 and 45 overwrite it on the first update,
	/// and only the member order carried through MemberIndex is kept.
	/// </summary>
	public void SpawnPatternTarget(int kind, int movePattern, int option, int formation, int index)
	{
		int i = 0;
		while (this.Targets[i].InUse != 0)
		{
			i++;
		}
		this.Targets[i].InUse = 1;
		this.Targets[i].HitPoints = MainGame.BannedWords.WaveCounts[kind, 0];
		this.Targets[i].Kind = kind;
		this.Targets[i].MovePattern = movePattern;
		this.Targets[i].FirePattern = option;
		this.Targets[i].HasBeenOnScreen = false;
		this.Targets[i].Age = 0;
		this.Targets[i].DeathTimer = 0;
		this.Targets[i].BurstIndex = 0;
		// Schedules increment MemberIndex before spawning, so member indices start at 1 and MemberIndex starts at 0.
		this.Targets[i].MemberIndex = (float)index - 1f;
		this.Targets[i].Position = this.GetFormationPosition(formation, index);
		// With Velocity at zero, the movement step of the first update leaves the target exactly
		// at its formation point.
		this.Targets[i].Velocity = Vector3.Zero;
		MainGame.ResetFrame++;
		MainGame.Stage.HitsThisBeat++;
	}

	/// <summary>
	/// Claims the first schedule whose Remaining is 0. ActiveEffectIndex is reset on every call and left
	/// pointing at the claimed slot. At least one of the 20 slots must be free, because the scan
	/// has no bound.
	/// </summary>
	public void ScheduleSpawn(int count, int interval, int kind, int movePattern, int option)
	{
		this.ActiveEffectIndex = 0;
		while (this.SpawnSchedules[this.ActiveEffectIndex].Remaining != 0)
		{
			this.ActiveEffectIndex++;
		}
		// A count of 0 stores Remaining 0, so the slot still reads as free and UpdateSpawning
		// never spawns from it.
		this.SpawnSchedules[this.ActiveEffectIndex].Remaining = count;
		this.SpawnSchedules[this.ActiveEffectIndex].Interval = interval;
		// Frame and MemberIndex are reset because the claimed slot may still hold values from an
		// earlier schedule.
		this.SpawnSchedules[this.ActiveEffectIndex].Frame = 0;
		this.SpawnSchedules[this.ActiveEffectIndex].MemberIndex = 0;
		this.SpawnSchedules[this.ActiveEffectIndex].Kind = kind;
		this.SpawnSchedules[this.ActiveEffectIndex].MovePattern = movePattern;
		this.SpawnSchedules[this.ActiveEffectIndex].FirePattern = option;
		// Formation 0 makes UpdateSpawning use SpawnTarget and ignore formations.
		this.SpawnSchedules[this.ActiveEffectIndex].Formation = 0;
	}

	/// <summary>
	/// Same as ScheduleSpawn but with a formation, which routes spawns through SpawnPatternTarget.
	/// A nonzero formation with Interval 0 spawns the whole group on one frame.
	/// </summary>
	public void ScheduleSpawnWithIndex(int count, int interval, int kind, int movePattern, int option, int formation)
	{
		// The claim scan matches ScheduleSpawn, including the reset of ActiveEffectIndex to 0 and
		// its final value at the claimed slot.
		this.ActiveEffectIndex = 0;
		while (this.SpawnSchedules[this.ActiveEffectIndex].Remaining != 0)
		{
			this.ActiveEffectIndex++;
		}
		this.SpawnSchedules[this.ActiveEffectIndex].Remaining = count;
		this.SpawnSchedules[this.ActiveEffectIndex].Interval = interval;
		this.SpawnSchedules[this.ActiveEffectIndex].Frame = 0;
		this.SpawnSchedules[this.ActiveEffectIndex].MemberIndex = 0;
		this.SpawnSchedules[this.ActiveEffectIndex].Kind = kind;
		this.SpawnSchedules[this.ActiveEffectIndex].MovePattern = movePattern;
		this.SpawnSchedules[this.ActiveEffectIndex].FirePattern = option;
		this.SpawnSchedules[this.ActiveEffectIndex].Formation = formation;
	}

	/// <summary>
	/// num is the level from Multiplier in Normal mode or BlockIndex in Endless mode. It is capped at 10 and a 0
	/// becomes 1. Formations not listed return the origin.
	/// </summary>
	private Vector3 GetFormationPosition(int formation, int index)
	{
		Vector3 result = Vector3.Zero;
		int num = 0;
		if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
		{
			num = MainGame.Stage.Multiplier;
		}
		if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
		{
			num = MainGame.Stage.BlockIndex;
		}
		if (num > 10)
		{
			num = 10;
		}
		if (num == 0)
		{
			num = 1;
		}
		// Formations 1, 2, 3, 6 and 9 build a vertical column that starts at Y = 10 and steps down
		// by 2 + (5 - num) * 0.25 per index. With num 1 the step is 3, so indices 1, 2 and 3 sit
		// at Y = 7, 4 and 1. With num 10 the step shrinks to 0.75.
		switch (formation)
		{
		case 0:
			return result;
		case 1:
			result = new Vector3(20f, 10f - (float)index * (2f + (float)(5 - num) * 0.25f), 0f);
			return result;
		case 2:
			// Case 2 is the case 1 column turned by Camera.YawPitchRotation.
			result = Vector3.Transform(new Vector3(20f, 10f - (float)index * (2f + (float)(5 - num) * 0.25f), 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 3:
			// Case 3 instead pitches the column by MainGame.Bombs / 5 degrees, so Bombs 450 gives
			// a 90-degree turn.
			result = Vector3.Transform(new Vector3(20f, 10f - (float)index * (2f + (float)(5 - num) * 0.25f), 0f), Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(MainGame.Bombs / 5), 0f));
			return result;
		case 5:
			// Case 5 passes index * 12 and index / 2, where the second uses integer division.
			// Index 5 passes 60 and 2.
			result = MainGame.GetCircularPosition(index * 12, index / 2);
			return result;
		case 6:
			// Cases 6 to 9 and 19 to 22 drop num to 1 in Endless mode. That gives the widest
			// steps, 3 for columns and 3.25 for rows. Normal mode keeps the step based on
			// Multiplier.
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				num = 1;
			}
			result = Vector3.Transform(new Vector3(22f, 10f - (float)index * (2f + (float)(5 - num) * 0.25f), 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 7:
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				num = 1;
			}
			// Cases 7 and 8 are rows at Y = -14 and Y = 14 that start from X = 15.5 and step left
			// by 2 + (6 - num) * 0.25. With num 1, index 1 sits at X = 12.25.
			result = Vector3.Transform(new Vector3(15.5f - (float)index * (2f + (float)(6 - num) * 0.25f), -14f, 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 8:
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				num = 1;
			}
			result = Vector3.Transform(new Vector3(15.5f - (float)index * (2f + (float)(6 - num) * 0.25f), 14f, 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 9:
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				num = 1;
			}
			result = Vector3.Transform(new Vector3(-22f, 10f - (float)index * (2f + (float)(5 - num) * 0.25f), 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 11:
			// The far-circle cases pass a first argument that grows with index by 10, 90, 36 or
			// 18, or that is fixed at 0, 90, 180 or 270.
			result = MainGame.GetCircularPositionFar(index * 10, 25);
			return result;
		case 12:
			result = MainGame.GetCircularPositionFar(index * 10, 45);
			return result;
		case 15:
			result = MainGame.GetCircularPositionFar(0, 45);
			return result;
		case 16:
			result = MainGame.GetCircularPositionFar(90, 45);
			return result;
		case 17:
			result = MainGame.GetCircularPositionFar(180, 45);
			return result;
		case 18:
			result = MainGame.GetCircularPositionFar(270, 45);
			return result;
		case 19:
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				num = 1;
			}
			// Cases 19 to 22 mirror cases 6 to 9. The columns climb from Y = -10, and the rows run
			// rightward from X = -15.5.
			result = Vector3.Transform(new Vector3(22f, -10f + (float)index * (2f + (float)(5 - num) * 0.25f), 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 20:
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				num = 1;
			}
			result = Vector3.Transform(new Vector3(-15.5f + (float)index * (2f + (float)(6 - num) * 0.25f), -14f, 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 21:
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				num = 1;
			}
			result = Vector3.Transform(new Vector3(-15.5f + (float)index * (2f + (float)(6 - num) * 0.25f), 14f, 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 22:
			if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
			{
				num = 1;
			}
			result = Vector3.Transform(new Vector3(-22f, -10f + (float)index * (2f + (float)(5 - num) * 0.25f), 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 23:
			result = Vector3.Transform(MainGame.GetCirclePointXY(index * 18, 20), MainGame.Camera.YawPitchRotation);
			return result;
		case 24:
			result = MainGame.GetCircularPositionFar(index * 90, 25);
			return result;
		case 25:
			result = MainGame.GetCircularPositionFar(index * 36, 25);
			return result;
		case 26:
			// Cases 26 and 27 are columns at X = -22 and X = 22 with a fixed step of 4 from Y =
			// -12. Index 1 sits at -8 and index 5 at 8.
			result = Vector3.Transform(new Vector3(-22f, -12f + (float)index * 4f, 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 27:
			result = Vector3.Transform(new Vector3(22f, -12f + (float)index * 4f, 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 28:
			// For num from 1 to 10, the integer expression 5 + num / 3 stays between 5 and 8, so 8
			// / (5 + num / 3) is 1 and the step is a flat 2.5. Index 1 sits at Y = 7.5.
			result = Vector3.Transform(new Vector3(-22f, 10f - (float)index * (float)(8 / (5 + num / 3)) * 2.5f, 0f), MainGame.Camera.YawPitchRotation);
			return result;
		case 29:
			result = MainGame.GetCircularPositionFar(index * 36, 10);
			return result;
		case 30:
			result = MainGame.GetCircularPositionFar(index * 18, 10);
			return result;
		}
		return result;
	}

	/// <summary>
	/// Runs once per frame. It first advances the active schedules, then fires the timeline of the
	/// current stage and mode. The timeline is keyed on MainGame.Bombs values and on LevelInBlock in
	/// Endless.
	/// </summary>
	public void UpdateSpawning()
	{
		// difficulty appears only in the Normal timelines. rank and interval, both derived from
		// BlockIndex, drive the Endless timelines.
		int difficulty = MainGame.Stage.DisplayMultiplier;
		int rank = MainGame.Stage.BlockIndex;
		// interval is taken from the raw BlockIndex before rank is clamped. BlockIndex 2 gives 18, clamped to
		// 16. BlockIndex 7 gives 13. BlockIndex 15 gives 5, clamped to 8.
		int interval = 20 - rank;
		if (interval > 16)
		{
			interval = 16;
		}
		if (interval < 8)
		{
			interval = 8;
		}
		// rank is clamped to the range 3 to 10 only after interval has been taken. BlockIndex 1
		// gives interval 16 and rank 3, and BlockIndex 12 gives interval 8 and rank 10.
		if (rank > 10)
		{
			rank = 10;
		}
		if (rank <= 3)
		{
			rank = 3;
		}
		// Schedules advance before the timelines run. A schedule that a timeline creates during
		// this call is first stepped on the next call, so even an Interval 0 group appears one
		// call after it was scheduled.
		for (int j = 0; j < 20; j++)
		{
			if (this.SpawnSchedules[j].Remaining > 0)
			{
				// With Interval 0 the whole count spawns on this frame, with member indices running
				// 1..count, and the schedule is then released.
				if (this.SpawnSchedules[j].Interval == 0)
				{
					// The loop runs Remaining times because Remaining does not change inside it. A
					// group of 6 with a nonzero formation makes six SpawnPatternTarget calls on
					// one call, with member indices 1 to 6.
					for (int k = 0; k < this.SpawnSchedules[j].Remaining; k++)
					{
						this.SpawnSchedules[j].MemberIndex++;
						if (this.SpawnSchedules[j].Formation == 0)
						{
							this.SpawnTarget(this.SpawnSchedules[j].Kind, this.SpawnSchedules[j].MovePattern, this.SpawnSchedules[j].FirePattern);
						}
						else
						{
							this.SpawnPatternTarget(this.SpawnSchedules[j].Kind, this.SpawnSchedules[j].MovePattern, this.SpawnSchedules[j].FirePattern, this.SpawnSchedules[j].Formation, this.SpawnSchedules[j].MemberIndex);
						}
					}
					this.SpawnSchedules[j].Remaining = 0;
				}
				else
				{
					this.SpawnSchedules[j].Frame++;
					// Frame is pre-incremented, so the first spawn comes Interval frames after scheduling.
					// For example, count 10 with Interval 7 spawns on frames 7, 14, ..., 70 and frees
					// the slot when Remaining reaches 0.
					if (this.SpawnSchedules[j].Frame % this.SpawnSchedules[j].Interval == 0)
					{
						this.SpawnSchedules[j].Remaining--;
						this.SpawnSchedules[j].MemberIndex++;
						if (this.SpawnSchedules[j].Formation == 0)
						{
							this.SpawnTarget(this.SpawnSchedules[j].Kind, this.SpawnSchedules[j].MovePattern, this.SpawnSchedules[j].FirePattern);
						}
						else
						{
							this.SpawnPatternTarget(this.SpawnSchedules[j].Kind, this.SpawnSchedules[j].MovePattern, this.SpawnSchedules[j].FirePattern, this.SpawnSchedules[j].Formation, this.SpawnSchedules[j].MemberIndex);
						}
					}
				}
			}
		}
		// Each Normal stage block runs only when ActivePreset matches and imod is set. A block
		// fires spawns at exact Bombs values, on a modulus inside Bombs ranges, and as a refill
		// when ResetFrame reads 0.
		if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
		{
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage1 && MainGame.imod)
			{
				// At difficulty 1 the divisor is 10, so a small target comes at Bombs 110, 120 and
				// so on up to 390. At difficulty 3 the divisor is 6.
				if (MainGame.Bombs > 100 && MainGame.Bombs < 400 && MainGame.Bombs % (12 - difficulty * 2) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 1, 5);
				}
				if (MainGame.Bombs == 400)
				{
					// Bombs 400 and 500 each start a stream of 10 + difficulty small targets, one
					// every 7 calls. Pattern 14 starts from (14, 16) and pattern 17 from (14,
					// -16), before camera rotation.
					this.ScheduleSpawn(10 + difficulty, 7, this.RandomSmallType(), 14, 0);
				}
				if (MainGame.Bombs == 500)
				{
					this.ScheduleSpawn(10 + difficulty, 7, this.RandomSmallType(), 17, 0);
				}
				if (MainGame.Bombs == 600)
				{
					// In these timelines pattern 12 is used only with kind 6, starting at (20, 0,
					// 0) with the dwell that lasts until Age 360.
					this.SpawnTarget(6, 12, 11);
				}
				if (MainGame.Bombs > 600 && MainGame.Bombs < 800)
				{
					if (MainGame.Bombs % (20 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					if (MainGame.Bombs % (70 - difficulty * 3) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 1, 7);
					}
				}
				// Both Bombs 900 tests pass on the same call, so two schedules of 6 + difficulty
				// members start together, one for each pattern, each spawning every 10 calls. Two
				// schedule slots must be free.
				if (MainGame.Bombs == 900)
				{
					this.ScheduleSpawn(6 + difficulty, 10, this.RandomSmallType(), 14, 0);
				}
				if (MainGame.Bombs == 900)
				{
					this.ScheduleSpawn(6 + difficulty, 10, this.RandomSmallType(), 17, 0);
				}
				if (MainGame.Bombs > 1000 && MainGame.Bombs < 1250)
				{
					if (MainGame.Bombs % (20 - difficulty * 3) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					if (MainGame.Bombs % (70 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 1, 8);
					}
				}
				// This refill check runs after the block's other spawns. It sees ResetFrame 0 only
				// when no counted target is alive and nothing has spawned earlier in this call,
				// and it then adds difficulty + 3 small targets at once.
				if (MainGame.ResetFrame == 0 && MainGame.Bombs > 200)
				{
					for (int k = 0; k < difficulty + 3; k++)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage2 && MainGame.imod)
			{
				// At difficulty 1, small targets come every 25 from Bombs 25 to 225, and large
				// ones every 62 between Bombs 201 and 449, at 248, 310, 372 and 434.
				if (MainGame.Bombs > 0 && MainGame.Bombs < 250 && MainGame.Bombs % (30 - difficulty * 5) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 1, 5);
				}
				if (MainGame.Bombs > 200 && MainGame.Bombs < 450 && MainGame.Bombs % (70 - difficulty * 8) == 0)
				{
					this.SpawnTarget(this.RandomLargeType(), 1, 8);
				}
				if (MainGame.Bombs == 500)
				{
					this.ScheduleSpawn(5 + difficulty, 10, this.RandomSmallType(), 5, 0);
				}
				if (MainGame.Bombs == 500)
				{
					this.ScheduleSpawn(5 + difficulty, 10, this.RandomSmallType(), 7, 0);
				}
				if (MainGame.Bombs == 650)
				{
					// Interval 0 with formation 1 drops the whole column of 4 + difficulty members
					// on the next call. Each member runs pattern 9, which keeps its formation
					// point.
					this.ScheduleSpawnWithIndex(4 + difficulty, 0, this.RandomSmallType(), 9, 5, 1);
				}
				if (MainGame.Bombs == 750)
				{
					this.ScheduleSpawnWithIndex(4 + difficulty, 0, this.RandomSmallType(), 9, 5, 1);
				}
				if (MainGame.Bombs > 800 && MainGame.Bombs < 1100 && MainGame.Bombs % (30 - MainGame.Stage.Multiplier * 5) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 1, 5);
				}
				if (MainGame.Bombs == 1050)
				{
					this.SpawnTarget(6, 12, 9);
				}
				if (MainGame.ResetFrame == 0 && MainGame.Bombs > 200)
				{
					// The refill is a formation-3 group of 6 + difficulty members with pattern 27.
					// Pattern 27 rewrites Position on the first update, so formation 3 affects
					// only the order given by MemberIndex.
					this.ScheduleSpawnWithIndex(6 + difficulty, 0, this.RandomSmallType(), 27, 5, 3);
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage3 && MainGame.imod)
			{
				// The opening small targets use pattern 20 every 33 - difficulty * 5 calls, which
				// is every 28 at difficulty 1.
				if (MainGame.Bombs > 0 && MainGame.Bombs < 250 && MainGame.Bombs % (33 - difficulty * 5) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 20, 5);
				}
				if (MainGame.Bombs == 300)
				{
					this.SpawnTarget(6, 12, 9);
				}
				if (MainGame.Bombs == 500)
				{
					this.ScheduleSpawn(8 + difficulty, 10, this.RandomSmallType(), 5, 0);
				}
				if (MainGame.Bombs == 500)
				{
					this.ScheduleSpawn(8 + difficulty, 10, this.RandomSmallType(), 7, 0);
				}
				// At difficulty 1 the divisor is 49, so large targets come at Bombs 588, 637, 686,
				// 735 and 784.
				if (MainGame.Bombs > 550 && MainGame.Bombs < 800 && MainGame.Bombs % (55 - difficulty * 6) == 0)
				{
					this.SpawnTarget(this.RandomLargeType(), 1, 8);
				}
				if (MainGame.Bombs > 900 && MainGame.Bombs < 1250)
				{
					// Both tests share one divisor, so patterns 20 and 22 spawn as a pair on the
					// same call. Their start points sit on opposite sides of the same radius-8
					// circle.
					if (MainGame.Bombs % (35 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 20, 5);
					}
					if (MainGame.Bombs % (35 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 22, 5);
					}
				}
				// The refill adds difficulty small targets, so at difficulty 0 it adds none and
				// ResetFrame stays 0.
				if (MainGame.ResetFrame == 0 && MainGame.Bombs > 400)
				{
					for (int k = 0; k < difficulty; k++)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage4 && MainGame.imod)
			{
				if (MainGame.Bombs > 0 && MainGame.Bombs < 200 && MainGame.Bombs % (35 - difficulty * 5) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 3, 5);
				}
				if (MainGame.Bombs > 200 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % (45 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					if (MainGame.Bombs % (75 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 7);
					}
				}
				if (MainGame.Bombs == 600)
				{
					// At Bombs 600, 670 and 740 a formation-3 group of 6 + difficulty members
					// arrives, running pattern 27 with option 4.
					this.ScheduleSpawnWithIndex(6 + difficulty, 0, this.RandomSmallType(), 27, 4, 3);
				}
				if (MainGame.Bombs == 670)
				{
					this.ScheduleSpawnWithIndex(6 + difficulty, 0, this.RandomSmallType(), 27, 4, 3);
				}
				if (MainGame.Bombs == 740)
				{
					this.ScheduleSpawnWithIndex(6 + difficulty, 0, this.RandomSmallType(), 27, 4, 3);
				}
				if (MainGame.Bombs == 820)
				{
					this.SpawnTarget(6, 12, 15);
				}
				if (MainGame.Bombs == 900)
				{
					this.ScheduleSpawn(5 + difficulty, 10, this.RandomSmallType(), 14, 0);
				}
				if (MainGame.Bombs == 950)
				{
					this.ScheduleSpawn(5 + difficulty, 10, this.RandomSmallType(), 17, 0);
				}
				if (MainGame.Bombs == 1000)
				{
					this.ScheduleSpawn(5 + difficulty, 10, this.RandomSmallType(), 14, 0);
				}
				if (MainGame.Bombs == 1000)
				{
					this.ScheduleSpawn(5 + difficulty, 10, this.RandomSmallType(), 17, 0);
				}
				if (MainGame.Bombs == 1050)
				{
					// At Bombs 1050 four groups start together, using four schedule slots. Before
					// rotation, formations 6, 7, 8 and 9 sit at X = 22, Y = -14, Y = 14 and X =
					// -22. Patterns 30 to 33 start them moving along -X, rotated +Y, rotated -Y
					// and +X, so each group moves inward, slows, and at Age 120 heads along
					// PlayerOffset.
					this.ScheduleSpawnWithIndex(4 + difficulty, 0, this.RandomSmallType(), 30, 0, 6);
				}
				if (MainGame.Bombs == 1050)
				{
					this.ScheduleSpawnWithIndex(8 + difficulty, 0, this.RandomSmallType(), 31, 0, 7);
				}
				if (MainGame.Bombs == 1050)
				{
					this.ScheduleSpawnWithIndex(8 + difficulty, 0, this.RandomSmallType(), 32, 0, 8);
				}
				if (MainGame.Bombs == 1050)
				{
					this.ScheduleSpawnWithIndex(4 + difficulty, 0, this.RandomSmallType(), 33, 0, 9);
				}
				// The refill adds difficulty small targets plus one large target with pattern 4.
				if (MainGame.ResetFrame == 0 && MainGame.Bombs > 400)
				{
					for (int k = 0; k < difficulty; k++)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					this.SpawnTarget(this.RandomLargeType(), 4, 7);
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage5 && MainGame.imod)
			{
				if (MainGame.Bombs > 0 && MainGame.Bombs < 200 && MainGame.Bombs % (25 - difficulty * 4) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 1, 5);
				}
				if (MainGame.Bombs > 200 && MainGame.Bombs < 700)
				{
					if (MainGame.Bombs % (35 - difficulty * 4) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					if (MainGame.Bombs % (60 - difficulty * 4) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 7);
					}
				}
				if (MainGame.Bombs == 800)
				{
					// Bombs 800 releases 36 members at once in formation 12 with pattern 9. They
					// keep their formation points and drift at -0.1.
					this.ScheduleSpawnWithIndex(36, 0, this.RandomSmallType(), 9, 0, 12);
				}
				if (MainGame.Bombs == 900)
				{
					// difficulty / 2 uses integer division, so each stream has 2 members at
					// difficulty 1 and 3 at difficulty 2 or 3.
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 5, 0);
				}
				if (MainGame.Bombs == 900)
				{
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 7, 0);
				}
				if (MainGame.Bombs == 1000)
				{
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 5, 0);
				}
				if (MainGame.Bombs == 1000)
				{
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 7, 0);
				}
				if (MainGame.Bombs == 1100)
				{
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 5, 0);
				}
				if (MainGame.Bombs == 1100)
				{
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 7, 0);
				}
				if (MainGame.Bombs > 900 && MainGame.Bombs < 1200 && MainGame.Bombs % (40 - difficulty * 4) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 1, 5);
				}
				if (MainGame.Bombs == 1100)
				{
					this.SpawnTarget(6, 12, 9);
				}
				if (MainGame.ResetFrame == 0 && MainGame.Bombs > 400)
				{
					for (int k = 0; k < difficulty; k++)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					this.SpawnTarget(this.RandomLargeType(), 4, 7);
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage6 && MainGame.imod)
			{
				if (MainGame.Bombs > 0 && MainGame.Bombs < 200 && MainGame.Bombs % (30 - difficulty * 4) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 24, 0);
				}
				if (MainGame.Bombs == 200)
				{
					this.SpawnTarget(6, 12, 15);
				}
				if (MainGame.Bombs > 300 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % (35 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 3, 5);
					}
					// The remainder tested here is 10, not 0. At difficulty 1 the divisor is 142,
					// so between Bombs 301 and 499 the group fires only at 436, and in the next
					// range at 578, 720 and 862.
					if (MainGame.Bombs % (150 - difficulty * 8) == 10)
					{
						this.ScheduleSpawnWithIndex(4 + MainGame.Stage.Multiplier, 0, this.RandomSmallType(), 34, 0, 9);
					}
				}
				if (MainGame.Bombs > 500 && MainGame.Bombs < 900)
				{
					if (MainGame.Bombs % (50 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					if (MainGame.Bombs % (80 - difficulty * 5) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 7);
					}
					if (MainGame.Bombs % (150 - difficulty * 8) == 10)
					{
						this.ScheduleSpawnWithIndex(4 + MainGame.Stage.Multiplier, 0, this.RandomSmallType(), 34, 0, 9);
					}
				}
				if (MainGame.Bombs == 950)
				{
					// From Bombs 950 to 1040, patterns 17 and 14 alternate every 30 calls, each
					// with 2 + difficulty / 2 members spaced 10 calls apart.
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 17, 0);
				}
				if (MainGame.Bombs == 980)
				{
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 14, 0);
				}
				if (MainGame.Bombs == 1010)
				{
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 17, 0);
				}
				if (MainGame.Bombs == 1040)
				{
					this.ScheduleSpawn(2 + difficulty / 2, 10, this.RandomSmallType(), 14, 0);
				}
				if (MainGame.Bombs == 1100)
				{
					// From Bombs 1100 to 1250 a formation-3 group with pattern 27 arrives every 50
					// calls.
					this.ScheduleSpawnWithIndex(6 + difficulty, 0, this.RandomSmallType(), 27, 5, 3);
				}
				if (MainGame.Bombs == 1150)
				{
					this.ScheduleSpawnWithIndex(6 + difficulty, 0, this.RandomSmallType(), 27, 5, 3);
				}
				if (MainGame.Bombs == 1200)
				{
					this.ScheduleSpawnWithIndex(6 + difficulty, 0, this.RandomSmallType(), 27, 5, 3);
				}
				if (MainGame.Bombs == 1250)
				{
					this.ScheduleSpawnWithIndex(6 + difficulty, 0, this.RandomSmallType(), 27, 5, 3);
				}
				if (MainGame.ResetFrame == 0 && MainGame.Bombs > 400)
				{
					for (int k = 0; k < difficulty; k++)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					this.SpawnTarget(this.RandomLargeType(), 4, 7);
				}
			}
		}
		// Endless timelines also need imod, and most of their spawns depend on LevelInBlock as
		// well as Bombs. rank and interval replace difficulty here.
		if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && MainGame.imod)
		{
			// Kind 7 appears at Bombs 10 when StageNumber is in 81..119, otherwise only when StageNumber is odd.
			if (MainGame.Stage.StageNumber > 80 && MainGame.Stage.StageNumber < 120 && MainGame.Bombs == 10)
			{
				this.SpawnTarget(7, 1, 0);
			}
			else if (MainGame.Stage.StageNumber % 2 == 1 && MainGame.Bombs == 10)
			{
				this.SpawnTarget(7, 1, 0);
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage1)
			{
				// A small target comes every interval calls between Bombs 1 and 499. That is every
				// 16 at BlockIndex 2 and every 8 from BlockIndex 12 upward.
				if (MainGame.Bombs > 0 && MainGame.Bombs < 500 && MainGame.Bombs % interval == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 2, 5);
				}
				if (MainGame.Bombs == 500)
				{
					this.SpawnTarget(6, 12, 14);
				}
				if (MainGame.Stage.LevelInBlock == 0)
				{
					if (MainGame.Bombs == 300)
					{
						// These schedules pass option 5 and have 10 + rank or 8 + rank members, so
						// rank 3 gives 13 or 11.
						this.ScheduleSpawn(10 + rank, 7, this.RandomSmallType(), 14, 5);
					}
					if (MainGame.Bombs == 400)
					{
						this.ScheduleSpawn(10 + rank, 7, this.RandomSmallType(), 17, 5);
					}
				}
				if (MainGame.Stage.LevelInBlock == 1)
				{
					if (MainGame.Bombs == 300)
					{
						this.ScheduleSpawn(8 + rank, 10, this.RandomSmallType(), 5, 5);
					}
					if (MainGame.Bombs == 300)
					{
						this.ScheduleSpawn(8 + rank, 10, this.RandomSmallType(), 7, 5);
					}
				}
				if (MainGame.Stage.LevelInBlock == 2)
				{
					if (MainGame.Bombs == 20)
					{
						// Level 2 adds a kind-6 target at Bombs 20, besides the Bombs 500 spawn
						// that runs whatever LevelInBlock is.
						this.SpawnTarget(6, 12, 11);
					}
					if (MainGame.Bombs == 300)
					{
						this.ScheduleSpawn(10 + rank, 7, this.RandomSmallType(), 14, 5);
					}
					if (MainGame.Bombs == 300)
					{
						this.ScheduleSpawn(10 + rank, 7, this.RandomSmallType(), 17, 5);
					}
				}
				if (MainGame.Stage.LevelInBlock == 3)
				{
					if (MainGame.Bombs == 200)
					{
						this.ScheduleSpawn(8 + rank, 10, this.RandomSmallType(), 5, 5);
					}
					if (MainGame.Bombs == 200)
					{
						this.ScheduleSpawn(8 + rank, 10, this.RandomSmallType(), 7, 5);
					}
					if (MainGame.Bombs == 300)
					{
						this.ScheduleSpawn(10 + rank, 7, this.RandomSmallType(), 14, 5);
					}
					if (MainGame.Bombs == 400)
					{
						this.ScheduleSpawn(10 + rank, 7, this.RandomSmallType(), 17, 5);
					}
				}
				if (MainGame.Stage.LevelInBlock == 4)
				{
					if (MainGame.Bombs == 200)
					{
						this.ScheduleSpawn(8 + rank, 10, this.RandomSmallType(), 5, 5);
					}
					if (MainGame.Bombs == 200)
					{
						this.ScheduleSpawn(8 + rank, 10, this.RandomSmallType(), 7, 5);
					}
					if (MainGame.Bombs == 300)
					{
						this.ScheduleSpawn(10 + rank, 7, this.RandomSmallType(), 14, 5);
					}
					if (MainGame.Bombs == 400)
					{
						this.ScheduleSpawn(10 + rank, 7, this.RandomSmallType(), 17, 5);
					}
					if (MainGame.Bombs == 100)
					{
						this.SpawnTarget(6, 12, 14);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage2)
			{
				// Large targets come every interval * 3 calls in level 0 and every interval * 2 in
				// level 1. With interval 16 that is every 48 and every 32.
				if (MainGame.Stage.LevelInBlock == 0 && MainGame.Bombs % (interval * 3) == 0)
				{
					this.SpawnTarget(this.RandomLargeType(), 4, 7);
				}
				if (MainGame.Stage.LevelInBlock == 1 && MainGame.Bombs % (interval * 2) == 0)
				{
					this.SpawnTarget(this.RandomLargeType(), 4, 7);
				}
				// With interval 16 the divisor is 240, so the pattern-46 group fires at Bombs 80,
				// 320 and 560.
				if (MainGame.Stage.LevelInBlock == 2 && MainGame.Bombs % (interval * 15) == 80)
				{
					// These calls go through MainGame.Spawner, not this instance, so they only reach
					// these schedules if Spawner refers to this spawner.
					MainGame.Spawner.ScheduleSpawnWithIndex(5, 0, MainGame.Spawner.RandomLargeType(), 46, 20, 26);
				}
				if (MainGame.Stage.LevelInBlock == 3)
				{
					// Level 3 stops large spawns between Bombs 230 and 370, around the pattern-47
					// group scheduled at 300.
					if ((MainGame.Bombs > 0 && MainGame.Bombs < 230) || (MainGame.Bombs > 370 && MainGame.Bombs < 600))
					{
						if (MainGame.Bombs % (interval * 2) == 0)
						{
							this.SpawnTarget(this.RandomLargeType(), 4, 7);
						}
					}
					if (MainGame.Bombs == 300)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(5, 0, MainGame.Spawner.RandomLargeType(), 47, 20, 27);
					}
				}
				if (MainGame.Stage.LevelInBlock == 4)
				{
					if (MainGame.Bombs > 200 && MainGame.Bombs < 600 && MainGame.Bombs % (interval * 3) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 7);
					}
					// During Bombs 1 to 199, level 4 also brings a large target with pattern 20
					// every 20 calls.
					if (MainGame.Bombs > 0 && MainGame.Bombs < 200 && MainGame.Bombs % 20 == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 20, 4);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage3)
			{
				if (MainGame.Bombs > 0 && MainGame.Bombs < 200)
				{
					// 10 - rank / 2 is 9 at rank 3 and 5 at rank 10. Both tests share it, so
					// patterns 20 and 22 spawn as opposite pairs.
					if (MainGame.Bombs % (10 - rank / 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 20, 12);
					}
					if (MainGame.Bombs % (10 - rank / 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 22, 12);
					}
					if (MainGame.Bombs == 100)
					{
						// Kind 6 comes at Bombs 100 and 500 in every level, and once more at 300
						// in levels 0 and 1.
						this.SpawnTarget(6, 12, 4);
					}
				}
				if (MainGame.Bombs > 400 && MainGame.Bombs < 600)
				{
					if (MainGame.Bombs % (10 - rank / 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 20, 12);
					}
					if (MainGame.Bombs % (10 - rank / 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 22, 12);
					}
					if (MainGame.Bombs == 500)
					{
						this.SpawnTarget(6, 12, 4);
					}
				}
				if (MainGame.Stage.LevelInBlock == 0 && MainGame.Bombs == 300)
				{
					this.SpawnTarget(6, 12, 9);
				}
				if (MainGame.Stage.LevelInBlock == 1 && MainGame.Bombs == 300)
				{
					this.SpawnTarget(6, 12, 15);
				}
				if (MainGame.Stage.LevelInBlock == 2 && MainGame.Bombs == 300)
				{
					// Level 2 instead places 10 members in formation 25 with pattern 9, which
					// keeps their formation points.
					this.ScheduleSpawnWithIndex(10, 0, this.RandomSmallType(), 9, 0, 25);
				}
				// At rank 3 the divisor is 14, so only Bombs 350 fires inside 341 to 359. At ranks
				// 8 and 9 the divisor is 11, so both 341 and 352 fire.
				if (MainGame.Stage.LevelInBlock == 3 && MainGame.Bombs > 340 && MainGame.Bombs < 360)
				{
					if (MainGame.Bombs % (15 - rank / 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 24, 15);
					}
					if (MainGame.Bombs % (15 - rank / 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 25, 15);
					}
				}
				if (MainGame.Stage.LevelInBlock == 4 && MainGame.Bombs > 200 && MainGame.Bombs < 400)
				{
					if (MainGame.Bombs % (interval * 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 12);
					}
					if (MainGame.Bombs % (interval * 3) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 12);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage4)
			{
				// Each formation is paired with a pattern that moves it inward: formation 20 with
				// pattern 40 and formation 8 with 41 for the rows at Y = -14 and Y = 14, and
				// formation 6 with 39 and formation 22 with 38 for the columns at X = 22 and X =
				// -22. The members stop at Age 20 and head along PlayerOffset at Age 40.
				if (MainGame.Stage.LevelInBlock == 0 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
				{
					// Within each 200-call period, level 0 starts the column pair at remainder 50
					// and the row pair at remainder 150, so groups arrive at Bombs 50, 150, 250,
					// 350 and 450.
					if (MainGame.Bombs % 200 == 150)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(9, 0, MainGame.Spawner.RandomSmallType(), 40, 0, 20);
						MainGame.Spawner.ScheduleSpawnWithIndex(9, 0, MainGame.Spawner.RandomSmallType(), 41, 0, 8);
					}
					if (MainGame.Bombs % 200 == 50)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(6, 0, MainGame.Spawner.RandomSmallType(), 39, 0, 6);
						MainGame.Spawner.ScheduleSpawnWithIndex(6, 0, MainGame.Spawner.RandomSmallType(), 38, 0, 22);
					}
				}
				if (MainGame.Stage.LevelInBlock == 1 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
				{
					// Level 1 uses a 260-call period and option 18. Rows come at Bombs 50 and 310,
					// and columns at 180 and 440.
					if (MainGame.Bombs % 260 == 50)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(9, 0, MainGame.Spawner.RandomSmallType(), 40, 18, 20);
						MainGame.Spawner.ScheduleSpawnWithIndex(9, 0, MainGame.Spawner.RandomSmallType(), 41, 18, 8);
					}
					if (MainGame.Bombs % 260 == 180)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(6, 0, MainGame.Spawner.RandomSmallType(), 39, 18, 6);
						MainGame.Spawner.ScheduleSpawnWithIndex(6, 0, MainGame.Spawner.RandomSmallType(), 38, 18, 22);
					}
				}
				if (MainGame.Stage.LevelInBlock == 2 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
				{
					// Level 2 uses a 20-member ring in formation 23 with pattern 43, which closes
					// on the world origin. Below Bombs 500, remainder 50 of 350 fires at 50 and
					// 400, and remainder 225 fires at 225 only.
					if (MainGame.Bombs % 350 == 50)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(20, 0, MainGame.Spawner.RandomSmallType(), 43, 0, 23);
					}
					if (MainGame.Bombs % 350 == 225)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(20, 0, MainGame.Spawner.RandomSmallType(), 43, 19, 23);
					}
				}
				// Level 3 starts all four sides together at Bombs 50, 250 and 450, using four
				// schedule slots at once.
				if (MainGame.Stage.LevelInBlock == 3 && MainGame.Bombs > 0 && MainGame.Bombs < 500 && MainGame.Bombs % 200 == 50)
				{
					MainGame.Spawner.ScheduleSpawnWithIndex(9, 0, MainGame.Spawner.RandomSmallType(), 40, 18, 20);
					MainGame.Spawner.ScheduleSpawnWithIndex(9, 0, MainGame.Spawner.RandomSmallType(), 41, 18, 8);
					MainGame.Spawner.ScheduleSpawnWithIndex(6, 0, MainGame.Spawner.RandomSmallType(), 39, 18, 6);
					MainGame.Spawner.ScheduleSpawnWithIndex(6, 0, MainGame.Spawner.RandomSmallType(), 38, 18, 22);
				}
				if (MainGame.Stage.LevelInBlock == 4 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
				{
					// Level 4 uses Interval 5, so members arrive 5 calls apart. Formations 21, 7,
					// 6 and 22 pair with patterns 37, 36, 35 and 34, each of which starts its side
					// moving inward.
					if (MainGame.Bombs % 200 == 20)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(9, 5, MainGame.Spawner.RandomSmallType(), 37, 0, 21);
					}
					if (MainGame.Bombs % 200 == 120)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(9, 5, MainGame.Spawner.RandomSmallType(), 36, 0, 7);
					}
					if (MainGame.Bombs % 200 == 70)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(6, 5, MainGame.Spawner.RandomSmallType(), 35, 0, 6);
					}
					if (MainGame.Bombs % 200 == 170)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(6, 5, MainGame.Spawner.RandomSmallType(), 34, 0, 22);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage5)
			{
				if (MainGame.Stage.LevelInBlock == 0 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % interval == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 1, 5);
					}
					if (MainGame.Bombs == 20)
					{
						// Level 0 adds a group of four kind-6 targets at Bombs 20, in formation 24
						// with pattern 9.
						this.ScheduleSpawnWithIndex(4, 0, 6, 9, 0, 24);
					}
				}
				if (MainGame.Stage.LevelInBlock == 1 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % interval == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 1, 5);
					}
					if (MainGame.Bombs == 300)
					{
						this.ScheduleSpawnWithIndex(36, 0, this.RandomSmallType(), 10, 0, 12);
					}
				}
				if (MainGame.Stage.LevelInBlock == 2 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs > 200 && MainGame.Bombs < 500 && MainGame.Bombs % interval == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 1, 5);
					}
					// Interval 5 spreads the 20 ring members five calls apart instead of dropping
					// them at once. Pattern 43 then steers each one toward the origin.
					if (MainGame.Bombs == 50 || MainGame.Bombs == 150)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(20, 5, MainGame.Spawner.RandomSmallType(), 43, 19, 23);
					}
				}
				if (MainGame.Stage.LevelInBlock == 3 && MainGame.Bombs < 500)
				{
					// Levels 3 and 4 repeat the same test, so two small targets arrive together on
					// each interval.
					if (MainGame.Bombs % interval == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 1, 5);
					}
					if (MainGame.Bombs % interval == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 1, 5);
					}
				}
				if (MainGame.Stage.LevelInBlock == 4 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % interval == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 1, 5);
					}
					if (MainGame.Bombs % interval == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 1, 5);
					}
					if (MainGame.Bombs % (interval * 4) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 1, 4);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage6)
			{
				if (MainGame.Stage.LevelInBlock == 0)
				{
					// With interval 16, small targets come every 48 calls and large ones every 80.
					// A formation-28 group with pattern 34 comes every 240, at remainder 10.
					// Formation 28 sits at X = -22, and pattern 34 starts it moving in +X.
					if (MainGame.Bombs % (interval * 3) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					if (MainGame.Bombs % (interval * 5) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 7);
					}
					if (MainGame.Bombs % (interval * 15) == 10)
					{
						this.ScheduleSpawnWithIndex(4 + rank / 3, 0, this.RandomSmallType(), 34, 0, 28);
					}
				}
				if (MainGame.Stage.LevelInBlock == 1)
				{
					if (MainGame.Bombs % (interval * 3) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					if (MainGame.Bombs % (interval * 5) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 7);
					}
					// From Bombs 401 to 499, level 1 swaps the formation-28 groups for a
					// formation-3 group every 20 calls.
					if (MainGame.Bombs > 400 && MainGame.Bombs < 500)
					{
						if (MainGame.Bombs % 20 == 0)
						{
							this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 4, 3);
						}
					}
					else if (MainGame.Bombs % (interval * 15) == 10)
					{
						this.ScheduleSpawnWithIndex(4 + rank / 3, 0, this.RandomSmallType(), 34, 0, 28);
					}
				}
				if (MainGame.Stage.LevelInBlock == 2)
				{
					if (MainGame.Bombs % (interval * 3) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					if (MainGame.Bombs % (interval * 5) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 7);
					}
					if (MainGame.Bombs % (interval * 15) == 10)
					{
						this.ScheduleSpawnWithIndex(4 + rank / 2, 0, this.RandomSmallType(), 34, 0, 28);
					}
					// With interval 16 the divisor is 480, so pattern 15 fires at Bombs 0 and 480
					// and pattern 18 at 150.
					if (MainGame.Bombs % (interval * 30) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 15, 13);
					}
					if (MainGame.Bombs % (interval * 30) == 150)
					{
						this.SpawnTarget(this.RandomLargeType(), 18, 13);
					}
				}
				if (MainGame.Stage.LevelInBlock == 3 && MainGame.Bombs % (interval * 5) == 10)
				{
					// Interval 2 spreads these members two calls apart.
					this.ScheduleSpawnWithIndex(4 + rank / 3, 2, this.RandomSmallType(), 34, 0, 28);
				}
				if (MainGame.Stage.LevelInBlock == 4)
				{
					if (MainGame.Bombs % (interval * 4) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 2, 5);
					}
					// Large targets skip Bombs 201 to 279 and 401 to 479, the spans right after
					// the pattern-47 and pattern-46 groups scheduled at 200 and 400.
					if ((MainGame.Bombs <= 200 || MainGame.Bombs >= 280) && (MainGame.Bombs <= 400 || MainGame.Bombs >= 480) && MainGame.Bombs % (interval * 6) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 4, 7);
					}
					if (MainGame.Bombs < 150 && MainGame.Bombs % (interval * 15) == 10)
					{
						this.ScheduleSpawnWithIndex(4 + rank / 3, 0, this.RandomSmallType(), 34, 0, 28);
					}
					if (MainGame.Bombs == 200)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(5, 0, MainGame.Spawner.RandomLargeType(), 47, 0, 27);
					}
					if (MainGame.Bombs == 400)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(5, 0, MainGame.Spawner.RandomLargeType(), 46, 20, 26);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage7)
			{
				if (MainGame.Stage.LevelInBlock == 0)
				{
					// (int)(interval * 1.5f) truncates, so interval 13 gives 19 and interval 16
					// gives 24. Pattern 44 targets aim along PlayerOffset for their first 20
					// updates.
					if (MainGame.Bombs < 200 && MainGame.Bombs % (int)((float)interval * 1.5f) == 0)
					{
						this.SpawnTarget(MainGame.Spawner.RandomSmallType(), 44, 0);
					}
					// interval / 2 + 2 uses integer division, giving 10 for interval 16 and 8 for
					// interval 13.
					if (MainGame.Bombs > 100 && MainGame.Bombs % (interval / 2 + 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 45, 5);
					}
				}
				if (MainGame.Stage.LevelInBlock == 1)
				{
					if (MainGame.Bombs < 300 && MainGame.Bombs % (int)((float)interval * 1.5f) == 0)
					{
						this.SpawnTarget(MainGame.Spawner.RandomSmallType(), 44, 5);
					}
					if (MainGame.Bombs > 200 && MainGame.Bombs % (interval / 2 + 5) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 45, 21);
					}
				}
				if (MainGame.Stage.LevelInBlock == 2 && MainGame.Bombs < 500 && MainGame.Bombs % (interval / 2 + 3) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 45, 21);
				}
				if (MainGame.Stage.LevelInBlock == 3)
				{
					if (MainGame.Bombs < 200 && MainGame.Bombs % (int)((float)interval * 1.5f) == 0)
					{
						this.SpawnTarget(MainGame.Spawner.RandomSmallType(), 44, 5);
					}
					if (MainGame.Bombs == 250)
					{
						MainGame.Spawner.ScheduleSpawnWithIndex(20, 0, MainGame.Spawner.RandomSmallType(), 43, 5, 23);
					}
					if (MainGame.Bombs > 100 && MainGame.Bombs % (interval / 2 + 3) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 45, 21);
					}
				}
				if (MainGame.Stage.LevelInBlock == 4)
				{
					if (MainGame.Bombs < 400 && MainGame.Bombs % (int)((float)interval * 2f) == 0)
					{
						this.SpawnTarget(MainGame.Spawner.RandomSmallType(), 44, 5);
					}
					if (MainGame.Bombs > 200 && MainGame.Bombs < 600 && MainGame.Bombs % (interval / 2 + 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 45, 21);
					}
				}
			}
			// Stage 8 has no LevelInBlock split, and everything runs in Bombs 1 to 499. With
			// interval 8, pattern 13 fires at Bombs 160, 320 and 480, and pattern 16 at 100, 260
			// and 420.
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage8 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
			{
				if (MainGame.Bombs % (interval * 2) == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 2, 5);
				}
				if (MainGame.Bombs % (interval * 5) == 0)
				{
					this.SpawnTarget(this.RandomLargeType(), 4, 7);
				}
				if (MainGame.Bombs % (interval * 20) == 0)
				{
					this.SpawnTarget(this.RandomLargeType(), 13, 7);
				}
				if (MainGame.Bombs % (interval * 20) == 100)
				{
					this.SpawnTarget(this.RandomLargeType(), 16, 7);
				}
				if (MainGame.Bombs % (interval * 10) == 0)
				{
					this.SpawnTarget(this.RandomLargeType(), 4, 13);
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage9)
			{
				if (MainGame.Stage.LevelInBlock == 0 && MainGame.Bombs % 50 == 0)
				{
					// A group of 6 + rank / 2 has 7 members at rank 3 and 11 at rank 10.
					this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 5, 3);
				}
				if (MainGame.Stage.LevelInBlock == 1)
				{
					if (MainGame.Bombs % 100 == 0)
					{
						this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 5, 3);
					}
					if (MainGame.Bombs % 100 == 50)
					{
						this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 4, 3);
					}
				}
				if (MainGame.Stage.LevelInBlock == 2)
				{
					if (MainGame.Bombs % (15 - rank / 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 24, 5);
					}
					if (MainGame.Bombs % (15 - rank / 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 25, 5);
					}
					if (MainGame.Bombs % 80 == 0)
					{
						this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 5, 3);
					}
				}
				if (MainGame.Stage.LevelInBlock == 3)
				{
					if (MainGame.Bombs % 50 == 0)
					{
						this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 5, 3);
					}
					if (MainGame.Bombs % 300 == 30)
					{
						this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 15, 3);
					}
				}
				if (MainGame.Stage.LevelInBlock == 4)
				{
					if (MainGame.Bombs % 120 == 10)
					{
						this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 5, 3);
					}
					if (MainGame.Bombs % 120 == 20)
					{
						this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 4, 3);
					}
					if (MainGame.Bombs % 120 == 30)
					{
						this.ScheduleSpawnWithIndex(6 + rank / 2, 0, this.RandomSmallType(), 27, 5, 3);
					}
				}
			}
			if (MainGame.ActivePreset == MainGame.MenuKind.Stage10)
			{
				if (MainGame.Stage.LevelInBlock == 0 && MainGame.Bombs > 0 && MainGame.Bombs < 500 && MainGame.Bombs % interval == 0)
				{
					this.SpawnTarget(this.RandomSmallType(), 42, 21);
				}
				if (MainGame.Stage.LevelInBlock == 1 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % interval == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 42, 21);
					}
					if (MainGame.Bombs % (interval * 20) == 0)
					{
						this.SpawnTarget(this.RandomLargeType(), 13, 13);
					}
					if (MainGame.Bombs % (interval * 20) == 100)
					{
						this.SpawnTarget(this.RandomLargeType(), 16, 13);
					}
				}
				if (MainGame.Stage.LevelInBlock == 2 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % (interval * 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 42, 21);
					}
					if (MainGame.Bombs % 100 == 0)
					{
						// Ten members with pattern 28 take MemberIndex 0 to 9, filling the
						// 36-degree ring. Level 2 passes option 22, and level 3 passes option 13.
						this.ScheduleSpawnWithIndex(10, 0, this.RandomSmallType(), 28, 22, 29);
					}
				}
				if (MainGame.Stage.LevelInBlock == 3 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % (interval * 2) == 0)
					{
						this.SpawnTarget(this.RandomSmallType(), 42, 21);
					}
					if (MainGame.Bombs % 100 == 0)
					{
						this.ScheduleSpawnWithIndex(10, 0, this.RandomSmallType(), 28, 13, 29);
					}
				}
				if (MainGame.Stage.LevelInBlock == 4 && MainGame.Bombs > 0 && MainGame.Bombs < 500)
				{
					if (MainGame.Bombs % 260 == 2)
					{
						// Twenty members with pattern 29 sit 18 degrees apart, so 20 * 18 = 360
						// closes the ring. Option 22 groups fire at Bombs 2 and 262, and option 13
						// groups at 150 and 410.
						this.ScheduleSpawnWithIndex(20, 0, this.RandomSmallType(), 29, 22, 30);
					}
					if (MainGame.Bombs % 260 == 150)
					{
						this.ScheduleSpawnWithIndex(20, 0, this.RandomSmallType(), 29, 13, 30);
					}
				}
			}
		}
	}

	public int RandomSmallType()
	{
		// Math.Abs folds negative noise onto the positive side, and the cast truncates. A noise of
		// 0.7 or -0.7 gives 2.093 and kind 2. Any magnitude below 1 gives kind 0, 1 or 2.
		return (int)Math.Abs(MainGame.NextNoise() * 2.99f);
	}

	public int RandomLargeType()
	{
		// This uses the same folding with 3.99 and an offset of 3, so a magnitude below 1 gives
		// kinds 3 to 6. A noise of 0.5 gives 1.995, truncated to 1, which is kind 4.
		return (int)Math.Abs(MainGame.NextNoise() * 3.99f) + 3;
	}

	/// <summary>
	/// Sets or adjusts Velocity from the pattern number and Age, and some patterns also write
	/// Position directly. Patterns 19 to 29 keep the X that UpdateTarget has just advanced and
	/// overwrite Y and Z on every update. The other patterns only shape Velocity for the next
	/// movement step.
	/// </summary>
	public void UpdateMovementPattern(Shooter target)
	{
		int num = 0;
		if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
		{
			num = MainGame.Stage.Multiplier;
		}
		if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless)
		{
			num = MainGame.Stage.BlockIndex;
		}
		// num is capped at 10, but unlike GetFormationPosition it leaves a 0 as 0. Pattern 28 at
		// num 0 drifts at exactly -0.1.
		if (num > 10)
		{
			num = 10;
		}
		switch (target.MovePattern)
		{
		case 0:
			// Pattern 0 zeroes Velocity on every update, so the target stays where it spawned.
			target.Velocity = new Vector3(0f, 0f, 0f);
			return;
		case 1:
			// UpdateTarget increments Age before calling here, so Age == 1 is the first update after
			// spawn. That is where every pattern sets its start state.
			if (target.Age == 1)
			{
				target.Position = MainGame.GetRandomOrbitPoint();
				target.Velocity = new Vector3(-0.1f + MainGame.NextNoise() * 0.05f, 0f, 0f);
			}
			// Past Age 4000 the X drift is zeroed on every update, which parks the target.
			if (target.Age > 4000)
			{
				target.Velocity.X = 0f;
				return;
			}
			break;
		case 2:
			if (target.Age == 1)
			{
				target.Position = MainGame.GetRandomOrbitPoint();
				target.Velocity = new Vector3(-0.15f, 0f, 0f);
			}
			if (target.Age > 4000)
			{
				target.Velocity.X = 0f;
				return;
			}
			break;
		case 3:
			if (target.Age == 1)
			{
				target.Position = MainGame.GetRandomOrbitPoint();
				target.Velocity = new Vector3(-0.45f, 0f, 0f);
			}
			// Starts fast toward -X and gains 0.01 per frame. After about 45 frames it passes zero
			// and then stops accelerating, until Age passes 120. After that it keeps speeding up
			// toward +X and leaves the area.
			if (target.Velocity.X < 0f || target.Age > 120)
			{
				target.Velocity.X += 0.01f;
				return;
			}
			break;
		case 4:
			if (target.Age == 1)
			{
				target.Position = MainGame.GetRandomOrbitPoint();
				target.Velocity = new Vector3(-0.45f, 0f, 0f);
			}
			// Same as pattern 3, but the dwell lasts until Age passes 240.
			if (target.Velocity.X < 0f || target.Age > 240)
			{
				target.Velocity.X += 0.01f;
				return;
			}
			break;
		case 5:
			if (target.Age == 1)
			{
				// Patterns 5 to 8 act only at Age 1. They start at (20, 9) or (20, -9), turned by
				// the camera rotation, and set an X drift of -0.2 or -0.3 that never changes
				// afterwards.
				target.Position = Vector3.Transform(new Vector3(20f, 9f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = new Vector3(-0.2f, 0f, 0f);
				return;
			}
			break;
		case 6:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(20f, 9f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = new Vector3(-0.3f, 0f, 0f);
				return;
			}
			break;
		case 7:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(20f, -9f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = new Vector3(-0.2f, 0f, 0f);
				return;
			}
			break;
		case 8:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(20f, -9f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = new Vector3(-0.3f, 0f, 0f);
				return;
			}
			break;
		case 9:
			if (target.Age == 1)
			{
				// Patterns 9 to 11 set only a drift and keep the Position given at spawn.
				// Formation groups rely on this to hold their layout.
				target.Velocity = new Vector3(-0.1f, 0f, 0f);
			}
			if (target.Age > 4000)
			{
				target.Velocity.X = 0f;
				return;
			}
			break;
		case 10:
			if (target.Age == 1)
			{
				target.Velocity = new Vector3(-0.15f, 0f, 0f);
			}
			if (target.Age > 4000)
			{
				target.Velocity.X = 0f;
				return;
			}
			break;
		case 11:
			if (target.Age == 1)
			{
				target.Velocity = new Vector3(-0.2f, 0f, 0f);
			}
			if (target.Age > 4000)
			{
				target.Velocity.X = 0f;
				return;
			}
			break;
		case 12:
			if (target.Age == 1)
			{
				target.Position = new Vector3(20f, 0f, 0f);
				target.Velocity = new Vector3(-0.45f, 0f, 0f);
			}
			// Same reversal as pattern 3, starting from (20, 0, 0) with a dwell until Age passes
			// 360.
			if (target.Velocity.X < 0f || target.Age > 360)
			{
				target.Velocity.X += 0.01f;
				return;
			}
			break;
		case 13:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(14f, 16f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = Vector3.Transform(Vector3.Down * 0.1f, MainGame.Camera.YawPitchRotation);
			}
			if (target.Age > 90 && target.Age < 180)
			{
				// Steering toward PlayerOffset is applied only for frames 91..179.
				target.Velocity += Vector3.Normalize(target.PlayerOffset) * 0.004f;
			}
			// The renormalisation means the PlayerOffset nudge only turns the heading, and the
			// speed stays at 0.15. Patterns 14 and 17 turn harder, by 0.006 per update over Age 41
			// to 99, at speed 0.3.
			target.Velocity = Vector3.Normalize(target.Velocity) * 0.15f;
			return;
		case 14:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(14f, 16f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = Vector3.Transform(Vector3.Down * 0.1f, MainGame.Camera.YawPitchRotation);
			}
			if (target.Age > 40 && target.Age < 100)
			{
				target.Velocity += Vector3.Normalize(target.PlayerOffset) * 0.006f;
			}
			target.Velocity = Vector3.Normalize(target.Velocity) * 0.3f;
			return;
		case 15:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(-14f, 16f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = Vector3.Transform(Vector3.Down * 0.1f, MainGame.Camera.YawPitchRotation);
			}
			if (target.Age > 90 && target.Age < 180)
			{
				target.Velocity += Vector3.Normalize(target.PlayerOffset) * 0.004f;
			}
			target.Velocity = Vector3.Normalize(target.Velocity) * 0.15f;
			return;
		case 16:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(14f, -16f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = Vector3.Transform(Vector3.Up * 0.1f, MainGame.Camera.YawPitchRotation);
			}
			if (target.Age > 90 && target.Age < 180)
			{
				target.Velocity += Vector3.Normalize(target.PlayerOffset) * 0.004f;
			}
			target.Velocity = Vector3.Normalize(target.Velocity) * 0.15f;
			return;
		case 17:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(14f, -16f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = Vector3.Transform(Vector3.Up * 0.1f, MainGame.Camera.YawPitchRotation);
			}
			if (target.Age > 40 && target.Age < 100)
			{
				target.Velocity += Vector3.Normalize(target.PlayerOffset) * 0.006f;
			}
			target.Velocity = Vector3.Normalize(target.Velocity) * 0.3f;
			return;
		case 18:
			if (target.Age == 1)
			{
				target.Position = Vector3.Transform(new Vector3(-14f, -16f, 0f), MainGame.Camera.YawPitchRotation);
				target.Velocity = Vector3.Transform(Vector3.Up * 0.1f, MainGame.Camera.YawPitchRotation);
			}
			if (target.Age > 90 && target.Age < 180)
			{
				target.Velocity += Vector3.Normalize(target.PlayerOffset) * 0.004f;
			}
			target.Velocity = Vector3.Normalize(target.Velocity) * 0.15f;
			return;
		case 19:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.05f, 0f, 0f);
			}
			// X is kept from the previous frame, after UpdateTarget has added Velocity.X to it. Y and Z
			// are overwritten every frame. A pitch rotation turns about the X axis, so the target
			// traces a radius-8 circle in the YZ plane while drifting along X. Here the angle
			// equals Age degrees, so one turn takes 360 frames.
			target.Position.Y = 8f;
			target.Position.Z = 0f;
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.Age), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 20:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.1f, 0f, 0f);
			}
			target.Position.Y = 8f;
			target.Position.Z = 0f;
			// The angle is Age * 2 + 180 degrees, so a turn takes 180 frames and starts on the
			// opposite side of the circle (182 degrees at Age 1).
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.Age * 2 + 180), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 21:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.1f, 0f, 0f);
			}
			// Patterns 20 to 23 start from Y = 8, Z = 8, Y = -8 and Z = -8 and share one angle. At
			// any Age their points sit a quarter turn apart on the same circle.
			target.Position.Y = 0f;
			target.Position.Z = 8f;
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.Age * 2 + 180), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 22:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.1f, 0f, 0f);
			}
			target.Position.Y = -8f;
			target.Position.Z = 0f;
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.Age * 2 + 180), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 23:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.1f, 0f, 0f);
			}
			target.Position.Y = 0f;
			target.Position.Z = -8f;
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.Age * 2 + 180), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 24:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.3f, 0f, 0f);
			}
			target.Position.Y = 8f;
			target.Position.Z = 0f;
			// The angle is Age * 4 + 180 degrees, so a turn takes 90 frames.
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.Age * 4 + 180), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 25:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.3f, 0f, 0f);
			}
			target.Position.Y = -8f;
			// Patterns 24 and 25 start from Y = 8 and Y = -8 with the same fast angle, so they
			// stay on opposite sides of the circle.
			target.Position.Z = 0f;
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.Age * 4 + 180), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 26:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.05f, 0f, 0f);
			}
			// MemberIndex holds index - 1 from SpawnPatternTarget. Even values place the target at Y = MemberIndex
			// and odd values at Y = -(MemberIndex + 1), so the members fan out to alternate sides. For
			// example, indices 1..5 give MemberIndex 0, 1, 2, 3, 4 and Y = 0, -2, 2, -4, 4.
			if (target.MemberIndex % 2f == 0f)
			{
				target.Position.Y = target.MemberIndex;
			}
			else
			{
				target.Position.Y = -(target.MemberIndex + 1f);
			}
			target.Position.Z = 0f;
			// The angle uses the shared MainGame.Bombs, so every member of a group turns in step
			// whatever frame it spawned on. The Age * 0.1 term adds only a small per-target lag,
			// and the whole sum is scaled by 5 degrees.
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(((float)MainGame.Bombs + (float)target.Age * 0.1f) * 5f + 180f), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 27:
			if (target.Age == 1)
			{
				target.Position.X = 20f;
				target.Velocity = new Vector3(-0.2f, 0f, 0f);
			}
			// Same alternating fan as pattern 26: even MemberIndex gives Y = MemberIndex, odd MemberIndex gives Y = -(MemberIndex +
			// 1). Only the drift speed differs.
			if (target.MemberIndex % 2f == 0f)
			{
				target.Position.Y = target.MemberIndex;
			}
			else
			{
				target.Position.Y = -(target.MemberIndex + 1f);
			}
			target.Position.Z = 0f;
			this.RotationMatrix = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(((float)MainGame.Bombs + (float)target.Age * 0.1f) * 5f + 180f), 0f);
			target.Position = Vector3.Transform(target.Position, this.RotationMatrix);
			return;
		case 28:
			if (target.Age == 1)
			{
				target.Position = new Vector3(20f, 0f, 0f);
				// With num 3 the drift is -0.1 - 3 * 0.005 = -0.115.
				target.Velocity = new Vector3(-0.1f - (float)num * 0.005f, 0f, 0f);
			}
			target.Position.Y = 9f;
			target.Position.Z = 0f;
			// Members are spaced 36 degrees apart by MemberIndex, so 10 members close the ring. The ring
			// turns 3.6 degrees per frame, one turn per 100 frames, while X drifts at -0.1 - num *
			// 0.005 per frame.
			target.Position = Vector3.Transform(target.Position, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.MemberIndex * 36f - (float)target.Age * 3.6f), 0f));
			return;
		case 29:
			if (target.Age == 1)
			{
				target.Position = new Vector3(20f, 0f, 0f);
				target.Velocity = new Vector3(-0.1f - (float)num * 0.005f, 0f, 0f);
			}
			target.Position.Y = 9f;
			target.Position.Z = 0f;
			// Pattern 29 halves the spacing to 18 degrees, so 20 members close the ring.
			target.Position = Vector3.Transform(target.Position, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(target.MemberIndex * 18f - (float)target.Age * 3.6f), 0f));
			return;
		case 30:
			if (target.Age == 1)
			{
				target.Velocity = new Vector3(-0.35f, 0f, 0f);
			}
			// Decelerates from -0.35 by 0.01 per frame, reaching about zero near frame 35. At
			// frame 120 it turns toward PlayerOffset at speed 0.2.
			if (target.Velocity.X < 0f && target.Age < 120)
			{
				target.Velocity.X += 0.01f;
			}
			if (target.Age == 120)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * 0.2f;
				return;
			}
			break;
		case 31:
			if (target.Age == 1)
			{
				// Velocity shrinks by 5% on each update below Age 40, from 0.35 to about 0.047 by
				// Age 39. It is cut to zero at Age 40 and stays zero until the launch at Age 120.
				target.Velocity = Vector3.Transform(new Vector3(0f, 0.35f, 0f), MainGame.Camera.YawPitchRotation);
			}
			if (target.Age < 40)
			{
				target.Velocity *= 0.95f;
			}
			if (target.Age == 40)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 120)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * 0.2f;
				return;
			}
			break;
		case 32:
			if (target.Age == 1)
			{
				target.Velocity = Vector3.Transform(new Vector3(0f, -0.35f, 0f), MainGame.Camera.YawPitchRotation);
			}
			if (target.Age < 40)
			{
				target.Velocity *= 0.95f;
			}
			if (target.Age == 40)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 120)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * 0.2f;
				return;
			}
			break;
		case 33:
			if (target.Age == 1)
			{
				// This mirrors pattern 30. It starts at +0.35 and sheds 0.01 per update until X is
				// no longer positive.
				target.Velocity = new Vector3(0.35f, 0f, 0f);
			}
			if (target.Velocity.X > 0f && target.Age < 120)
			{
				target.Velocity.X -= 0.01f;
			}
			if (target.Age == 120)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * 0.2f;
				return;
			}
			break;
		case 34:
			if (target.Age == 1)
			{
				target.Velocity = new Vector3(0.35f, 0f, 0f);
			}
			// X reaches about zero near Age 35, before the Age 50 cutoff. The target then hangs
			// until the launch at Age 80.
			if (target.Velocity.X > 0f && target.Age < 50)
			{
				target.Velocity.X -= 0.01f;
			}
			if (target.Age == 80)
			{
				// The launch speed grows with Multiplier: 0.2 + Multiplier * 0.02. Multiplier 3 gives 0.26.
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.2f + (float)MainGame.Stage.Multiplier * 0.02f);
				return;
			}
			break;
		case 35:
			if (target.Age == 1)
			{
				target.Velocity = new Vector3(-0.35f, 0f, 0f);
			}
			if (target.Velocity.X < 0f && target.Age < 50)
			{
				target.Velocity.X += 0.01f;
			}
			if (target.Age == 80)
			{
				// Patterns 35 to 37 use the same Age 80 launch as pattern 34. Patterns 36 and 37
				// first decay by 5% per update and stop at Age 40.
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.2f + (float)MainGame.Stage.Multiplier * 0.02f);
				return;
			}
			break;
		case 36:
			if (target.Age == 1)
			{
				target.Velocity = Vector3.Transform(new Vector3(0f, 0.35f, 0f), MainGame.Camera.YawPitchRotation);
			}
			if (target.Age < 40)
			{
				target.Velocity *= 0.95f;
			}
			if (target.Age == 40)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 80)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.2f + (float)MainGame.Stage.Multiplier * 0.02f);
				return;
			}
			break;
		case 37:
			if (target.Age == 1)
			{
				target.Velocity = Vector3.Transform(new Vector3(0f, -0.35f, 0f), MainGame.Camera.YawPitchRotation);
			}
			if (target.Age < 40)
			{
				target.Velocity *= 0.95f;
			}
			if (target.Age == 40)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 80)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.2f + (float)MainGame.Stage.Multiplier * 0.02f);
				return;
			}
			break;
		case 38:
			if (target.Age == 1)
			{
				// Velocity shrinks by 10% per update for Age 1 to 19, from 0.7 to about 0.095. It
				// is zeroed at Age 20, and at Age 40 the target launches along PlayerOffset at 0.2
				// + num * 0.02, so num 5 gives 0.3.
				target.Velocity = new Vector3(0.7f, 0f, 0f);
			}
			if (target.Velocity.X > 0f && target.Age < 20)
			{
				target.Velocity *= 0.9f;
			}
			if (target.Age == 20)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 40)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.2f + (float)num * 0.02f);
				return;
			}
			break;
		case 39:
			if (target.Age == 1)
			{
				target.Velocity = new Vector3(-0.7f, 0f, 0f);
			}
			if (target.Velocity.X < 0f && target.Age < 20)
			{
				target.Velocity *= 0.9f;
			}
			if (target.Age == 20)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 40)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.2f + (float)num * 0.02f);
				return;
			}
			break;
		case 40:
			if (target.Age == 1)
			{
				target.Velocity = Vector3.Transform(new Vector3(0f, 0.7f, 0f), MainGame.Camera.YawPitchRotation);
			}
			if (target.Age < 20)
			{
				target.Velocity *= 0.9f;
			}
			if (target.Age == 20)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 40)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.2f + (float)num * 0.02f);
				return;
			}
			break;
		case 41:
			if (target.Age == 1)
			{
				target.Velocity = Vector3.Transform(new Vector3(0f, -0.7f, 0f), MainGame.Camera.YawPitchRotation);
			}
			if (target.Age < 20)
			{
				target.Velocity *= 0.9f;
			}
			if (target.Age == 20)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 40)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.2f + (float)num * 0.02f);
				return;
			}
			break;
		case 42:
			if (target.Age == 1)
			{
				target.Position = MainGame.GetRandomOrbitPoint();
				target.Velocity = new Vector3(-0.1f - MainGame.NextNoise() * 0.4f, 0f, 0f);
			}
			if (target.Age > 4000)
			{
				target.Velocity.X = 0f;
				return;
			}
			break;
		case 43:
			if (target.Age == 1)
			{
				// Pattern 43 aims at the world origin, not at PlayerOffset. It starts at speed 1.3
				// toward the origin, shrinks by 10% per update until Age 29 and stops at 30. From
				// Age 60 it moves at a steady 0.15 + num * 0.01, so num 5 gives 0.2.
				target.Velocity = Vector3.Normalize(Vector3.Zero - target.Position) * 1.3f;
			}
			if (target.Age < 30)
			{
				target.Velocity *= 0.9f;
			}
			if (target.Age == 30)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 60)
			{
				target.Velocity = Vector3.Normalize(Vector3.Zero - target.Position) * (0.15f + (float)num * 0.01f);
				return;
			}
			break;
		case 44:
			if (target.Age == 1)
			{
				// The start point is redrawn until X is at least -10, so the target never starts
				// with X below -10.
				do
				{
					target.Position = Vector3.Transform(MainGame.GetRandomPointOnCircle(), MainGame.Camera.YawPitchRotation);
				}
				while (target.Position.X < -10f);
			}
			if (target.Age <= 20)
			{
				// For the first 20 frames the heading is re-aimed at PlayerOffset every frame. After that it
				// keeps the last heading.
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.3f + (float)num * 0.002f);
				return;
			}
			break;
		case 45:
			if (target.Age == 1)
			{
				do
				{
					target.Position = MainGame.GetRandomOrbitPoint();
				}
				while (target.Position.X < -8f);
			}
			// Pattern 45 is faster than pattern 44, at 0.5 + num * 0.007. Its heading freezes
			// after Age 20 in the same way.
			if (target.Age <= 20)
			{
				target.Velocity = Vector3.Normalize(target.PlayerOffset) * (0.5f + (float)num * 0.007f);
				return;
			}
			break;
		case 46:
			if (target.Age == 1)
			{
				// Pattern 46 runs out at +0.6 and decays by 4% per update over Age 41 to 99, to
				// about 0.054. It stops at Age 100, and from Age 341 it grows by 5% per update
				// from 0.1, reaching about 1.87 after 60 more updates.
				target.Velocity = new Vector3(0.6f, 0f, 0f);
			}
			if (target.Age > 40 && target.Age < 100)
			{
				target.Velocity *= 0.96f;
			}
			if (target.Age == 100)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 340)
			{
				target.Velocity = new Vector3(0.1f, 0f, 0f);
			}
			if (target.Age > 340)
			{
				target.Velocity *= 1.05f;
				return;
			}
			break;
		case 47:
			if (target.Age == 1)
			{
				// Pattern 47 starts at -0.6 and decays by 5% over Age 41 to 79, to about 0.081. It
				// stops at Age 80, and from Age 201 it grows by 1% per update from 0.1.
				target.Velocity = new Vector3(-0.6f, 0f, 0f);
			}
			if (target.Age > 40 && target.Age < 80)
			{
				target.Velocity *= 0.95f;
			}
			if (target.Age == 80)
			{
				target.Velocity = Vector3.Zero;
			}
			if (target.Age == 200)
			{
				target.Velocity = new Vector3(0.1f, 0f, 0f);
			}
			if (target.Age > 200)
			{
				target.Velocity *= 1.01f;
				return;
			}
			break;
		// Pattern numbers without a case leave Velocity as it is. A SpawnTarget spawn keeps its X
		// drift of -0.02, and a SpawnPatternTarget spawn stays at rest.
		default:
			return;
		}
	}

	/// <summary>
	/// Fixed pool whose entries are created once in the constructor and then reused. InUse marks
	/// which slots are occupied.
	/// </summary>
	public Shooter[] Targets = new Shooter[200];

	/// <summary>
	/// Fixed schedule pool. A slot whose Remaining is 0 is free to claim.
	/// </summary>
	public SpawnSchedule[] SpawnSchedules = new SpawnSchedule[20];

	/// <summary>
	/// This and the following AnimatedModel fields are assigned only by LoadContent and are null
	/// before it runs.
	/// </summary>
	public AnimatedModel HitSprite;

	public AnimatedModel MissSprite;

	public AnimatedModel ExplosionSprite;

	public AnimatedModel ShockwaveSprite;

	public AnimatedModel SmokeSprite;

	public AnimatedModel BossSprite;

	public AnimatedModel BossShieldSprite;

	public AnimatedModel BossExplosionSprite;

	/// <summary>
	/// Index of the schedule slot most recently claimed by ScheduleSpawn or ScheduleSpawnWithIndex.
	/// Each claim restarts it from 0 before the scan.
	/// </summary>
	public int ActiveEffectIndex;

	/// <summary>
	/// Scratch rotation shared by patterns 19 to 27. Each use rebuilds it before transforming, so
	/// it carries nothing from one target to the next.
	/// </summary>
	public Matrix RotationMatrix;
}
