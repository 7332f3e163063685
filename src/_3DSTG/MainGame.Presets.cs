/*
 * Builds, applies and blends lighting and post-processing presets held in the two-level table
 * DebugMenu.dbd (group, then item), and fills default material values in DebugMenu.mat.
 * InitializeDefaults has to run first, because it allocates the tone-curve and light arrays that
 * ApplyPreset and BlendPresets index. ApplyPreset turns one preset into the live state: the static
 * Current* tone and bloom fields plus the Lighting object. BlendPresets writes most of that same
 * state by interpolating between two presets. LoadActivePreset picks its preset from ActivePreset
 * and Stage.LevelInBlock.
 */
namespace _3DSTG
{
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public sealed partial class MainGame : Game
	{
		/// <summary>
		/// Gives every group/item preset the same starting values and every material slot the same
		/// defaults. It indexes dbd and mat without creating them, so both jagged arrays need at
		/// least GroupCount×ItemCount and MaterialRows×MaterialColumns slots beforehand. Calling it
		/// again replaces every tone and light array with fresh ones, which drops any edits made to
		/// the presets.
		/// </summary>
		public void InitializeDefaults()
		{
			for (int group = 0; group < GroupCount; group++)
			{
				for (int item = 0; item < ItemCount; item++)
				{
					// Each of the eight tone arrays holds five points; ApplyPreset copies exactly
					// five and BlendPresets loops over indices 0 to 4, so the length must stay at
					// least 5.
					DebugMenu.dbd[group][item].tonefx = new float[5];
					DebugMenu.dbd[group][item].tonefy = new float[5];
					DebugMenu.dbd[group][item].tonerx = new float[5];
					DebugMenu.dbd[group][item].tonery = new float[5];
					DebugMenu.dbd[group][item].tonegx = new float[5];
					DebugMenu.dbd[group][item].tonegy = new float[5];
					DebugMenu.dbd[group][item].tonebx = new float[5];
					DebugMenu.dbd[group][item].toneby = new float[5];
					// The x and y arrays get the same five values, 0, 0.25, 0.5, 0.75 and 1, so
					// each x/y pair (fx/fy, rx/ry, gx/gy, bx/by) starts on the diagonal; for
					// example, point 2 is (0.5, 0.5).
					DebugMenu.dbd[group][item].tonefx[0] = 0f;
					DebugMenu.dbd[group][item].tonefy[0] = 0f;
					DebugMenu.dbd[group][item].tonefx[1] = 0.25f;
					DebugMenu.dbd[group][item].tonefy[1] = 0.25f;
					DebugMenu.dbd[group][item].tonefx[2] = 0.5f;
					DebugMenu.dbd[group][item].tonefy[2] = 0.5f;
					DebugMenu.dbd[group][item].tonefx[3] = 0.75f;
					DebugMenu.dbd[group][item].tonefy[3] = 0.75f;
					DebugMenu.dbd[group][item].tonefx[4] = 1f;
					DebugMenu.dbd[group][item].tonefy[4] = 1f;
					DebugMenu.dbd[group][item].tonerx[0] = 0f;
					DebugMenu.dbd[group][item].tonery[0] = 0f;
					DebugMenu.dbd[group][item].tonerx[1] = 0.25f;
					DebugMenu.dbd[group][item].tonery[1] = 0.25f;
					DebugMenu.dbd[group][item].tonerx[2] = 0.5f;
					DebugMenu.dbd[group][item].tonery[2] = 0.5f;
					DebugMenu.dbd[group][item].tonerx[3] = 0.75f;
					DebugMenu.dbd[group][item].tonery[3] = 0.75f;
					DebugMenu.dbd[group][item].tonerx[4] = 1f;
					DebugMenu.dbd[group][item].tonery[4] = 1f;
					DebugMenu.dbd[group][item].tonegx[0] = 0f;
					DebugMenu.dbd[group][item].tonegy[0] = 0f;
					DebugMenu.dbd[group][item].tonegx[1] = 0.25f;
					DebugMenu.dbd[group][item].tonegy[1] = 0.25f;
					DebugMenu.dbd[group][item].tonegx[2] = 0.5f;
					DebugMenu.dbd[group][item].tonegy[2] = 0.5f;
					DebugMenu.dbd[group][item].tonegx[3] = 0.75f;
					DebugMenu.dbd[group][item].tonegy[3] = 0.75f;
					DebugMenu.dbd[group][item].tonegx[4] = 1f;
					DebugMenu.dbd[group][item].tonegy[4] = 1f;
					DebugMenu.dbd[group][item].tonebx[0] = 0f;
					DebugMenu.dbd[group][item].toneby[0] = 0f;
					DebugMenu.dbd[group][item].tonebx[1] = 0.25f;
					DebugMenu.dbd[group][item].toneby[1] = 0.25f;
					DebugMenu.dbd[group][item].tonebx[2] = 0.5f;
					DebugMenu.dbd[group][item].toneby[2] = 0.5f;
					DebugMenu.dbd[group][item].tonebx[3] = 0.75f;
					DebugMenu.dbd[group][item].toneby[3] = 0.75f;
					DebugMenu.dbd[group][item].tonebx[4] = 1f;
					DebugMenu.dbd[group][item].toneby[4] = 1f;
					// These six bloom values are what ApplyPreset, BlendPresets and
					// LoadActivePreset push into the Current bloom fields; BlendPresets also adds
					// its own offset to threshold and intensity.
					DebugMenu.dbd[group][item].gBloomThreshold = 0.25f;
					DebugMenu.dbd[group][item].gBlurAmount = 2f;
					DebugMenu.dbd[group][item].gBloomIntensity = 1.25f;
					DebugMenu.dbd[group][item].gBaseIntensity = 1f;
					DebugMenu.dbd[group][item].gBloomSaturation = 1f;
					DebugMenu.dbd[group][item].gBaseSaturation = 1f;
					// Both light arrays hold three entries because ApplyPreset copies three of
					// them and BlendPresets writes indices 0 to 2 by hand.
					DebugMenu.dbd[group][item].chlight = new Lightdata[3];
					DebugMenu.dbd[group][item].bglight = new Lightdata[3];
					// The field writes into default(Lightdata) and default(Colordata) below only
					// work if both types are value types; a reference type would leave these slots
					// null and the writes would throw.
					DebugMenu.dbd[group][item].shlight = default(Lightdata);
					// ApplyPreset and BlendPresets send these three values to
					// Lighting.LightRadius, Lighting.ViewDistance and Lighting.FieldOfView, in
					// that order.
					DebugMenu.dbd[group][item].lightDistance = 125f;
					DebugMenu.dbd[group][item].shadowMaxDepth = 550f;
					DebugMenu.dbd[group][item].shadowperspective = 90f;
					DebugMenu.dbd[group][item].chhemi_skycolor = default(Colordata);
					DebugMenu.dbd[group][item].chhemi_groundcolor = default(Colordata);
					DebugMenu.dbd[group][item].bghemi_skycolor = default(Colordata);
					DebugMenu.dbd[group][item].bghemi_groundcolor = default(Colordata);
					// The four fog distances go to Lighting.ShadowNear, ShadowFar, Margin and
					// Elevation; note that hfog_far (-30) starts below hfog_near (10).
					DebugMenu.dbd[group][item].dfog_near = 200f;
					DebugMenu.dbd[group][item].dfog_far = 900f;
					DebugMenu.dbd[group][item].hfog_near = 10f;
					DebugMenu.dbd[group][item].hfog_far = -30f;
					// The RGB fog colors are converted into dfoghsv and hfoghsv at the end of this
					// loop body, and only those hsv vectors reach Lighting (as ColorC and ColorD).
					DebugMenu.dbd[group][item].dfogcolor = new Vector4(0.6f, 0.7f, 0.8f, 1f);
					DebugMenu.dbd[group][item].hfogcolor = new Vector4(0.6f, 0.8f, 1f, 1f);
					DebugMenu.dbd[group][item].dfoghsv = new Vector4(0.6f, 0.7f, 0.8f, 1f);
					DebugMenu.dbd[group][item].hfoghsv = new Vector4(0.6f, 0.8f, 1f, 1f);
					// The key (ch) and fill (bg) lights start with the same three positions; they
					// differ in color and in their rot/arc values.
					DebugMenu.dbd[group][item].chlight[0].pos = new Vector3(-10f, 10f, -10f);
					DebugMenu.dbd[group][item].chlight[1].pos = new Vector3(10f, -10f, 0f);
					DebugMenu.dbd[group][item].chlight[2].pos = new Vector3(-10f, -10f, 10f);
					DebugMenu.dbd[group][item].chlight[0].color = new Vector4(1f, 0.9f, 0.8f, 1f);
					DebugMenu.dbd[group][item].chlight[1].color = new Vector4(0.4f, 0.3f, 0.3f, 1f);
					DebugMenu.dbd[group][item].chlight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
					DebugMenu.dbd[group][item].chlight[0].hsv = new Vector4(1f, 0.9f, 0.8f, 1f);
					DebugMenu.dbd[group][item].chlight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
					DebugMenu.dbd[group][item].chlight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
					// The rot and arc values are plain numbers that BlendPresets interpolates
					// linearly, with no wrapping.
					DebugMenu.dbd[group][item].chlight[0].rot = 0f;
					DebugMenu.dbd[group][item].chlight[0].arc = 0f;
					DebugMenu.dbd[group][item].chlight[1].rot = 180f;
					DebugMenu.dbd[group][item].chlight[1].arc = 90f;
					DebugMenu.dbd[group][item].chlight[2].rot = -120f;
					DebugMenu.dbd[group][item].chlight[2].arc = 30f;
					DebugMenu.dbd[group][item].bglight[0].pos = new Vector3(-10f, 10f, -10f);
					DebugMenu.dbd[group][item].bglight[1].pos = new Vector3(10f, -10f, 0f);
					DebugMenu.dbd[group][item].bglight[2].pos = new Vector3(-10f, -10f, 10f);
					DebugMenu.dbd[group][item].bglight[0].color = new Vector4(1f, 0.9f, 0.8f, 1f);
					DebugMenu.dbd[group][item].bglight[1].color = new Vector4(0.4f, 0.5f, 0.3f, 1f);
					DebugMenu.dbd[group][item].bglight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
					DebugMenu.dbd[group][item].bglight[0].hsv = new Vector4(1f, 0.9f, 0.8f, 1f);
					DebugMenu.dbd[group][item].bglight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
					DebugMenu.dbd[group][item].bglight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
					DebugMenu.dbd[group][item].bglight[0].rot = 0f;
					DebugMenu.dbd[group][item].bglight[0].arc = -50f;
					DebugMenu.dbd[group][item].bglight[1].rot = 120f;
					DebugMenu.dbd[group][item].bglight[1].arc = 30f;
					DebugMenu.dbd[group][item].bglight[2].rot = -120f;
					DebugMenu.dbd[group][item].bglight[2].arc = 30f;
					// The back light gets all-zero color and hsv and is left out of the RgbToHsv
					// pass below, so its hsv stays zero; ApplyPreset does not rebuild its color
					// either.
					DebugMenu.dbd[group][item].shlight.pos = new Vector3(-10f, 10f, -10f);
					DebugMenu.dbd[group][item].shlight.color = new Vector4(0f, 0f, 0f, 0f);
					DebugMenu.dbd[group][item].shlight.hsv = new Vector4(0f, 0f, 0f, 0f);
					DebugMenu.dbd[group][item].shlight.rot = -7.5f;
					DebugMenu.dbd[group][item].shlight.arc = -15f;
					// All four hemisphere colors start with the same value, (0.21, 0.2, 0.2, 1).
					DebugMenu.dbd[group][item].chhemi_skycolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].chhemi_skycolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].chhemi_groundcolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].chhemi_groundcolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].bghemi_skycolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].bghemi_skycolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].bghemi_groundcolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].bghemi_groundcolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					// Derives every hsv field from its RGB color, so hsv and color agree at
					// start-up. ApplyPreset later rebuilds the key and fill light colors from
					// these hsv values, which makes hsv the field that drives light color from
					// then on.
					DebugMenu.dbd[group][item].chlight[0].hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].chlight[0].color);
					DebugMenu.dbd[group][item].chlight[1].hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].chlight[1].color);
					DebugMenu.dbd[group][item].chlight[2].hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].chlight[2].color);
					DebugMenu.dbd[group][item].bglight[0].hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].bglight[0].color);
					DebugMenu.dbd[group][item].bglight[1].hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].bglight[1].color);
					DebugMenu.dbd[group][item].bglight[2].hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].bglight[2].color);
					DebugMenu.dbd[group][item].chhemi_skycolor.hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].chhemi_skycolor.color);
					DebugMenu.dbd[group][item].chhemi_groundcolor.hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].chhemi_groundcolor.color);
					DebugMenu.dbd[group][item].bghemi_skycolor.hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].bghemi_skycolor.color);
					DebugMenu.dbd[group][item].bghemi_groundcolor.hsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].bghemi_groundcolor.color);
					DebugMenu.dbd[group][item].dfoghsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].dfogcolor);
					DebugMenu.dbd[group][item].hfoghsv = Lighting.RgbToHsv(DebugMenu.dbd[group][item].hfogcolor);
				}
			}
			// Every material slot gets identical rim, specular and fresnel values; no per-row or
			// per-column variation is applied.
			for (int row = 0; row < MaterialRows; row++)
			{
				for (int column = 0; column < MaterialColumns; column++)
				{
					// default(Color) has all four channels at zero, so diffuse and rimcolor start
					// as transparent black.
					DebugMenu.mat[row][column].diffuse = default(Microsoft.Xna.Framework.Graphics.Color);
					DebugMenu.mat[row][column].rimkr = 1.5f;
					DebugMenu.mat[row][column].rimpower = 6f;
					DebugMenu.mat[row][column].rimcolor = default(Microsoft.Xna.Framework.Graphics.Color);
					DebugMenu.mat[row][column].shininess = 20f;
					DebugMenu.mat[row][column].specularpower = 1f;
					DebugMenu.mat[row][column].fresnelpower = 2f;
					DebugMenu.mat[row][column].fresnelangle = 3f;
				}
			}
		}
		/// <summary>
		/// LoadActivePreset copies only the six bloom and blur values from the active preset. Tone
		/// curves, lights and fog are left untouched. The item index comes from Stage.LevelInBlock
		/// and must be below ItemCount.
		/// </summary>
		public static void LoadActivePreset()
		{
			MainGame.ActiveIndex = MainGame.Stage.LevelInBlock;
			// ActivePreset is cast to int and used as the group index, so its numeric value must
			// be below GroupCount.
			MainGame.CurrentBloomThreshold = MainGame.DebugMenu.dbd[(int)MainGame.ActivePreset][MainGame.ActiveIndex].gBloomThreshold;
			MainGame.CurrentBlurAmount = MainGame.DebugMenu.dbd[(int)MainGame.ActivePreset][MainGame.ActiveIndex].gBlurAmount;
			MainGame.CurrentBloomIntensity = MainGame.DebugMenu.dbd[(int)MainGame.ActivePreset][MainGame.ActiveIndex].gBloomIntensity;
			MainGame.CurrentBaseIntensity = MainGame.DebugMenu.dbd[(int)MainGame.ActivePreset][MainGame.ActiveIndex].gBaseIntensity;
			MainGame.CurrentBloomSaturation = MainGame.DebugMenu.dbd[(int)MainGame.ActivePreset][MainGame.ActiveIndex].gBloomSaturation;
			MainGame.CurrentBaseSaturation = MainGame.DebugMenu.dbd[(int)MainGame.ActivePreset][MainGame.ActiveIndex].gBaseSaturation;
		}
		/// <summary>
		/// Makes one preset live. It normalizes the preset's hues in place, rebuilds the key and
		/// fill light colors from hsv, then copies the tone curves, bloom values and lighting
		/// values into the Current fields and Lighting. Because it writes back into DebugMenu.dbd,
		/// the wrapped hues persist in the preset. Both indices must be in range, and the preset's
		/// arrays must have been allocated by InitializeDefaults.
		/// </summary>
		public static void ApplyPreset(int group, int item)
		{
			// C# float % keeps the sign of the dividend, so a hue is first reduced into (-1, 1)
			// and then shifted up by 1 if it is negative. For example, -0.25 becomes 0.75, 1.3
			// becomes about 0.3, and 2.0 becomes 0.
			MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X = MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X % 1f;
			if (MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X < 0f)
			{
				MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X = MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X + 1f;
			}
			MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X = MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X % 1f;
			if (MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X < 0f)
			{
				MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X = MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X + 1f;
			}
			MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X = MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X % 1f;
			if (MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X < 0f)
			{
				MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X = MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X + 1f;
			}
			MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X = MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X % 1f;
			if (MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X < 0f)
			{
				MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X = MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X + 1f;
			}
			// Both fog hues are wrapped the same way. The RGB fields dfogcolor and hfogcolor are
			// not rebuilt from them; the hsv vectors themselves go to ColorC and ColorD at the
			// end.
			MainGame.DebugMenu.dbd[group][item].dfoghsv.X = MainGame.DebugMenu.dbd[group][item].dfoghsv.X % 1f;
			MainGame.DebugMenu.dbd[group][item].hfoghsv.X = MainGame.DebugMenu.dbd[group][item].hfoghsv.X % 1f;
			if (MainGame.DebugMenu.dbd[group][item].dfoghsv.X < 0f)
			{
				MainGame.DebugMenu.dbd[group][item].dfoghsv.X = MainGame.DebugMenu.dbd[group][item].dfoghsv.X + 1f;
			}
			if (MainGame.DebugMenu.dbd[group][item].hfoghsv.X < 0f)
			{
				MainGame.DebugMenu.dbd[group][item].hfoghsv.X = MainGame.DebugMenu.dbd[group][item].hfoghsv.X + 1f;
			}
			// Wraps the hue of all three key and fill lights; the bound of 3 matches the light
			// arrays allocated in InitializeDefaults.
			for (int light = 0; light < 3; light++)
			{
				MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X = MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X % 1f;
				if (MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X < 0f)
				{
					MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X = MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X + 1f;
				}
				MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X = MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X % 1f;
				if (MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X < 0f)
				{
					MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X = MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X + 1f;
				}
			}
			// Runs after the hue wrap so HsvToRgb receives hues in [0, 1), and before the
			// Array.Copy into Lighting so the copied lights carry the rebuilt colors. Only key and
			// fill light colors are rebuilt; the hemisphere colors and the back light keep their
			// stored color.
			MainGame.DebugMenu.dbd[group][item].chlight[0].color = MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[group][item].chlight[0].hsv);
			MainGame.DebugMenu.dbd[group][item].chlight[1].color = MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[group][item].chlight[1].hsv);
			MainGame.DebugMenu.dbd[group][item].chlight[2].color = MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[group][item].chlight[2].hsv);
			MainGame.DebugMenu.dbd[group][item].bglight[0].color = MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[group][item].bglight[0].hsv);
			MainGame.DebugMenu.dbd[group][item].bglight[1].color = MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[group][item].bglight[1].hsv);
			MainGame.DebugMenu.dbd[group][item].bglight[2].color = MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[group][item].bglight[2].hsv);
			// Copies five points per curve; Array.Copy throws if a Current array is null or
			// shorter than five.
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].tonefx, MainGame.CurrentToneFx, 5);
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].tonefy, MainGame.CurrentToneFy, 5);
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].tonerx, MainGame.CurrentToneRx, 5);
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].tonery, MainGame.CurrentToneRy, 5);
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].tonegx, MainGame.CurrentToneGx, 5);
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].tonegy, MainGame.CurrentToneGy, 5);
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].tonebx, MainGame.CurrentToneBx, 5);
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].toneby, MainGame.CurrentToneBy, 5);
			// These are the same six assignments LoadActivePreset makes; ApplyPreset takes them
			// from the given indices instead of the active ones.
			MainGame.CurrentBloomThreshold = MainGame.DebugMenu.dbd[group][item].gBloomThreshold;
			MainGame.CurrentBlurAmount = MainGame.DebugMenu.dbd[group][item].gBlurAmount;
			MainGame.CurrentBloomIntensity = MainGame.DebugMenu.dbd[group][item].gBloomIntensity;
			MainGame.CurrentBaseIntensity = MainGame.DebugMenu.dbd[group][item].gBaseIntensity;
			MainGame.CurrentBloomSaturation = MainGame.DebugMenu.dbd[group][item].gBloomSaturation;
			MainGame.CurrentBaseSaturation = MainGame.DebugMenu.dbd[group][item].gBaseSaturation;
			// Lighting.KeyLights and FillLights must each hold at least three entries, or
			// Array.Copy throws.
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].chlight, MainGame.Lighting.KeyLights, 3);
			System.Array.Copy(MainGame.DebugMenu.dbd[group][item].bglight, MainGame.Lighting.FillLights, 3);
			MainGame.Lighting.BackLight = MainGame.DebugMenu.dbd[group][item].shlight;
			// BlendPresets interpolates the same source-to-target pairs used here, so a field
			// added to this mapping needs a matching line there.
			MainGame.Lighting.LightRadius = MainGame.DebugMenu.dbd[group][item].lightDistance;
			MainGame.Lighting.ViewDistance = MainGame.DebugMenu.dbd[group][item].shadowMaxDepth;
			MainGame.Lighting.FieldOfView = MainGame.DebugMenu.dbd[group][item].shadowperspective;
			// Whole Colordata values are assigned here, both color and hsv, whereas BlendPresets
			// updates only their hsv part.
			MainGame.Lighting.FogColor = MainGame.DebugMenu.dbd[group][item].chhemi_skycolor;
			MainGame.Lighting.ShadowColor = MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor;
			MainGame.Lighting.GridColor = MainGame.DebugMenu.dbd[group][item].bghemi_skycolor;
			MainGame.Lighting.AxisColor = MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor;
			MainGame.Lighting.ShadowNear = MainGame.DebugMenu.dbd[group][item].dfog_near;
			MainGame.Lighting.ShadowFar = MainGame.DebugMenu.dbd[group][item].dfog_far;
			MainGame.Lighting.Margin = MainGame.DebugMenu.dbd[group][item].hfog_near;
			MainGame.Lighting.Elevation = MainGame.DebugMenu.dbd[group][item].hfog_far;
			// ColorC and ColorD receive the fog hsv vectors, not the RGB fog colors.
			MainGame.Lighting.ColorC = MainGame.DebugMenu.dbd[group][item].dfoghsv;
			MainGame.Lighting.ColorD = MainGame.DebugMenu.dbd[group][item].hfoghsv;
		}
		/// <summary>
		/// Interpolates from one preset toward another by amount and writes the result into the
		/// same live state that ApplyPreset sets; the presets in dbd are not modified. Hues are not
		/// wrapped and no light or hemisphere color is rebuilt, so the color fields in Lighting
		/// keep whatever they held before the call. MathHelper.Lerp does not clamp, so an amount
		/// outside [0, 1] extrapolates past either preset.
		/// </summary>
		public static void BlendPresets(int fromGroup, int fromItem, int toGroup, int toItem, float amount)
		{
			// The amount is stored exactly as given, with no clamping.
			MainGame.BlendAmount = amount;
			// Blends each tone point separately. For example, a from-point of 0.25 and a to-point
			// of 0.35 give 0.3 at amount 0.5.
			for (int point = 0; point < 5; point++)
			{
				MainGame.CurrentToneFx[point] = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].tonefx[point], MainGame.DebugMenu.dbd[toGroup][toItem].tonefx[point], amount);
				MainGame.CurrentToneFy[point] = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].tonefy[point], MainGame.DebugMenu.dbd[toGroup][toItem].tonefy[point], amount);
				MainGame.CurrentToneRx[point] = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].tonerx[point], MainGame.DebugMenu.dbd[toGroup][toItem].tonerx[point], amount);
				MainGame.CurrentToneRy[point] = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].tonery[point], MainGame.DebugMenu.dbd[toGroup][toItem].tonery[point], amount);
				MainGame.CurrentToneGx[point] = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].tonegx[point], MainGame.DebugMenu.dbd[toGroup][toItem].tonegx[point], amount);
				MainGame.CurrentToneGy[point] = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].tonegy[point], MainGame.DebugMenu.dbd[toGroup][toItem].tonegy[point], amount);
				MainGame.CurrentToneBx[point] = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].tonebx[point], MainGame.DebugMenu.dbd[toGroup][toItem].tonebx[point], amount);
				MainGame.CurrentToneBy[point] = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].toneby[point], MainGame.DebugMenu.dbd[toGroup][toItem].toneby[point], amount);
			}
			// Threshold and intensity computed here are replaced just below by the same lerp plus
			// an offset; the other four bloom values keep these results.
			MainGame.CurrentBloomThreshold = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomThreshold, MainGame.DebugMenu.dbd[toGroup][toItem].gBloomThreshold, amount);
			MainGame.CurrentBlurAmount = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBlurAmount, MainGame.DebugMenu.dbd[toGroup][toItem].gBlurAmount, amount);
			MainGame.CurrentBloomIntensity = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomIntensity, MainGame.DebugMenu.dbd[toGroup][toItem].gBloomIntensity, amount);
			MainGame.CurrentBaseIntensity = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBaseIntensity, MainGame.DebugMenu.dbd[toGroup][toItem].gBaseIntensity, amount);
			MainGame.CurrentBloomSaturation = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomSaturation, MainGame.DebugMenu.dbd[toGroup][toItem].gBloomSaturation, amount);
			MainGame.CurrentBaseSaturation = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBaseSaturation, MainGame.DebugMenu.dbd[toGroup][toItem].gBaseSaturation, amount);
			// Adds an offset that is zero at amount 0 and at amount 1 and peaks at 0.5. At the
			// peak, the threshold is lowered by 0.05 and the intensity raised by 0.1. With the
			// default 0.25 threshold and 1.25 intensity on both sides, amount 0.5 gives 0.2 and
			// 1.35.
			if (amount < 0.5f)
			{
				// The offsets grow with amount: at amount 0.25, the threshold drops by 0.025 and
				// the intensity rises by 0.05.
				MainGame.CurrentBloomThreshold = -amount * 0.5f * 0.2f + MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomThreshold, MainGame.DebugMenu.dbd[toGroup][toItem].gBloomThreshold, amount);
				MainGame.CurrentBloomIntensity = amount * 0.2f + MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomIntensity, MainGame.DebugMenu.dbd[toGroup][toItem].gBloomIntensity, amount);
			}
			else
			{
				// The mirror-image offsets shrink toward amount 1. At amount 0.75, they are -0.025
				// and +0.05; at exactly 0.5 they match the first branch (-0.05 and +0.1), so the
				// result has no jump.
				MainGame.CurrentBloomThreshold = (-1f + amount) * 0.5f * 0.2f + MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomThreshold, MainGame.DebugMenu.dbd[toGroup][toItem].gBloomThreshold, amount);
				MainGame.CurrentBloomIntensity = (1f - amount) * 0.2f + MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomIntensity, MainGame.DebugMenu.dbd[toGroup][toItem].gBloomIntensity, amount);
			}
			// Each light's position, hsv, rot and arc are interpolated component by component.
			MainGame.Lighting.KeyLights[0].pos = Vector3.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[0].pos, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[0].pos, amount);
			MainGame.Lighting.KeyLights[1].pos = Vector3.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[1].pos, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[1].pos, amount);
			MainGame.Lighting.KeyLights[2].pos = Vector3.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[2].pos, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[2].pos, amount);
			// Hue is interpolated as a plain number, so blending 0.9 toward 0.1 at amount 0.5
			// gives 0.5. The RGB color of these lights is left as it was.
			MainGame.Lighting.KeyLights[0].hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[0].hsv, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[0].hsv, amount);
			MainGame.Lighting.KeyLights[1].hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[1].hsv, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[1].hsv, amount);
			MainGame.Lighting.KeyLights[2].hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[2].hsv, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[2].hsv, amount);
			MainGame.Lighting.KeyLights[0].rot = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[0].rot, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[0].rot, amount);
			MainGame.Lighting.KeyLights[1].rot = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[1].rot, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[1].rot, amount);
			MainGame.Lighting.KeyLights[2].rot = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[2].rot, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[2].rot, amount);
			MainGame.Lighting.KeyLights[0].arc = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[0].arc, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[0].arc, amount);
			MainGame.Lighting.KeyLights[1].arc = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[1].arc, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[1].arc, amount);
			MainGame.Lighting.KeyLights[2].arc = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[2].arc, MainGame.DebugMenu.dbd[toGroup][toItem].chlight[2].arc, amount);
			MainGame.Lighting.FillLights[0].pos = Vector3.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[0].pos, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[0].pos, amount);
			MainGame.Lighting.FillLights[1].pos = Vector3.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[1].pos, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[1].pos, amount);
			MainGame.Lighting.FillLights[2].pos = Vector3.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[2].pos, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[2].pos, amount);
			MainGame.Lighting.FillLights[0].hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[0].hsv, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[0].hsv, amount);
			MainGame.Lighting.FillLights[1].hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[1].hsv, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[1].hsv, amount);
			MainGame.Lighting.FillLights[2].hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[2].hsv, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[2].hsv, amount);
			MainGame.Lighting.FillLights[0].rot = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[0].rot, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[0].rot, amount);
			MainGame.Lighting.FillLights[1].rot = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[1].rot, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[1].rot, amount);
			MainGame.Lighting.FillLights[2].rot = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[2].rot, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[2].rot, amount);
			MainGame.Lighting.FillLights[0].arc = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[0].arc, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[0].arc, amount);
			MainGame.Lighting.FillLights[1].arc = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[1].arc, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[1].arc, amount);
			MainGame.Lighting.FillLights[2].arc = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[2].arc, MainGame.DebugMenu.dbd[toGroup][toItem].bglight[2].arc, amount);
			// The back light is blended the same way but only in pos, hsv, rot and arc; its color
			// field is not written.
			MainGame.Lighting.BackLight.pos = Vector3.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].shlight.pos, MainGame.DebugMenu.dbd[toGroup][toItem].shlight.pos, amount);
			MainGame.Lighting.BackLight.hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].shlight.hsv, MainGame.DebugMenu.dbd[toGroup][toItem].shlight.hsv, amount);
			MainGame.Lighting.BackLight.rot = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].shlight.rot, MainGame.DebugMenu.dbd[toGroup][toItem].shlight.rot, amount);
			MainGame.Lighting.BackLight.arc = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].shlight.arc, MainGame.DebugMenu.dbd[toGroup][toItem].shlight.arc, amount);
			// These scalars use the same source-to-Lighting pairings as ApplyPreset.
			MainGame.Lighting.LightRadius = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].lightDistance, MainGame.DebugMenu.dbd[toGroup][toItem].lightDistance, amount);
			MainGame.Lighting.ViewDistance = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].shadowMaxDepth, MainGame.DebugMenu.dbd[toGroup][toItem].shadowMaxDepth, amount);
			MainGame.Lighting.FieldOfView = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].shadowperspective, MainGame.DebugMenu.dbd[toGroup][toItem].shadowperspective, amount);
			// Only the hsv part of these four Colordata values is blended; their color fields keep
			// the values from before the call.
			MainGame.Lighting.FogColor.hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chhemi_skycolor.hsv, MainGame.DebugMenu.dbd[toGroup][toItem].chhemi_skycolor.hsv, amount);
			MainGame.Lighting.ShadowColor.hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].chhemi_groundcolor.hsv, MainGame.DebugMenu.dbd[toGroup][toItem].chhemi_groundcolor.hsv, amount);
			MainGame.Lighting.GridColor.hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bghemi_skycolor.hsv, MainGame.DebugMenu.dbd[toGroup][toItem].bghemi_skycolor.hsv, amount);
			MainGame.Lighting.AxisColor.hsv = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].bghemi_groundcolor.hsv, MainGame.DebugMenu.dbd[toGroup][toItem].bghemi_groundcolor.hsv, amount);
			MainGame.Lighting.ShadowNear = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].dfog_near, MainGame.DebugMenu.dbd[toGroup][toItem].dfog_near, amount);
			MainGame.Lighting.ShadowFar = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].dfog_far, MainGame.DebugMenu.dbd[toGroup][toItem].dfog_far, amount);
			MainGame.Lighting.Margin = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].hfog_near, MainGame.DebugMenu.dbd[toGroup][toItem].hfog_near, amount);
			MainGame.Lighting.Elevation = MathHelper.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].hfog_far, MainGame.DebugMenu.dbd[toGroup][toItem].hfog_far, amount);
			// The fog hsv vectors are blended directly into ColorC and ColorD, matching what
			// ApplyPreset assigns to those two fields.
			MainGame.Lighting.ColorC = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].dfoghsv, MainGame.DebugMenu.dbd[toGroup][toItem].dfoghsv, amount);
			MainGame.Lighting.ColorD = Vector4.Lerp(MainGame.DebugMenu.dbd[fromGroup][fromItem].hfoghsv, MainGame.DebugMenu.dbd[toGroup][toItem].hfoghsv, amount);
		}
	}
}
