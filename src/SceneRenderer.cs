/*
 * Loads the 3D scenery models and two textures, then each frame draws the ones that match the
 * global MainGame state. ActivePreset picks the stage, ScoreDisplayMode picks the Normal or
 * Endless variant, and the Bombs and Lives counters drive model positions. LoadSecondaryModels has
 * to run before LoadModels, because LoadModels walks StageModel's meshes. Each frame,
 * SpawnEnvironment adds ambient particles, while DrawMainScene, DrawBlendedLayers and
 * DrawForeground issue draws through MainGame.EffectRenderer with the shared world, view and
 * projection matrices. TargetPosition is written by DrawMainScene in Stage2 and read by the other
 * two, and ShakeTicks counts down a vertical jitter on the Stage2 plane.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// Keeps no device or content manager of its own: each method receives the one it needs, and all
/// stage, mode and counter state comes from static MainGame members.
/// </summary>
public sealed class SceneRenderer
{
	/// <summary>
	/// Starts with no shake pending; TargetPosition keeps the struct default of zero until
	/// DrawMainScene writes it in Stage2, and IsLoaded stays false until LoadModels finishes.
	/// </summary>
	public SceneRenderer()
	{
		this.ShakeTicks = 0;
		this.ShakeOffset = Vector3.Zero;
	}
	
	/// <summary>
	/// Loads 24 models and two textures, then switches every mesh part of StageModel to
	/// MainGame.effectPost. StageModel is assigned only by LoadSecondaryModels, so if that has not
	/// run yet StageModel is null and the mesh loop throws before IsLoaded is set.
	/// </summary>
	public void LoadModels(ContentManager g)
	{
		this.ShipModel = new AnimatedModel(StringTable.GetString(-1576649038), g);
		this.PlaneModel = new AnimatedModel(StringTable.GetString(-1576649007), g);
		this.BossModel = new AnimatedModel(StringTable.GetString(-1576648972), g);
		this.TowerModel = new AnimatedModel(StringTable.GetString(-1576648933), g);
		this.WingModel = new AnimatedModel(StringTable.GetString(-1576648898), g);
		this.WingTipModel = new AnimatedModel(StringTable.GetString(-1576648867), g);
		this.CarrierModel = new AnimatedModel(StringTable.GetString(-1576648821), g);
		this.HangarModel = new AnimatedModel(StringTable.GetString(-1576648786), g);
		this.DriftModel = new AnimatedModel(StringTable.GetString(-1576648745), g);
		this.BargeModel = new AnimatedModel(StringTable.GetString(-1576648707), g);
		this.CableModel = new AnimatedModel(StringTable.GetString(-1576650709), g);
		this.CoastModel = new AnimatedModel(StringTable.GetString(-1576650672), g);
		this.WakeModel = new AnimatedModel(StringTable.GetString(-1576650629), g);
		this.ReefModel = new AnimatedModel(StringTable.GetString(-1576650589), g);
		this.CraneModel = new AnimatedModel(StringTable.GetString(-1576650550), g);
		this.CliffModel = new AnimatedModel(StringTable.GetString(-1576650515), g);
		this.DunesModel = new AnimatedModel(StringTable.GetString(-1576650476), g);
		this.ShadowModel = new AnimatedModel(StringTable.GetString(-1576650433), g);
		this.BeaconModel = new AnimatedModel(StringTable.GetString(-1576650394), g);
		this.GateModel = new AnimatedModel(StringTable.GetString(-1576650354), g);
		this.PylonModel = new AnimatedModel(StringTable.GetString(-1576650319), g);
		this.WindmillModel = new AnimatedModel(StringTable.GetString(-1576650279), g);
		this.CockpitModel = new AnimatedModel(StringTable.GetString(-1576650233), g);
		this.GunshipModel = new AnimatedModel(StringTable.GetString(-1576650202), g);
		// Both textures are loaded before the mesh loop because that loop binds them to a
		// StageModel effect.
		this.DiffuseTexture = g.Load<Texture2D>(StringTable.GetString(-1576650168));
		this.SecondaryTexture = g.Load<Texture2D>(StringTable.GetString(-1576650126));
		// The counter runs across all meshes and all parts rather than restarting per mesh, and
		// the effects loop is nested inside the parts loop. Only the first effect reached overall
		// sees i equal to 1; for example, with two meshes of one part and one effect each, i
		// becomes 1 and then 2, and only the first mesh's effect gets the textures.
		int i = 0;
		foreach (ModelMesh modelMesh in this.StageModel.Model.Meshes)
		{
			foreach (ModelMeshPart meshPart in modelMesh.MeshParts)
			{
				// Every part of StageModel is pointed at the single shared effectPost instance.
				meshPart.Effect = _3DSTG.MainGame.effectPost;
				foreach (Microsoft.Xna.Framework.Graphics.Effect effect in modelMesh.Effects)
				{
					i++;
					if (i == 1)
					{
						// Both texture parameters go to that same first effect; any later effect
						// keeps whatever values it already held.
						effect.Parameters[StringTable.GetString(-1576650087)].SetValue(this.DiffuseTexture);
					}
					if (i == 1)
					{
						effect.Parameters[StringTable.GetString(-1576650072)].SetValue(this.SecondaryTexture);
					}
				}
			}
		}
		// Set last, so it becomes true only after every load above has returned without throwing.
		this.IsLoaded = true;
	}
	/// <summary>
	/// Loads ten models, including StageModel, which LoadModels reads, so this method must be
	/// called before LoadModels.
	/// </summary>
	public void LoadSecondaryModels(ContentManager g)
	{
		this.StageModel = new AnimatedModel(StringTable.GetString(-1576650056), g);
		this.PropModel = new AnimatedModel(StringTable.GetString(-1576650010), g);
		this.EnemyModel = new AnimatedModel(StringTable.GetString(-1576649979), g);
		this.MissileModel = new AnimatedModel(StringTable.GetString(-1576649928), g);
		this.TrailModel = new AnimatedModel(StringTable.GetString(-1576649874), g);
		this.ExhaustModel = new AnimatedModel(StringTable.GetString(-1576649825), g);
		this.FlareModel = new AnimatedModel(StringTable.GetString(-1576649780), g);
		this.SkyboxModel = new AnimatedModel(StringTable.GetString(-1576655870), g);
		this.PierModel = new AnimatedModel(StringTable.GetString(-1576655836), g);
		this.LighthouseModel = new AnimatedModel(StringTable.GetString(-1576655793), g);
	}
	/// <summary>
	/// Spawns per-frame ambient particles for the Stage2 and Stage4 stages. It is meant to be called
	/// once per update, because the modulo gates on LoopCount and Lives assume one call per tick.
	/// </summary>
	public void SpawnEnvironment()
	{
		// Both branches need the Stage2 preset. The mode Normal uses a Lives limit and the mode Endless a
		// Bombs limit, so ambient spawning stops once the stage's counter passes its bound.
		if ((_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage2 && _3DSTG.MainGame.Lives < 2750 && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal) || (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless && _3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage2 && _3DSTG.MainGame.Bombs < 1600))
		{
			// Every third LoopCount value (0 included), two far particles appear near X 2000 and Y
			// -340, moving at -2500 on X. Their Z is a NextFloat-based spread of 2000 around zero,
			// shifted to -1500 for one particle and +1500 for the other.
			if (_3DSTG.MainGame.LoopCount % 3 == 0)
			{
				_3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3((float)_3DSTG.MainGame.NextFloat() * 100f + 2000f, (float)_3DSTG.MainGame.NextFloat() * 40f - 340f, (float)_3DSTG.MainGame.NextFloat() * 2000f - 1000f - 1500f), new Vector3(-2500f, 0f, 0f));
				_3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3((float)_3DSTG.MainGame.NextFloat() * 100f + 2000f, (float)_3DSTG.MainGame.NextFloat() * 40f - 340f, (float)_3DSTG.MainGame.NextFloat() * 2000f - 1000f + 1500f), new Vector3(-2500f, 0f, 0f));
			}
			// A nearer layer on the same gate spawns two particles with X base 1200 and X speed
			// -1000. One spreads 1400 wide around Z 0 from Y base -240, the other 2000 wide from Y
			// base -220.
			if (_3DSTG.MainGame.LoopCount % 3 == 0)
			{
				_3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3((float)_3DSTG.MainGame.NextFloat() * 100f + 1200f, (float)_3DSTG.MainGame.NextFloat() * 20f - 240f, (float)_3DSTG.MainGame.NextFloat() * 1400f - 700f), new Vector3(-1000f, 0f, 0f));
				_3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3((float)_3DSTG.MainGame.NextFloat() * 100f + 1200f, (float)_3DSTG.MainGame.NextFloat() * 20f - 220f, (float)_3DSTG.MainGame.NextFloat() * 2000f - 1000f), new Vector3(-1000f, 0f, 0f));
			}
			// When Lives is a multiple of 70 (0 included), three ParticleBurst2 scripts are queued
			// high above the scene. RandomSource.Next excludes its upper bound, so X runs 0 to
			// 5999. Two bursts sit near Y 2000 with Z shifted by -3000 and +3000, and one sits
			// near Y 4000 around Z 0.
			if (_3DSTG.MainGame.Lives % 70 == 0)
			{
				_3DSTG.MainGame.Scripts.Add(new ParticleBurst2(_3DSTG.MainGame.CloudLayer, _3DSTG.MainGame.MountainLayer, _3DSTG.MainGame.PlayerLayer, new Vector3((float)(_3DSTG.MainGame.RandomSource.Next(-3000, 3000) + 3000), (float)_3DSTG.MainGame.NextFloat() * 40f + 2000f, (float)(_3DSTG.MainGame.RandomSource.Next(-2000, 2000) - 3000)), 1, 1));
				_3DSTG.MainGame.Scripts.Add(new ParticleBurst2(_3DSTG.MainGame.CloudLayer, _3DSTG.MainGame.MountainLayer, _3DSTG.MainGame.PlayerLayer, new Vector3((float)(_3DSTG.MainGame.RandomSource.Next(-3000, 3000) + 3000), (float)_3DSTG.MainGame.NextFloat() * 40f + 2000f, (float)(_3DSTG.MainGame.RandomSource.Next(-2000, 2000) + 3000)), 1, 1));
				_3DSTG.MainGame.Scripts.Add(new ParticleBurst2(_3DSTG.MainGame.CloudLayer, _3DSTG.MainGame.MountainLayer, _3DSTG.MainGame.PlayerLayer, new Vector3((float)(_3DSTG.MainGame.RandomSource.Next(-3000, 3000) + 3000), (float)_3DSTG.MainGame.NextFloat() * 40f + 4000f, (float)_3DSTG.MainGame.RandomSource.Next(-2000, 2000)), 1, 1));
			}
			// Three sparks per call, spawned only in mode Normal, all around TargetPosition.
			for (int i = 0; i < 3; i++)
			{
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
				{
					// The angle is 90 to 269 degrees, because Next excludes 270. Its cosine is
					// therefore never positive, so the point lies on the negative-Z half of a
					// radius-300 circle in the YZ plane.
					double num = MathHelper.ToRadians(_3DSTG.MainGame.RandomSource.Next(90, 270));
					float z = (float)Math.Cos(num);
					float y = (float)Math.Sin(num);
					// The random yaw (Next(-360, 360) + 180, so -180 to 539 degrees) swings that
					// half circle around the Y axis, scattering sparks over a shell around the
					// origin.
					Vector3 vector = Vector3.Transform(new Vector3(0f, y * 300f, z * 300f), Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(_3DSTG.MainGame.RandomSource.Next(-360, 360) + 180), 0f, 0f));
					// A fixed offset is applied before the ring is centred on TargetPosition, so
					// the sparks follow the target wherever DrawMainScene last put it.
					vector.X -= 30f;
					vector.Y -= 50f;
					vector += this.TargetPosition;
					// Each spark gets ±10 position jitter and a velocity near (2000, 2200, 0),
					// with -20 to 19 jitter per axis because Next excludes its upper bound.
					_3DSTG.MainGame.PlayerLayer.AddParticle(new Vector3(vector.X + (float)_3DSTG.MainGame.RandomSource.Next(-10, 10), vector.Y + (float)_3DSTG.MainGame.RandomSource.Next(-10, 10), vector.Z + (float)_3DSTG.MainGame.RandomSource.Next(-10, 10)), new Vector3((float)(_3DSTG.MainGame.RandomSource.Next(-20, 20) + 2000), (float)(_3DSTG.MainGame.RandomSource.Next(-20, 20) + 2200), (float)_3DSTG.MainGame.RandomSource.Next(-20, 20)));
				}
			}
		}
		// Stage4 uses the same two-layer pattern as Stage2, but with higher Y bases and wider ±2500 Z
		// lanes.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage4)
		{
			if (_3DSTG.MainGame.LoopCount % 3 == 0)
			{
				_3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3((float)_3DSTG.MainGame.NextFloat() * 100f + 2000f, (float)_3DSTG.MainGame.NextFloat() * 40f - 90f, (float)_3DSTG.MainGame.NextFloat() * 2000f - 1000f - 2500f), new Vector3(-2500f, 0f, 0f));
				_3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3((float)_3DSTG.MainGame.NextFloat() * 100f + 2000f, (float)_3DSTG.MainGame.NextFloat() * 40f - 90f, (float)_3DSTG.MainGame.NextFloat() * 2000f - 1000f + 2500f), new Vector3(-2500f, 0f, 0f));
			}
			// Stage4's near layer adds one particle per third tick, where Stage2 adds two, and
			// this stage has no Lives, Bombs or mode limit.
			if (_3DSTG.MainGame.LoopCount % 3 == 0)
			{
				_3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3((float)_3DSTG.MainGame.NextFloat() * 100f + 1200f, (float)_3DSTG.MainGame.NextFloat() * 20f - 190f, (float)_3DSTG.MainGame.NextFloat() * 1400f - 700f), new Vector3(-1000f, 0f, 0f));
			}
		}
	}
	/// <summary>
	/// Draws the translucent scenery for the active stage, and each block sets its own blend,
	/// depth, cull and LOD states before drawing. Whatever a block leaves set carries into later
	/// draws, so blocks switch depth writes, cull mode and LOD bias back where they changed them.
	/// Stage1 and Stage7 each match one block per mode: the first block in Normal, the Endless
	/// block otherwise.
	/// </summary>
	public void DrawBlendedLayers(GraphicsDevice g)
	{
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage1 || _3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage7)
		{
			if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
			{
				g.RenderState.AlphaTestEnable = false;
				g.RenderState.AlphaBlendEnable = true;
				g.RenderState.DepthBufferWriteEnable = false;
				g.RenderState.BlendFunction = BlendFunction.Add;
				// With Add and a 0.7 BlendFactor destination, the result is source times its alpha
				// plus 70% of the existing pixel. Depth writes are off so the two wake layers do
				// not hide each other.
				g.RenderState.BlendFactor = new Microsoft.Xna.Framework.Graphics.Color(0.7f, 0.7f, 0.7f, 0.7f);
				g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
				g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.BlendFactor;
				// Two copies of WakeModel are layered: one at 0.79 scale, and one at 0.59 scale
				// turned 0.35 radians about Y.
				_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.WakeModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateScale(0.79f, 0.79f, 0.79f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
				_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.WakeModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateScale(0.59f, 0.59f, 0.59f) * Matrix.CreateRotationY(0.35f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
				// Leaves additive SourceAlpha/One blending with depth writes on; the Endless
				// Stage1 block below ends in the same state.
				g.RenderState.AlphaTestEnable = false;
				g.RenderState.AlphaBlendEnable = true;
				g.RenderState.DepthBufferWriteEnable = true;
				g.RenderState.BlendFunction = BlendFunction.Add;
				g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
				g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.One;
			}
		}
		// Stage6 draws LighthouseModel with ordinary alpha blending and depth writes on, whatever
		// ScoreDisplayMode is.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage6)
		{
			g.RenderState.AlphaTestEnable = false;
			g.RenderState.AlphaBlendEnable = true;
			g.RenderState.DepthBufferWriteEnable = true;
			g.RenderState.BlendFunction = BlendFunction.Add;
			g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
			g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.InverseSourceAlpha;
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.LighthouseModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
		if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
		{
			if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage1)
			{
				g.RenderState.AlphaTestEnable = false;
				g.RenderState.AlphaBlendEnable = true;
				g.RenderState.DepthBufferWriteEnable = false;
				g.RenderState.BlendFunction = BlendFunction.Add;
				g.RenderState.BlendFactor = new Microsoft.Xna.Framework.Graphics.Color(0.7f, 0.7f, 0.7f, 0.7f);
				g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
				g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.BlendFactor;
				_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.WakeModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateScale(0.79f, 0.79f, 0.79f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
				_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.WakeModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateScale(0.59f, 0.59f, 0.59f) * Matrix.CreateRotationY(0.35f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
				g.RenderState.AlphaTestEnable = false;
				g.RenderState.AlphaBlendEnable = true;
				g.RenderState.DepthBufferWriteEnable = true;
				g.RenderState.BlendFunction = BlendFunction.Add;
				g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
				g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.One;
			}
			if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage7)
			{
				g.RenderState.AlphaTestEnable = false;
				g.RenderState.AlphaBlendEnable = true;
				g.RenderState.DepthBufferWriteEnable = true;
				g.RenderState.BlendFunction = BlendFunction.Add;
				g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
				g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.InverseSourceAlpha;
				// The beacon slides 10 units toward -X per Bombs from a start at X 20000; at Bombs
				// 2000 it reaches 0. ShadowModel in DrawForeground for Stage7 Endless uses the
				// same offset, so the two share a position.
				_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.BeaconModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs * -10 + 20000), 0f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			}
		}
		// Stage2 Normal draws GunshipModel at TargetPosition with SourceColor/DestinationAlpha
		// blending. Only depth writes are switched back afterwards; the blend states stay as set
		// here.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage2 && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
		{
			g.RenderState.AlphaBlendEnable = true;
			g.RenderState.BlendFunction = BlendFunction.Add;
			g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceColor;
			g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.DestinationAlpha;
			g.RenderState.DepthBufferWriteEnable = false;
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.GunshipModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation(this.TargetPosition), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			g.RenderState.DepthBufferWriteEnable = true;
		}
		// Stage5 turns off culling so both faces of CableModel show, and sets a -2 LOD bias; both
		// are reset after the draw. Bombs / 250 is integer division, so X steps by 10000 every 250
		// Bombs: 0 to 249 gives 0 and 250 to 499 gives 10000. TowerModel in DrawMainScene uses the
		// same step.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage5)
		{
			g.RenderState.AlphaBlendEnable = true;
			g.RenderState.CullMode = Microsoft.Xna.Framework.Graphics.CullMode.None;
			g.SamplerStates[0].MipMapLevelOfDetailBias = -2f;
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.CableModel, StringTable.GetString(-1576634323), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs / 250 * 10000), 0f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			g.SamplerStates[0].MipMapLevelOfDetailBias = 0f;
			g.RenderState.CullMode = CullMode.CullCounterClockwiseFace;
		}
		// Stage9 draws DriftModel additively with no culling and no depth writes. It then draws
		// HangarModel with normal alpha blending, culling and depth writes back on, and a -1.5 LOD
		// bias. Both share X = Bombs * -12 + 13000 and Y -600, as CarrierModel does in
		// DrawMainScene; at Bombs 1000 that X is 1000.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage9)
		{
			g.RenderState.AlphaBlendEnable = true;
			g.RenderState.DepthBufferWriteEnable = false;
			g.RenderState.BlendFunction = BlendFunction.Add;
			g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
			g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.One;
			g.RenderState.CullMode = Microsoft.Xna.Framework.Graphics.CullMode.None;
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.DriftModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs * -12 + 13000), -600f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			g.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
			g.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.InverseSourceAlpha;
			g.RenderState.CullMode = CullMode.CullCounterClockwiseFace;
			g.RenderState.DepthBufferWriteEnable = true;
			g.SamplerStates[0].MipMapLevelOfDetailBias = -1.5f;
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.HangarModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs * -12 + 13000), -600f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			g.SamplerStates[0].MipMapLevelOfDetailBias = 0f;
		}
	}
	/// <summary>
	/// Draws the opaque stage models for the active preset. It also advances the camera shake and,
	/// in Stage2 while unpaused, moves TargetPosition, so every call changes state even when
	/// nothing is drawn. SpawnEnvironment and DrawBlendedLayers read whichever TargetPosition this
	/// method last wrote.
	/// </summary>
	public void DrawMainScene(GraphicsDevice g)
	{
		// The shake counts down only while unpaused. After the decrement, the offset is (NextFloat
		// - 0.5) times the remaining count, so the jitter shrinks as the count falls and stops at
		// zero.
		if (this.ShakeTicks > 0 && !_3DSTG.MainGame.IsPaused)
		{
			this.ShakeTicks--;
			this.ShakeOffset.Y = ((float)_3DSTG.MainGame.NextFloat() - 0.5f) * (float)this.ShakeTicks;
		}
		else
		{
			// Zero when no ticks remain or the game is paused. A paused count is kept, so the
			// shake resumes once unpaused.
			this.ShakeOffset = Vector3.Zero;
		}
		// This is the same world reset that ResetWorld performs; here it is followed by
		// SetReflected(true), and both happen for every preset before any draw below.
		_3DSTG.MainGame.EffectRenderer.SetWorld(Matrix.Identity);
		_3DSTG.MainGame.EffectRenderer.SetReflected(true);
		// With no preset, the same six models as Stage6 are drawn. Five use one string key, while
		// PropModel uses the key shared by most other draws in this class.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.None)
		{
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.MissileModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.TrailModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.ExhaustModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.FlareModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.EnemyModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.PropModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
		// ShipModel shows for Stage1 in both modes, but for Stage7 only in Normal.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage1 || (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage7 && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal))
		{
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.ShipModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage2)
		{
			if (!_3DSTG.MainGame.IsPaused)
			{
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
				{
					// In mode Normal the target slides with Lives. At Lives 100 it is near (5700,
					// 5900, -1390), with ±2.5 jitter on each axis. It is not updated while paused,
					// so it freezes there.
					this.TargetPosition.X = (float)(5900 - _3DSTG.MainGame.Lives * 2) + ((float)_3DSTG.MainGame.NextFloat() - 0.5f) * 5f;
					this.TargetPosition.Y = (float)(6100 - _3DSTG.MainGame.Lives * 2) + ((float)_3DSTG.MainGame.NextFloat() - 0.5f) * 5f;
					this.TargetPosition.Z = -1440f + (float)_3DSTG.MainGame.Lives * 0.5f + ((float)_3DSTG.MainGame.NextFloat() - 0.5f) * 5f;
				}
				else
				{
					// Outside Normal the target stays near (1900, 2100, -1440), with the same ±2.5
					// jitter per axis.
					this.TargetPosition.X = 1900f + ((float)_3DSTG.MainGame.NextFloat() - 0.5f) * 5f;
					this.TargetPosition.Y = 2100f + ((float)_3DSTG.MainGame.NextFloat() - 0.5f) * 5f;
					this.TargetPosition.Z = -1440f + ((float)_3DSTG.MainGame.NextFloat() - 0.5f) * 5f;
				}
			}
			// The plane loops: Bombs % 500 runs 0 to 499, so X moves from 100 down to -19860 and
			// then jumps back to 100. ShakeOffset.Y is added to its -200 height, and this is the
			// only draw in the class that uses it.
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.PlaneModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs % 500 * -40 + 100), -200f + this.ShakeOffset.Y, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
			{
				// The cockpit follows the same TargetPosition as the Normal-mode gunship in
				// DrawBlendedLayers and the sparks in SpawnEnvironment.
				_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.CockpitModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation(this.TargetPosition), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			}
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage4)
		{
			// Uses the same 500-frame loop as the Stage2 plane, shifted to start at X=-7000.
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.BossModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs % 500 * -40 - 7000), -200f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage5)
		{
			// TowerModel moves in the same 10000-unit steps per 250 Bombs as CableModel, while
			// WindmillModel stays at the world origin.
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.TowerModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs / 250 * 10000), 0f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.WindmillModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage6)
		{
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.MissileModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.TrailModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.ExhaustModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.FlareModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.EnemyModel, StringTable.GetString(-1576634200), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.PropModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
		// i is always 0 here, so all four draws sit at X 0. Each of WingModel and WingTipModel is
		// drawn twice: once moving down 0.1 per Bombs from Y -50, and once turned 180 degrees
		// about Z moving up from Y 50. At Bombs 500 the two copies are at Y -100 and 100.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage8)
		{
			int i = 0;
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.WingModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)i, -50f - (float)_3DSTG.MainGame.Bombs * 0.1f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.WingModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateRotationZ(3.1415927f) * Matrix.CreateTranslation((float)i, 50f + (float)_3DSTG.MainGame.Bombs * 0.1f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.WingTipModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)i, -50f - (float)_3DSTG.MainGame.Bombs * 0.1f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.WingTipModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateRotationZ(3.1415927f) * Matrix.CreateTranslation((float)i, 50f + (float)_3DSTG.MainGame.Bombs * 0.1f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
		// CarrierModel shares the X and Y offset of the Stage9 layers in DrawBlendedLayers, and is
		// drawn with a -2 LOD bias that is reset to 0 afterwards.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage9)
		{
			g.SamplerStates[0].MipMapLevelOfDetailBias = -2f;
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.CarrierModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs * -12 + 13000), -600f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			g.SamplerStates[0].MipMapLevelOfDetailBias = 0f;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage10)
		{
			// BargeModel slides 10 toward -X per Bombs from X 5000, reaching X 0 at Bombs 500, at
			// a fixed height of -338.
			_3DSTG.MainGame.EffectRenderer.DrawAnimatedModelInstance(this.BargeModel, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs * -10 + 5000), -338f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
	}
	/// <summary>
	/// Draws the foreground model for the active preset. Each matching branch returns right after
	/// its draw, so at most one model is drawn per call, and PierModel serves both the no-preset
	/// case and Stage6.
	/// </summary>
	public void DrawForeground(GraphicsDevice g)
	{
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.None)
		{
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.PierModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage1)
		{
			// Stage1 and Stage7 Normal both draw CoastModel with a -1.5 LOD bias, which is reset
			// to 0 before returning.
			g.SamplerStates[0].MipMapLevelOfDetailBias = -1.5f;
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.CoastModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation(0f, 0f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			g.SamplerStates[0].MipMapLevelOfDetailBias = 0f;
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage2)
		{
			// ReefModel's height is read from MainGame.tempFloat8; nothing in this class writes
			// that value.
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.ReefModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation(0f, _3DSTG.MainGame.tempFloat8, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage3)
		{
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.CraneModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation(0f, -400f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage4)
		{
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.CliffModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation(0f, 200f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage5)
		{
			// DunesModel moves smoothly toward +X at 40 per Bombs with no wrap, for example X
			// 40000 at Bombs 1000. This differs from the 10000-unit steps that Stage5 uses for
			// TowerModel and CableModel.
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.DunesModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs * 40), 0f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage6)
		{
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.PierModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage7 && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
		{
			g.SamplerStates[0].MipMapLevelOfDetailBias = -1.5f;
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.CoastModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			g.SamplerStates[0].MipMapLevelOfDetailBias = 0f;
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage7 && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
		{
			// ShadowModel uses the same X as the Stage7 Endless beacon in DrawBlendedLayers: 20000
			// minus 10 per Bombs.
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.ShadowModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation((float)(_3DSTG.MainGame.Bombs * -10 + 20000), 0f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage8)
		{
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.GateModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
			return;
		}
		// Stage9 draws no foreground. The early return also keeps it out of the Stage10 check
		// below.
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage9)
		{
			return;
		}
		if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage10)
		{
			_3DSTG.MainGame.EffectRenderer.DrawModelStandard(this.PylonModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix * Matrix.CreateTranslation(0f, -400f, 0f), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.ProjectionMatrix);
		}
	}
	/// <summary>
	/// Resets the renderer's world matrix to identity, the same call DrawMainScene makes before its
	/// draws.
	/// </summary>
	public void ResetWorld()
	{
		_3DSTG.MainGame.EffectRenderer.SetWorld(Matrix.Identity);
	}
	public void Cleanup()
	{
	}
	
	public AnimatedModel CloudModel;
	
	public AnimatedModel HorizonModel;
	
	public AnimatedModel SpareModel;
	
	public AnimatedModel RoadModel;
	
	public AnimatedModel RunwayModel;
	
	/// <summary>
	/// This and the following models are assigned by LoadModels or LoadSecondaryModels. Each stays
	/// null until its loader runs, and a draw that reads its Model before then throws.
	/// </summary>
	public AnimatedModel ShipModel;
	
	public AnimatedModel PlaneModel;
	
	public AnimatedModel StageModel;
	
	public AnimatedModel BossModel;
	
	public AnimatedModel TowerModel;
	
	public AnimatedModel PropModel;
	
	public AnimatedModel EnemyModel;
	
	public AnimatedModel MissileModel;
	
	public AnimatedModel ExhaustModel;
	
	public AnimatedModel TrailModel;
	
	public AnimatedModel FlareModel;
	
	public AnimatedModel WingModel;
	
	public AnimatedModel WingTipModel;
	
	public AnimatedModel CarrierModel;
	
	public AnimatedModel HangarModel;
	
	public AnimatedModel DriftModel;
	
	public AnimatedModel BargeModel;
	
	public AnimatedModel SkyboxModel;
	
	public AnimatedModel CoastModel;
	
	public AnimatedModel WakeModel;
	
	public AnimatedModel ReefModel;
	
	public AnimatedModel CraneModel;
	
	public AnimatedModel CliffModel;
	
	public AnimatedModel DunesModel;
	
	public AnimatedModel PierModel;
	
	public AnimatedModel LighthouseModel;
	
	public AnimatedModel ShadowModel;
	
	public AnimatedModel BeaconModel;
	
	public AnimatedModel GateModel;
	
	public AnimatedModel PylonModel;
	
	public AnimatedModel WindmillModel;
	
	public AnimatedModel CableModel;
	
	public AnimatedModel CockpitModel;
	
	public AnimatedModel GunshipModel;
	
	/// <summary>
	/// Bound by LoadModels to the first StageModel effect, together with SecondaryTexture.
	/// </summary>
	public Texture2D DiffuseTexture;
	
	public Texture2D SecondaryTexture;
	
	/// <summary>
	/// Frames of shake left. DrawMainScene decrements it once per unpaused call, and zero means no
	/// shake.
	/// </summary>
	public int ShakeTicks;
	
	/// <summary>
	/// DrawMainScene writes only Y, keeps it at zero while paused or out of ticks, and adds it to
	/// the Stage2 plane's height.
	/// </summary>
	public Vector3 ShakeOffset;
	
	/// <summary>
	/// Written by DrawMainScene in Stage2 while unpaused; the Stage2 sparks, gunship and cockpit
	/// are all placed relative to it.
	/// </summary>
	public Vector3 TargetPosition;
	
	/// <summary>
	/// False until LoadModels has finished every load and the StageModel effect setup.
	/// </summary>
	public bool IsLoaded;
}
