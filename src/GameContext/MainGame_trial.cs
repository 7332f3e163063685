namespace GameContext
{
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public sealed partial class MainGame : Game
	{
		[DllImport("user32.dll", EntryPoint="CallWindowProc")]
		private static extern IntPtr CallWindowProc(IntPtr previousProc, IntPtr hWnd, uint message, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint="SetWindowLong")]
		private static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);
		[DllImport("user32.dll", EntryPoint="SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint message, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// InitializeDefaults overwrites every preset in the GroupCount by ItemCount grid and every
		/// material cell with the same defaults. All earlier edits to those presets are lost. It
		/// allocates new arrays for each preset, so any reference held to an old array stops
		/// tracking the preset.
		/// </summary>
		public void InitializeDefaults()
		{
			for (int group = 0; group < GroupCount; group++)
			{
				for (int item = 0; item < ItemCount; item++)
				{
					// Each tone curve has 5 control points, and x and y are kept in separate
					// arrays. ApplyPreset and BlendPresets both assume exactly 5.
					DebugMenu.dbd[group][item].tonefx = new float[5];
					DebugMenu.dbd[group][item].tonefy = new float[5];
					DebugMenu.dbd[group][item].tonerx = new float[5];
					DebugMenu.dbd[group][item].tonery = new float[5];
					DebugMenu.dbd[group][item].tonegx = new float[5];
					DebugMenu.dbd[group][item].tonegy = new float[5];
					DebugMenu.dbd[group][item].tonebx = new float[5];
					DebugMenu.dbd[group][item].toneby = new float[5];
					// The defaults place points at 0, 0.25, 0.5, 0.75 and 1 with y equal to x.
					// That makes every channel an identity curve, so the tone pass leaves colours
					// unchanged.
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
					DebugMenu.dbd[group][item].gBloomThreshold = 0.25f;
					DebugMenu.dbd[group][item].gBlurAmount = 2f;
					DebugMenu.dbd[group][item].gBloomIntensity = 1.25f;
					DebugMenu.dbd[group][item].gBaseIntensity = 1f;
					DebugMenu.dbd[group][item].gBloomSaturation = 1f;
					DebugMenu.dbd[group][item].gBaseSaturation = 1f;
					// The arrays are created before their elements are filled below. Lightdata
					// entries start zeroed, so any field not set below stays 0.
					DebugMenu.dbd[group][item].chlight = new Lightdata[3];
					DebugMenu.dbd[group][item].bglight = new Lightdata[3];
					DebugMenu.dbd[group][item].shlight = default(Lightdata);
					DebugMenu.dbd[group][item].lightDistance = 125f;
					DebugMenu.dbd[group][item].shadowMaxDepth = 550f;
					DebugMenu.dbd[group][item].shadowperspective = 90f;
					DebugMenu.dbd[group][item].chhemi_skycolor = default(Colordata);
					DebugMenu.dbd[group][item].chhemi_groundcolor = default(Colordata);
					DebugMenu.dbd[group][item].bghemi_skycolor = default(Colordata);
					DebugMenu.dbd[group][item].bghemi_groundcolor = default(Colordata);
					// Distance fog defaults to 200 near and 900 far. Height fog defaults to near
					// 10 and far -30, so its far value lies below its near value.
					DebugMenu.dbd[group][item].dfog_near = 200f;
					DebugMenu.dbd[group][item].dfog_far = 900f;
					DebugMenu.dbd[group][item].hfog_near = 10f;
					DebugMenu.dbd[group][item].hfog_far = -30f;
					DebugMenu.dbd[group][item].dfogcolor = new Vector4(0.6f, 0.7f, 0.8f, 1f);
					DebugMenu.dbd[group][item].hfogcolor = new Vector4(0.6f, 0.8f, 1f, 1f);
					DebugMenu.dbd[group][item].dfoghsv = new Vector4(0.6f, 0.7f, 0.8f, 1f);
					DebugMenu.dbd[group][item].hfoghsv = new Vector4(0.6f, 0.8f, 1f, 1f);
					DebugMenu.dbd[group][item].chlight[0].pos = new Vector3(-10f, 10f, -10f);
					DebugMenu.dbd[group][item].chlight[1].pos = new Vector3(10f, -10f, 0f);
					DebugMenu.dbd[group][item].chlight[2].pos = new Vector3(-10f, -10f, 10f);
					DebugMenu.dbd[group][item].chlight[0].color = new Vector4(1f, 0.9f, 0.8f, 1f);
					DebugMenu.dbd[group][item].chlight[1].color = new Vector4(0.4f, 0.3f, 0.3f, 1f);
					DebugMenu.dbd[group][item].chlight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
					// These literal HSV values are replaced further down by RgbToHsv of each
					// colour. The stored hsv therefore always ends up derived from .color.
					DebugMenu.dbd[group][item].chlight[0].hsv = new Vector4(1f, 0.9f, 0.8f, 1f);
					DebugMenu.dbd[group][item].chlight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
					DebugMenu.dbd[group][item].chlight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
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
					DebugMenu.dbd[group][item].shlight.pos = new Vector3(-10f, 10f, -10f);
					// The back light's colour and HSV are all zero, alpha included, and it is not
					// run through RgbToHsv below.
					DebugMenu.dbd[group][item].shlight.color = new Vector4(0f, 0f, 0f, 0f);
					DebugMenu.dbd[group][item].shlight.hsv = new Vector4(0f, 0f, 0f, 0f);
					DebugMenu.dbd[group][item].shlight.rot = -7.5f;
					DebugMenu.dbd[group][item].shlight.arc = -15f;
					DebugMenu.dbd[group][item].chhemi_skycolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].chhemi_skycolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].chhemi_groundcolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].chhemi_groundcolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].bghemi_skycolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].bghemi_skycolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].bghemi_groundcolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					DebugMenu.dbd[group][item].bghemi_groundcolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
					// HSV is recomputed from the RGB colours only after every colour is set. This
					// keeps the two forms matching, which ApplyPreset relies on when it rebuilds
					// RGB from HSV.
					DebugMenu.dbd[group][item].chlight[0].hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].chlight[0].color);
					DebugMenu.dbd[group][item].chlight[1].hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].chlight[1].color);
					DebugMenu.dbd[group][item].chlight[2].hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].chlight[2].color);
					DebugMenu.dbd[group][item].bglight[0].hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].bglight[0].color);
					DebugMenu.dbd[group][item].bglight[1].hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].bglight[1].color);
					DebugMenu.dbd[group][item].bglight[2].hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].bglight[2].color);
					DebugMenu.dbd[group][item].chhemi_skycolor.hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].chhemi_skycolor.color);
					DebugMenu.dbd[group][item].chhemi_groundcolor.hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].chhemi_groundcolor.color);
					DebugMenu.dbd[group][item].bghemi_skycolor.hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].bghemi_skycolor.color);
					DebugMenu.dbd[group][item].bghemi_groundcolor.hsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].bghemi_groundcolor.color);
					DebugMenu.dbd[group][item].dfoghsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].dfogcolor);
					DebugMenu.dbd[group][item].hfoghsv = Assets.RgbToHsv(DebugMenu.dbd[group][item].hfogcolor);
				}
			}
			// The material grid resets separately from the presets. default(Color) in XNA is
			// transparent black, so diffuse and rim colour start at zero.
			for (int row = 0; row < MaterialRows; row++)
			{
				for (int column = 0; column < MaterialColumns; column++)
				{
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
		/// curves, lights and fog are left untouched. The item index comes from Input2.LevelInBlock
		/// and must be below ItemCount.
		/// </summary>
		public static void LoadActivePreset()
		{
			// ActiveIndex is stored before it is read on the next lines, so the reads below use
			// the new level.
			GameContext.MainGame.ActiveIndex = GameContext.MainGame.Input2.LevelInBlock;
			GameContext.MainGame.CurrentBloomThreshold = GameContext.MainGame.DebugMenu.dbd[(int)GameContext.MainGame.ActivePreset][GameContext.MainGame.ActiveIndex].gBloomThreshold;
			GameContext.MainGame.CurrentBlurAmount = GameContext.MainGame.DebugMenu.dbd[(int)GameContext.MainGame.ActivePreset][GameContext.MainGame.ActiveIndex].gBlurAmount;
			GameContext.MainGame.CurrentBloomIntensity = GameContext.MainGame.DebugMenu.dbd[(int)GameContext.MainGame.ActivePreset][GameContext.MainGame.ActiveIndex].gBloomIntensity;
			GameContext.MainGame.CurrentBaseIntensity = GameContext.MainGame.DebugMenu.dbd[(int)GameContext.MainGame.ActivePreset][GameContext.MainGame.ActiveIndex].gBaseIntensity;
			GameContext.MainGame.CurrentBloomSaturation = GameContext.MainGame.DebugMenu.dbd[(int)GameContext.MainGame.ActivePreset][GameContext.MainGame.ActiveIndex].gBloomSaturation;
			GameContext.MainGame.CurrentBaseSaturation = GameContext.MainGame.DebugMenu.dbd[(int)GameContext.MainGame.ActivePreset][GameContext.MainGame.ActiveIndex].gBaseSaturation;
		}
		/// <summary>
		/// ApplyPreset snaps the live scene to one preset with no blending. It also normalises that
		/// preset's hues in place and rewrites its light colours from HSV. Because of that, calling
		/// it changes the stored preset, not just the output. group and item must be within the dbd
		/// bounds.
		/// </summary>
		public static void ApplyPreset(int group, int item)
		{
			// C# % keeps the sign of the dividend, so -0.25 % 1 gives -0.25. The following +1
			// turns it into 0.75. Together the two steps wrap every hue into [0, 1), and a hue of
			// exactly 1.0 becomes 0. This writes back into the preset itself, not a copy.
			GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X % 1f;
			if (GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X < 0f)
			{
				GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_skycolor.hsv.X + 1f;
			}
			GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X % 1f;
			if (GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X < 0f)
			{
				GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor.hsv.X + 1f;
			}
			GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X % 1f;
			if (GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X < 0f)
			{
				GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_skycolor.hsv.X + 1f;
			}
			GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X % 1f;
			if (GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X < 0f)
			{
				GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor.hsv.X + 1f;
			}
			// Both fog hues are wrapped first and their negatives fixed after. The order does not
			// matter, because each value is handled on its own.
			GameContext.MainGame.DebugMenu.dbd[group][item].dfoghsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].dfoghsv.X % 1f;
			GameContext.MainGame.DebugMenu.dbd[group][item].hfoghsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].hfoghsv.X % 1f;
			if (GameContext.MainGame.DebugMenu.dbd[group][item].dfoghsv.X < 0f)
			{
				GameContext.MainGame.DebugMenu.dbd[group][item].dfoghsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].dfoghsv.X + 1f;
			}
			if (GameContext.MainGame.DebugMenu.dbd[group][item].hfoghsv.X < 0f)
			{
				GameContext.MainGame.DebugMenu.dbd[group][item].hfoghsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].hfoghsv.X + 1f;
			}
			// Three lights per set matches the Lightdata[3] arrays made in InitializeDefaults.
			// Presets with shorter arrays would throw here.
			for (int light = 0; light < 3; light++)
			{
				GameContext.MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X % 1f;
				if (GameContext.MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X < 0f)
				{
					GameContext.MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].chlight[light].hsv.X + 1f;
				}
				GameContext.MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X % 1f;
				if (GameContext.MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X < 0f)
				{
					GameContext.MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X = GameContext.MainGame.DebugMenu.dbd[group][item].bglight[light].hsv.X + 1f;
				}
			}
			// Only the key and fill light colours are rebuilt from HSV. Hemisphere colours and fog
			// keep their stored .color, and the back light's colour is copied as stored. Running
			// the hue wrap first means HsvToRgb only ever sees hues in [0, 1).
			GameContext.MainGame.DebugMenu.dbd[group][item].chlight[0].color = GameContext.MainGame.Assets.HsvToRgb(GameContext.MainGame.DebugMenu.dbd[group][item].chlight[0].hsv);
			GameContext.MainGame.DebugMenu.dbd[group][item].chlight[1].color = GameContext.MainGame.Assets.HsvToRgb(GameContext.MainGame.DebugMenu.dbd[group][item].chlight[1].hsv);
			GameContext.MainGame.DebugMenu.dbd[group][item].chlight[2].color = GameContext.MainGame.Assets.HsvToRgb(GameContext.MainGame.DebugMenu.dbd[group][item].chlight[2].hsv);
			GameContext.MainGame.DebugMenu.dbd[group][item].bglight[0].color = GameContext.MainGame.Assets.HsvToRgb(GameContext.MainGame.DebugMenu.dbd[group][item].bglight[0].hsv);
			GameContext.MainGame.DebugMenu.dbd[group][item].bglight[1].color = GameContext.MainGame.Assets.HsvToRgb(GameContext.MainGame.DebugMenu.dbd[group][item].bglight[1].hsv);
			GameContext.MainGame.DebugMenu.dbd[group][item].bglight[2].color = GameContext.MainGame.Assets.HsvToRgb(GameContext.MainGame.DebugMenu.dbd[group][item].bglight[2].hsv);
			// Array.Copy writes into the existing Current* arrays instead of swapping references.
			// Later edits to the preset therefore do not reach the live curve. Each destination
			// must hold at least 5 entries, or Array.Copy throws.
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].tonefx, GameContext.MainGame.CurrentToneFx, 5);
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].tonefy, GameContext.MainGame.CurrentToneFy, 5);
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].tonerx, GameContext.MainGame.CurrentToneRx, 5);
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].tonery, GameContext.MainGame.CurrentToneRy, 5);
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].tonegx, GameContext.MainGame.CurrentToneGx, 5);
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].tonegy, GameContext.MainGame.CurrentToneGy, 5);
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].tonebx, GameContext.MainGame.CurrentToneBx, 5);
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].toneby, GameContext.MainGame.CurrentToneBy, 5);
			GameContext.MainGame.CurrentBloomThreshold = GameContext.MainGame.DebugMenu.dbd[group][item].gBloomThreshold;
			GameContext.MainGame.CurrentBlurAmount = GameContext.MainGame.DebugMenu.dbd[group][item].gBlurAmount;
			GameContext.MainGame.CurrentBloomIntensity = GameContext.MainGame.DebugMenu.dbd[group][item].gBloomIntensity;
			GameContext.MainGame.CurrentBaseIntensity = GameContext.MainGame.DebugMenu.dbd[group][item].gBaseIntensity;
			GameContext.MainGame.CurrentBloomSaturation = GameContext.MainGame.DebugMenu.dbd[group][item].gBloomSaturation;
			GameContext.MainGame.CurrentBaseSaturation = GameContext.MainGame.DebugMenu.dbd[group][item].gBaseSaturation;
			// Lightdata is a struct, since default(Lightdata) has its fields set directly.
			// Array.Copy therefore copies values, and the live lights are separate from the
			// preset. KeyLights and FillLights need at least 3 slots.
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].chlight, GameContext.MainGame.Assets.KeyLights, 3);
			System.Array.Copy(GameContext.MainGame.DebugMenu.dbd[group][item].bglight, GameContext.MainGame.Assets.FillLights, 3);
			// This is a struct assignment, so BackLight is a value copy of shlight.
			GameContext.MainGame.Assets.BackLight = GameContext.MainGame.DebugMenu.dbd[group][item].shlight;
			GameContext.MainGame.Assets.LightRadius = GameContext.MainGame.DebugMenu.dbd[group][item].lightDistance;
			GameContext.MainGame.Assets.ViewDistance = GameContext.MainGame.DebugMenu.dbd[group][item].shadowMaxDepth;
			GameContext.MainGame.Assets.FieldOfView = GameContext.MainGame.DebugMenu.dbd[group][item].shadowperspective;
			// The whole Colordata is copied, both .color and .hsv. The .color here is whatever was
			// last stored, because this method does not rebuild it from the wrapped hue.
			GameContext.MainGame.Assets.FogColor = GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_skycolor;
			GameContext.MainGame.Assets.ShadowColor = GameContext.MainGame.DebugMenu.dbd[group][item].chhemi_groundcolor;
			GameContext.MainGame.Assets.GridColor = GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_skycolor;
			GameContext.MainGame.Assets.AxisColor = GameContext.MainGame.DebugMenu.dbd[group][item].bghemi_groundcolor;
			GameContext.MainGame.Assets.ShadowNear = GameContext.MainGame.DebugMenu.dbd[group][item].dfog_near;
			GameContext.MainGame.Assets.ShadowFar = GameContext.MainGame.DebugMenu.dbd[group][item].dfog_far;
			GameContext.MainGame.Assets.Margin = GameContext.MainGame.DebugMenu.dbd[group][item].hfog_near;
			GameContext.MainGame.Assets.Elevation = GameContext.MainGame.DebugMenu.dbd[group][item].hfog_far;
			// The fog colours go to ColorC and ColorD as HSV vectors, not RGB.
			GameContext.MainGame.Assets.ColorC = GameContext.MainGame.DebugMenu.dbd[group][item].dfoghsv;
			GameContext.MainGame.Assets.ColorD = GameContext.MainGame.DebugMenu.dbd[group][item].hfoghsv;
		}
		/// <summary>
		/// BlendPresets cross-fades the live scene from one preset toward another. amount 0 gives
		/// the "from" preset and 1 the "to" preset, apart from the bloom bump. Neither preset is
		/// modified. Hues are not wrapped here, so ApplyPreset or equivalent normalisation should
		/// have run on both presets if hue is to stay in [0, 1).
		/// </summary>
		public static void BlendPresets(int fromGroup, int fromItem, int toGroup, int toItem, float amount)
		{
			// BlendAmount keeps the last blend factor. Nothing here clamps it: MathHelper.Lerp and
			// Vector.Lerp extrapolate outside 0..1, so every blended value below overshoots both
			// presets when amount is below 0 or above 1.
			GameContext.MainGame.BlendAmount = amount;
			// Each of the 5 tone-curve points is blended on its own. If both presets keep their x
			// values rising, the blend keeps them rising as well.
			for (int point = 0; point < 5; point++)
			{
				GameContext.MainGame.CurrentToneFx[point] = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].tonefx[point], GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].tonefx[point], amount);
				GameContext.MainGame.CurrentToneFy[point] = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].tonefy[point], GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].tonefy[point], amount);
				GameContext.MainGame.CurrentToneRx[point] = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].tonerx[point], GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].tonerx[point], amount);
				GameContext.MainGame.CurrentToneRy[point] = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].tonery[point], GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].tonery[point], amount);
				GameContext.MainGame.CurrentToneGx[point] = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].tonegx[point], GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].tonegx[point], amount);
				GameContext.MainGame.CurrentToneGy[point] = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].tonegy[point], GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].tonegy[point], amount);
				GameContext.MainGame.CurrentToneBx[point] = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].tonebx[point], GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].tonebx[point], amount);
				GameContext.MainGame.CurrentToneBy[point] = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].toneby[point], GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].toneby[point], amount);
			}
			GameContext.MainGame.CurrentBloomThreshold = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomThreshold, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBloomThreshold, amount);
			GameContext.MainGame.CurrentBlurAmount = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBlurAmount, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBlurAmount, amount);
			GameContext.MainGame.CurrentBloomIntensity = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomIntensity, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBloomIntensity, amount);
			GameContext.MainGame.CurrentBaseIntensity = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBaseIntensity, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBaseIntensity, amount);
			GameContext.MainGame.CurrentBloomSaturation = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomSaturation, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBloomSaturation, amount);
			GameContext.MainGame.CurrentBaseSaturation = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBaseSaturation, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBaseSaturation, amount);
			// The bloom curve gets a tent-shaped bump on top of the straight blend. It is zero at
			// amount 0 and 1 and largest at 0.5, where threshold is 0.05 lower and intensity 0.1
			// higher than the plain lerp. Both branches give the same value at 0.5, so the curve
			// has no jump. At amount 0.25 the threshold is lowered by 0.025 and intensity raised
			// by 0.05; at 0.75 the result is the same. Only threshold and intensity get the bump,
			// while blur and the two saturations stay plain lerps.
			if (amount < 0.5f)
			{
				// This replaces the plain lerp written above. It lowers the threshold by amount *
				// 0.1.
				GameContext.MainGame.CurrentBloomThreshold = -amount * 0.5f * 0.2f + MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomThreshold, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBloomThreshold, amount);
				GameContext.MainGame.CurrentBloomIntensity = amount * 0.2f + MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomIntensity, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBloomIntensity, amount);
			}
			else
			{
				// (amount - 1) is zero or negative up to amount 1, so this also lowers the
				// threshold, by (1 - amount) * 0.1. Past amount 1 it turns positive, and at 1.5 it
				// raises the threshold by 0.05.
				GameContext.MainGame.CurrentBloomThreshold = (-1f + amount) * 0.5f * 0.2f + MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomThreshold, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBloomThreshold, amount);
				// This raises intensity by (1 - amount) * 0.2. Past amount 1 the term goes
				// negative.
				GameContext.MainGame.CurrentBloomIntensity = (1f - amount) * 0.2f + MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].gBloomIntensity, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].gBloomIntensity, amount);
			}
			GameContext.MainGame.Assets.KeyLights[0].pos = Vector3.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[0].pos, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[0].pos, amount);
			GameContext.MainGame.Assets.KeyLights[1].pos = Vector3.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[1].pos, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[1].pos, amount);
			GameContext.MainGame.Assets.KeyLights[2].pos = Vector3.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[2].pos, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[2].pos, amount);
			// HSV is blended component by component, so hue moves along the plain line instead of
			// wrapping the short way round the colour wheel. A hue of 0.9 blended with 0.1 passes
			// through 0.5 at amount 0.5. Only .hsv is written here; the light's .color field keeps
			// whatever it last held.
			GameContext.MainGame.Assets.KeyLights[0].hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[0].hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[0].hsv, amount);
			GameContext.MainGame.Assets.KeyLights[1].hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[1].hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[1].hsv, amount);
			GameContext.MainGame.Assets.KeyLights[2].hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[2].hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[2].hsv, amount);
			GameContext.MainGame.Assets.KeyLights[0].rot = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[0].rot, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[0].rot, amount);
			GameContext.MainGame.Assets.KeyLights[1].rot = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[1].rot, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[1].rot, amount);
			GameContext.MainGame.Assets.KeyLights[2].rot = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[2].rot, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[2].rot, amount);
			GameContext.MainGame.Assets.KeyLights[0].arc = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[0].arc, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[0].arc, amount);
			GameContext.MainGame.Assets.KeyLights[1].arc = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[1].arc, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[1].arc, amount);
			GameContext.MainGame.Assets.KeyLights[2].arc = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chlight[2].arc, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chlight[2].arc, amount);
			GameContext.MainGame.Assets.FillLights[0].pos = Vector3.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[0].pos, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[0].pos, amount);
			GameContext.MainGame.Assets.FillLights[1].pos = Vector3.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[1].pos, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[1].pos, amount);
			GameContext.MainGame.Assets.FillLights[2].pos = Vector3.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[2].pos, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[2].pos, amount);
			GameContext.MainGame.Assets.FillLights[0].hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[0].hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[0].hsv, amount);
			GameContext.MainGame.Assets.FillLights[1].hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[1].hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[1].hsv, amount);
			GameContext.MainGame.Assets.FillLights[2].hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[2].hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[2].hsv, amount);
			GameContext.MainGame.Assets.FillLights[0].rot = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[0].rot, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[0].rot, amount);
			GameContext.MainGame.Assets.FillLights[1].rot = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[1].rot, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[1].rot, amount);
			GameContext.MainGame.Assets.FillLights[2].rot = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[2].rot, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[2].rot, amount);
			GameContext.MainGame.Assets.FillLights[0].arc = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[0].arc, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[0].arc, amount);
			GameContext.MainGame.Assets.FillLights[1].arc = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[1].arc, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[1].arc, amount);
			GameContext.MainGame.Assets.FillLights[2].arc = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bglight[2].arc, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bglight[2].arc, amount);
			GameContext.MainGame.Assets.BackLight.pos = Vector3.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].shlight.pos, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].shlight.pos, amount);
			GameContext.MainGame.Assets.BackLight.hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].shlight.hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].shlight.hsv, amount);
			GameContext.MainGame.Assets.BackLight.rot = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].shlight.rot, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].shlight.rot, amount);
			GameContext.MainGame.Assets.BackLight.arc = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].shlight.arc, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].shlight.arc, amount);
			GameContext.MainGame.Assets.LightRadius = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].lightDistance, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].lightDistance, amount);
			GameContext.MainGame.Assets.ViewDistance = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].shadowMaxDepth, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].shadowMaxDepth, amount);
			GameContext.MainGame.Assets.FieldOfView = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].shadowperspective, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].shadowperspective, amount);
			// Only the hsv part of the hemisphere colours is blended. The .color parts of
			// FogColor, ShadowColor, GridColor and AxisColor are left as ApplyPreset or earlier
			// code left them.
			GameContext.MainGame.Assets.FogColor.hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chhemi_skycolor.hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chhemi_skycolor.hsv, amount);
			GameContext.MainGame.Assets.ShadowColor.hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].chhemi_groundcolor.hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].chhemi_groundcolor.hsv, amount);
			GameContext.MainGame.Assets.GridColor.hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bghemi_skycolor.hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bghemi_skycolor.hsv, amount);
			GameContext.MainGame.Assets.AxisColor.hsv = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].bghemi_groundcolor.hsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].bghemi_groundcolor.hsv, amount);
			GameContext.MainGame.Assets.ShadowNear = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].dfog_near, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].dfog_near, amount);
			GameContext.MainGame.Assets.ShadowFar = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].dfog_far, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].dfog_far, amount);
			GameContext.MainGame.Assets.Margin = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].hfog_near, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].hfog_near, amount);
			GameContext.MainGame.Assets.Elevation = MathHelper.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].hfog_far, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].hfog_far, amount);
			// The fog colours are blended and handed over as HSV vectors, not RGB, which is the
			// same as what ApplyPreset passes.
			GameContext.MainGame.Assets.ColorC = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].dfoghsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].dfoghsv, amount);
			GameContext.MainGame.Assets.ColorD = Vector4.Lerp(GameContext.MainGame.DebugMenu.dbd[fromGroup][fromItem].hfoghsv, GameContext.MainGame.DebugMenu.dbd[toGroup][toItem].hfoghsv, amount);
		}
	}
}
