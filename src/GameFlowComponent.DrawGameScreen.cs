/*
 * Draws the 2D text and sprite layer for the current screen inside one SpriteBatch Begin/End pair.
 * Blocks are picked by MainGame.CurrentMode and, within a screen, by the component's view flags.
 * Menu screens put row k at a base y plus k*columnWidth and, while CursorPhase is 0, pass the
 * focused row's y to BeginScroll, so the row order must match the panel index that marks the
 * focus. The mode 4 block reads live game state (popup segments, score, timers, bonus and message
 * slots) and turns numbers into text through the textLinesA, textLinesB and textLinesC tables.
 * Drawing is not read-only: the method also clamps or resets some game values, counts down
 * achievement notice timers, shifts popup positions and steps the overlay-band animation.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

public sealed partial class GameFlowComponent : Microsoft.Xna.Framework.DrawableGameComponent {
/// <summary>
/// Call this only when spriteBatch has not been begun, because the method calls Begin itself and
/// SpriteBatch throws if Begin is called twice without End. Every branch falls through to the
/// single End at the bottom, with no early return. Sprites are drawn in call order under the
/// default Begin, so a block further down paints over the blocks above it.
/// </summary>
public void DrawGameScreen()
	{
		// ScaleX is a sine of LoopCount*10 degrees, so it cycles through -1..1 every 36 loops;
		// LoopCount 9 gives sin 90° = 1. It shakes the menu titles by up to ±3 px and drives the
		// pulsing alpha of the name-entry highlight.
		ScaleX = (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(_3DSTG.MainGame.LoopCount * 10));
		// ScaleY uses the same wave but five loops (50 degrees) behind ScaleX, because LoopCount -
		// 5 is used before the same *10 scaling.
		ScaleY = (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((_3DSTG.MainGame.LoopCount - 5) * 10));
		// A parameterless Begin uses the default blend and deferred sorting, so the layerDepth
		// passed to the achievement icon further down does not change the draw order.
		spriteBatch.Begin();
		// Every screen block is a separate if on the integer value of CurrentMode, not an else-if
		// chain. Each one is tested on every call, and the achievement notices between them are
		// drawn whatever the mode.
		if ((int)_3DSTG.MainGame.CurrentMode == 1)
		{
			// Mode 1 draws only two fixed lines: textBuffer09 large at (380,500) with a 30 px
			// step, and textBuffer88 at (450,640) with a 20 px step.
			DrawGlyphRun(0, textBuffer09, new Microsoft.Xna.Framework.Vector2(380f, 500f), 30, new Microsoft.Xna.Framework.Vector2(1.5f, 1.5f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			DrawGlyphRun(0, textBuffer88, new Microsoft.Xna.Framework.Vector2(450f, 640f), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
		}
		int row;
		// Mode 2 is the top-level list of eight entries. BonusPanel is the focused entry, counted
		// from 0 in the same order as the rows drawn below.
		if ((int)_3DSTG.MainGame.CurrentMode == 2)
		{
			row = 0;
			if (CursorPhase == 0)
			{
				// The scroll target is the same formula as a row's y. For example, BonusPanel 2
				// gives listHeight + 2*columnWidth, which is where menuItemRanking is drawn. The
				// call is made only while CursorPhase is 0.
				BeginScroll(listHeight + (int)BonusPanel * columnWidth);
			}
			// The title is drawn twice, 10 px apart, with x shifted by ScaleX*3, so it shakes by
			// ±3 px in step with the sine above. This pair of draws is repeated for every list
			// screen in this method.
			DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 50f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 40f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			// Rows run 0..7 as Normal, Endless, Ranking, Replay, Tutorial, Credits, Option and
			// Exit. If a row is reordered or inserted, the BonusPanel values that drive
			// BeginScroll must be renumbered to match.
			DrawGlyphRun(0, menuItemNormal, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + row * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			row++;
			DrawGlyphRun(0, menuItemEndless, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + row * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			row++;
			DrawGlyphRun(0, menuItemRanking, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + row * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			row++;
			DrawGlyphRun(0, menuItemReplay, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + row * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			row++;
			DrawGlyphRun(0, menuItemTutorial, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + row * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			row++;
			DrawGlyphRun(0, menuItemCredits, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + row * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			row++;
			DrawGlyphRun(0, menuItemOption, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + row * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			row++;
			DrawGlyphRun(0, menuItemExit, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + row * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			row++;  row++;
			// HeaderTexture is drawn at (128,100) with an opaque white tint only while
			// CurtainClosing is set, on top of the list text drawn before it.
			if (CurtainClosing)
			{
				spriteBatch.Draw(HeaderTexture, new Microsoft.Xna.Framework.Vector2(128f, 100f), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f));
			}
			// MainGame.textCharBuffer is drawn at the right side with an uneven 0.6 by 0.8 scale
			// and a 14 px step, narrower than the list rows.
			DrawGlyphRun(0, _3DSTG.MainGame.textCharBuffer, new Microsoft.Xna.Framework.Vector2(1000f, 320f), 14, new Microsoft.Xna.Framework.Vector2(0.6f, 0.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
		}
		int i;
		int unlockLevel;
		int cursorRow;
		int cursorColumn;
		// Mode 13 has a root list and four sub-views, chosen by IsFlashing, IsMuted, IsBlinking
		// and IsDirty. Each sub-view is a separate if, so if two flags were set together, both
		// views would be drawn on top of each other.
		if ((int)_3DSTG.MainGame.CurrentMode == 13)
		{
			i = 0;
			// unlockLevel is compared with the GlyphSizes thresholds further down to decide which option
			// rows are unlocked.
			unlockLevel = _3DSTG.MainGame.achievements.CalculateFlagScore();
			// The root list is drawn only when none of the four sub-view flags is set.
			if (!IsFlashing && !IsMuted && !IsBlinking && !IsDirty)
			{
				if (CursorPhase == 0)
				{
					// Here the list base is panelWidth and the focus index is RankPanel, so row k
					// sits at panelWidth + k*columnWidth.
					BeginScroll(panelWidth + (int)RankPanel * columnWidth);
				}
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 50f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 40f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				i = 0;
				// Screen headings use this shared style: (500,120), lineHeight + 8 and a 1.5 by
				// 1.8 scale.
				DrawGlyphRun(0, menuItemOption, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// The five root rows are textBuffer98, 99, 53, 54 and 56, which are RankPanel
				// 0..4. The first four labels come back as the headings of the IsFlashing,
				// IsMuted, IsDirty and IsBlinking views, and textBuffer56 also ends the other
				// lists.
				DrawGlyphRun(0, textBuffer98, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelWidth + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				i++;
				DrawGlyphRun(0, textBuffer99, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelWidth + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				i++;
				DrawGlyphRun(0, textBuffer53, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelWidth + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				i++;
				DrawGlyphRun(0, textBuffer54, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelWidth + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				i++;
				DrawGlyphRun(0, textBuffer56, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelWidth + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				i++;
			}
			// IsMuted shows the button-binding list. Its list base is panelHeight and its focus
			// index is TimerPanel.
			if (IsMuted)
			{
				if (CursorPhase == 0)
				{
					BeginScroll(panelHeight + (int)TimerPanel * columnWidth);
				}
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 50f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 40f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				i = 0;
				// The heading reuses textBuffer99, the root row that leads here.
				DrawGlyphRun(0, textBuffer99, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// With ShowBindings set, the eight action labels plus the closing textBuffer56 row
				// fill rows 0..8. Each bound value is drawn 300 px right of its label.
				DrawGlyphRun(0, textBuffer100, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// Here the row index advances only inside the ShowBindings blocks. When ShowBindings is false, every
				// label in this list is drawn at the same y.
				if (_3DSTG.MainGame.ShowBindings)
				{
					// The value is the Config field turned into text with ToString, drawn at
					// listOriginX + 300 on the same row as its label.
					DrawGlyphText(0, _3DSTG.MainGame.Config.OKBUTTON.ToString(), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 300f, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				// Each of the next labels is drawn at the current i before its own ShowBindings
				// block decides whether i advances.
				DrawGlyphRun(0, textBuffer101, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (_3DSTG.MainGame.ShowBindings)
				{
					DrawGlyphText(0, _3DSTG.MainGame.Config.CANCELBUTTON.ToString(), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 300f, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				DrawGlyphRun(0, textBuffer102, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (_3DSTG.MainGame.ShowBindings)
				{
					DrawGlyphText(0, _3DSTG.MainGame.Config.PAUSEBUTTON.ToString(), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 300f, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				DrawGlyphRun(0, textBuffer103, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (_3DSTG.MainGame.ShowBindings)
				{
					DrawGlyphText(0, _3DSTG.MainGame.Config.SHOTBUTTON.ToString(), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 300f, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				DrawGlyphRun(0, textBuffer104, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (_3DSTG.MainGame.ShowBindings)
				{
					DrawGlyphText(0, _3DSTG.MainGame.Config.LASERBUTTON.ToString(), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 300f, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				DrawGlyphRun(0, textBuffer105, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (_3DSTG.MainGame.ShowBindings)
				{
					DrawGlyphText(0, _3DSTG.MainGame.Config.OVERDRIVEBUTTON.ToString(), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 300f, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				DrawGlyphRun(0, textBuffer106, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (_3DSTG.MainGame.ShowBindings)
				{
					DrawGlyphText(0, _3DSTG.MainGame.Config.REVOLVELBUTTON.ToString(), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 300f, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				DrawGlyphRun(0, textBuffer107, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (_3DSTG.MainGame.ShowBindings)
				{
					DrawGlyphText(0, _3DSTG.MainGame.Config.REVOLVERBUTTON.ToString(), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 300f, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				// The last row is closed with i++ whatever ShowBindings is.
				DrawGlyphRun(0, textBuffer56, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(panelHeight + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// After this increment, i is one past the last drawn row.
				i++;
			}
			// IsDirty is the name-entry view: it shows the current name, a highlight on the edited
			// position and a grid of five character rows.
			if (IsDirty)
			{
				DrawGlyphRun(0, textBuffer53, new Microsoft.Xna.Framework.Vector2(300f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// Save.name is drawn at 2x scale with a 60 px step, so each character takes a 60
				// px column starting at x 320.
				DrawGlyphText(0, _3DSTG.MainGame.Save.name, new Microsoft.Xna.Framework.Vector2(320f, 240f), 60, new Microsoft.Xna.Framework.Vector2(2f, 2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer01, new Microsoft.Xna.Framework.Vector2(320f, 250f), 60, new Microsoft.Xna.Framework.Vector2(2f, 2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// The highlight covers column ColumnCount of the name: x = 320 + ColumnCount*60, a
				// 60x60 box at y 180. Its alpha 0.1*ScaleX + 0.1 pulses between 0 and 0.2. For
				// example, ColumnCount 3 puts it at x 500.
				spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(320 + ColumnCount * 60, 180, 60, 60), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 0.1f * ScaleX + 0.1f));
				// The five grid rows, textBuffer02 to 06, are drawn 60 px apart from y 360 to 600,
				// at x 180 with the same 60 px character step.
				DrawGlyphRun(0, textBuffer02, new Microsoft.Xna.Framework.Vector2(180f, 360f), 60, new Microsoft.Xna.Framework.Vector2(2f, 2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer03, new Microsoft.Xna.Framework.Vector2(180f, 420f), 60, new Microsoft.Xna.Framework.Vector2(2f, 2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer04, new Microsoft.Xna.Framework.Vector2(180f, 480f), 60, new Microsoft.Xna.Framework.Vector2(2f, 2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer05, new Microsoft.Xna.Framework.Vector2(180f, 540f), 60, new Microsoft.Xna.Framework.Vector2(2f, 2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer06, new Microsoft.Xna.Framework.Vector2(180f, 600f), 60, new Microsoft.Xna.Framework.Vector2(2f, 2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// RowCount is a flat cursor position over a grid 15 cells wide. The row is
				// RowCount/15, and the column is the remainder, found by subtraction.
				cursorRow = RowCount / 15;
				cursorColumn = RowCount - cursorRow * 15;
				// For example, RowCount 37 gives row 2 and column 7, so the box is drawn at (180 +
				// 420, 300 + 120) = (600,420) with a fixed 0.2 alpha.
				spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(180 + cursorColumn * 60, 300 + cursorRow * 60, 60, 60), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 0.2f));
			}
			// IsBlinking shows the stored window size. Each line is a StringTable prefix, then the
			// number from Save, then a StringTable suffix; both lines use the same suffix entry.
			if (IsBlinking)
			{
				DrawGlyphRun(0, textBuffer54, new Microsoft.Xna.Framework.Vector2(450f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphText(0, StringTable.GetString(-1576641085) + _3DSTG.MainGame.Save.windowsizex.ToString() + StringTable.GetString(-1576641070), new Microsoft.Xna.Framework.Vector2(500f, 380f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphText(0, StringTable.GetString(-1576641061) + _3DSTG.MainGame.Save.windowsizey.ToString() + StringTable.GetString(-1576641070), new Microsoft.Xna.Framework.Vector2(500f, 420f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// checkTexture is drawn at (384,128) with no condition inside this view.
				spriteBatch.Draw(_3DSTG.MainGame.checkTexture, new Microsoft.Xna.Framework.Vector2(384f, 128f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
			// IsFlashing is the settings list with values. Its base is (panelX, panelY) and its
			// focus index is ShopPanel, which covers rows 0..14.
			if (IsFlashing)
			{
				i = 0;
				DrawGlyphRun(0, textBuffer98, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (CursorPhase == 0)
				{
					// As in the other lists, the scroll target matches the focused row's y: panelY
					// + ShopPanel*columnWidth.
					BeginScroll(panelY + (int)ShopPanel * columnWidth);
				}
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)panelX - 50f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)panelX - 40f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer41, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// DrawHints gets the current value of the focused row only. Rows 6..12 repeat this
				// check against their own index, and only when the row is unlocked.
				if ((int)ShopPanel == 0)
				{
					DrawHints(_3DSTG.MainGame.UseEnglish);
				}
				// In the boolean rows, textBuffer07 is the value text when the setting is true and
				// textBuffer08 when it is false. Both are drawn right-aligned at panelX +
				// panelSpan.
				if (_3DSTG.MainGame.UseEnglish)
				{
					// Values are drawn right-aligned (the -1 argument) at panelX + panelSpan, so labels
					// and values form two columns.
					DrawGlyphRun(0, textBuffer07, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
					i++;
				}
				else
				{
					DrawGlyphRun(0, textBuffer08, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
					i++;
				}
				// The slider settings become whole percents by truncation, for example 0.75 to 75.
				// Each percent is then used directly as a textLinesB index, so it must stay from 0
				// up to that array's last index; a negative value would throw.
				int bgmVolume = (int)(_3DSTG.MainGame.Config.volume_bgm * 100f);
				int seVolume = (int)(_3DSTG.MainGame.Config.volume_se * 100f);
				int vibrationLevel = (int)(_3DSTG.MainGame.Config.vibration * 100f);
				int cameraFx = (int)(_3DSTG.MainGame.Save.camerafx * 100f);
				int bgBright = (int)(_3DSTG.MainGame.Save.bgbright * 100f);
				// Rows 1..4 pair labels textBuffer42 to 45 with the BGM, sound effect, vibration
				// and camera-effect percents.
				DrawGlyphRun(0, textBuffer42, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[bgmVolume], new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				i++;
				DrawGlyphRun(0, textBuffer43, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[seVolume], new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				i++;
				DrawGlyphRun(0, textBuffer44, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[vibrationLevel], new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				i++;
				DrawGlyphRun(0, textBuffer45, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[cameraFx], new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				i++;
				// Row 5 anchors textBuffer35 (alignment 1) and the brightness number (alignment
				// -1) at the same x, panelSpan - 12. The number ends at that point and
				// textBuffer35 begins there.
				DrawGlyphRun(0, textBuffer58, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer35, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan - 12f, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[bgBright], new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan - 12f, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				i++;
				// Only the focused slider row, ShopPanel 1..5, gets DrawMarkers, and it gets that
				// row's own percent.
				if ((int)ShopPanel == 1)
				{
					DrawMarkers(bgmVolume);
				}
				if ((int)ShopPanel == 2)
				{
					DrawMarkers(seVolume);
				}
				if ((int)ShopPanel == 3)
				{
					DrawMarkers(vibrationLevel);
				}
				if ((int)ShopPanel == 4)
				{
					DrawMarkers(cameraFx);
				}
				if ((int)ShopPanel == 5)
				{
					DrawMarkers(bgBright);
				}
				// Rows 6..12 need unlockLevel ≥ GlyphSizes[ShopPanel-6]. A locked row draws the
				// textBuffer20 placeholder but still takes a row, so the later rows keep lining up
				// with their ShopPanel index.
				if (unlockLevel >= GlyphSizes[0])
				{
					// Rows 6..12 are unrotatebg, showscore, showmultiplier, showrank,
					// showlasermultiplier, multiwindow and multirandom. Each row's unlock
					// threshold is GlyphSizes[row - 6].
					DrawGlyphRun(0, textBuffer46, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					// A locked row takes the else branch, so its hint is never drawn even when it
					// has focus.
					if ((int)ShopPanel == 6)
					{
						DrawHints(_3DSTG.MainGame.Save.unrotatebg);
					}
					if (_3DSTG.MainGame.Save.unrotatebg)
					{
						DrawGlyphRun(0, textBuffer07, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
					else
					{
						DrawGlyphRun(0, textBuffer08, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
				}
				else
				{
					DrawGlyphRun(0, textBuffer20, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				if (unlockLevel >= GlyphSizes[1])
				{
					DrawGlyphRun(0, textBuffer47, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					if ((int)ShopPanel == 7)
					{
						DrawHints(_3DSTG.MainGame.Save.showscore);
					}
					if (_3DSTG.MainGame.Save.showscore)
					{
						DrawGlyphRun(0, textBuffer07, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
					else
					{
						DrawGlyphRun(0, textBuffer08, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
				}
				else
				{
					DrawGlyphRun(0, textBuffer20, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				if (unlockLevel >= GlyphSizes[2])
				{
					DrawGlyphRun(0, textBuffer48, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					if ((int)ShopPanel == 8)
					{
						DrawHints(_3DSTG.MainGame.Save.showmultiplier);
					}
					if (_3DSTG.MainGame.Save.showmultiplier)
					{
						DrawGlyphRun(0, textBuffer07, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
					else
					{
						DrawGlyphRun(0, textBuffer08, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
				}
				else
				{
					DrawGlyphRun(0, textBuffer20, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				if (unlockLevel >= GlyphSizes[3])
				{
					DrawGlyphRun(0, textBuffer49, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					if ((int)ShopPanel == 9)
					{
						DrawHints(_3DSTG.MainGame.Save.showrank);
					}
					if (_3DSTG.MainGame.Save.showrank)
					{
						DrawGlyphRun(0, textBuffer07, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
					else
					{
						DrawGlyphRun(0, textBuffer08, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
				}
				else
				{
					DrawGlyphRun(0, textBuffer20, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				if (unlockLevel >= GlyphSizes[4])
				{
					DrawGlyphRun(0, textBuffer50, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					if ((int)ShopPanel == 10)
					{
						DrawHints(_3DSTG.MainGame.Save.showlasermultiplier);
					}
					if (_3DSTG.MainGame.Save.showlasermultiplier)
					{
						DrawGlyphRun(0, textBuffer07, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
					else
					{
						DrawGlyphRun(0, textBuffer08, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
				}
				else
				{
					DrawGlyphRun(0, textBuffer20, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				if (unlockLevel >= GlyphSizes[5])
				{
					DrawGlyphRun(0, textBuffer51, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					if ((int)ShopPanel == 11)
					{
						DrawHints(_3DSTG.MainGame.Save.multiwindow);
					}
					if (_3DSTG.MainGame.Save.multiwindow)
					{
						DrawGlyphRun(0, textBuffer07, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
					else
					{
						DrawGlyphRun(0, textBuffer08, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
				}
				else
				{
					DrawGlyphRun(0, textBuffer20, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				if (unlockLevel >= GlyphSizes[6])
				{
					DrawGlyphRun(0, textBuffer52, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					if ((int)ShopPanel == 12)
					{
						DrawHints(_3DSTG.MainGame.Save.multirandom);
					}
					// Unlike the boolean rows, multirandom is a number: 0 shows textBuffer08, and
					// any other value is drawn through textLinesB as its own index.
					if (_3DSTG.MainGame.Save.multirandom == 0)
					{
						DrawGlyphRun(0, textBuffer08, new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
					else
					{
						DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[_3DSTG.MainGame.Save.multirandom], new Microsoft.Xna.Framework.Vector2((float)panelX + panelSpan, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
						i++;
					}
				}
				else
				{
					DrawGlyphRun(0, textBuffer20, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					i++;
				}
				// Rows 13 and 14 are textBuffer55 and the closing textBuffer56, so ShopPanel stops
				// at 14.
				DrawGlyphRun(0, textBuffer55, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				i++;
				DrawGlyphRun(0, textBuffer56, new Microsoft.Xna.Framework.Vector2((float)panelX, (float)(panelY + i * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// The help strip is drawn only when ShowHelpStrip is set. It is a dark bar with a 1024x32
				// strip from SelectorTexture at y 624.
				if (_3DSTG.MainGame.ShowHelpStrip)
				{
					// The help strip sits on a 0.7-alpha black band covering the full 1280 width
					// from y 620 to 652.
					spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 620, 1280, 32), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, 0.7f));
					// Rows 0..5 and 13..14 always take the 32 px strip at ShopPanel*32 in
					// SelectorTexture; for example, ShopPanel 13 reads from y 416.
					if ((int)ShopPanel < 6 || (int)ShopPanel > 12)
					{
						spriteBatch.Draw(SelectorTexture, new Microsoft.Xna.Framework.Vector2(128f, 624f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, (int)ShopPanel * 32, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
						spriteBatch.Draw(SelectorTexture, new Microsoft.Xna.Framework.Vector2(128f, 624f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, (int)ShopPanel * 32, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
					}
					else if (unlockLevel >= GlyphSizes[(int)ShopPanel - 6])
					{
						// An unlocked row 6..12 shows its own strip. The threshold index ShopPanel
						// - 6 stays within 0..6 here because the branch above has already handled
						// values outside 6..12.
						spriteBatch.Draw(SelectorTexture, new Microsoft.Xna.Framework.Vector2(128f, 624f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, (int)ShopPanel * 32, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
						spriteBatch.Draw(SelectorTexture, new Microsoft.Xna.Framework.Vector2(128f, 624f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, (int)ShopPanel * 32, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
					}
					else
					{
						// A locked row 6..12 shows the fixed strip at y 480, the slot that index
						// 15 would use, whatever the focused row is.
						spriteBatch.Draw(SelectorTexture, new Microsoft.Xna.Framework.Vector2(128f, 624f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, 480, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
						spriteBatch.Draw(SelectorTexture, new Microsoft.Xna.Framework.Vector2(128f, 624f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, 480, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
					}
				}
			}
		}
		int popupIndex;
		int popupValue;
		int scoreHigh;
		int scoreMid;
		Microsoft.Xna.Framework.Vector2 scoreOrigin;
		int multiplierHigh;
		int multiplierLow;
		int rate;
		int bonusLine;
		int bonusIndex;
		int slideOffset;
		int bonusKind;
		int messageIndex;
		int messageKind;
		int bannerTime;
		int bannerX;
		int bannerLevel;
		int noticeOffset;
		int noticeIndex;
		int creditRow;
		int endingPage;
		int optionRow;
		int inputTier;
		int statRow;
		int hours;
		// Mode 4 draws the in-play HUD: score popups, score and multiplier counters, status
		// labels, bonus notices, messages, flashes and the stage banner. TextPosition shifts most
		// of these elements by the same offset.
		if ((int)_3DSTG.MainGame.CurrentMode == 4)
		{
			// Popups are drawn only while Save.showlasermultiplier is set; the other HUD parts
			// have their own Save switches.
			if (_3DSTG.MainGame.Save.showlasermultiplier)
			{
				// There are 70 popup slots. A slot is live while Index > 0. Index is treated as counting
				// down from 60, so 60 - Index is the frames elapsed.
				for (popupIndex = 0; popupIndex < 70; popupIndex++)
				{
					if (_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index > 0)
					{
						// Both display modes overwrite this default of 1, so it matters only as
						// the lower bound if the mode is neither 0 nor 1.
						popupValue = 1;
						// In display mode 0 the number counts up one per frame and is capped at
						// Count.
						if ((int)_3DSTG.MainGame.ScoreDisplayMode == 0)
						{
							// For example, Index 55 gives 5. If Count were 3, the cap would hold
							// the number at 3 from Index 57 down.
							popupValue = 60 - _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index;
							if (popupValue > _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Count)
							{
								popupValue = _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Count;
							}
						}
						else
						{
							// In mode 1 the number ramps linearly over the first 30 frames, then
							// holds at Count. For example, Count 20 and Index 45 give 20*15/30 = 10. It
							// never drops below 1.
							if (_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index < 30)
							{
								// For Index under 30, the full Count is used directly, so the ramp
								// reaches its end at the same frame that the elapsed-frame formula
								// reaches Count.
								popupValue = _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Count;
							}
							else
							{
								popupValue = (int)((float)_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Count * ((float)(60 - _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index) / 30f));
							}
							if (popupValue > _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Count)
							{
								popupValue = _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Count;
							}
							if (popupValue < 1)
							{
								popupValue = 1;
							}
						}
						// The position is changed through a ref, so the shift is written back into
						// the slot; GameFlowComponent.Update sets it again from Start every frame, so the
						// popup sits 60 - Index px right of and above its point.
						ref Microsoft.Xna.Framework.Vector3 driftPosition = ref _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End;
						driftPosition.X += (float)(60 - _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index);
						ref Microsoft.Xna.Framework.Vector3 risePosition = ref _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End;
						risePosition.Y -= (float)(60 - _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index);
						// While Index is above 8 the popup is drawn at full height. In its last 8
						// frames the y scale is multiplied by Index*0.1; for example, Index 5 halves it.
						if (_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index > 8)
						{
							// In the full-height phase, the line step is 30 + 2*value and the
							// scale is 1.5 + 0.15*value; value 10 gives 50 and 3.0. Mode 1 values
							// of 16 or more get the pulsing colour, and all others a fixed
							// pink-violet.
							if ((int)_3DSTG.MainGame.ScoreDisplayMode == 1 && popupValue >= 16)
							{
								// The pulsing colour uses |sin(Lives*40°)|: red and blue run from
								// 0.7 to 1.0 and green from 0.4 to 0.6, so it swings between
								// violet and near white.
								DrawGlyphRun(2, _3DSTG.MainGame.textLinesC[popupValue], new Microsoft.Xna.Framework.Vector2(_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End.X, _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End.Y), 30 + popupValue * 2, new Microsoft.Xna.Framework.Vector2(1.5f + (float)popupValue * 0.15f, 1.5f + (float)popupValue * 0.15f), new Microsoft.Xna.Framework.Graphics.Color((float)System.Math.Abs(System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((float)_3DSTG.MainGame.Lives * 40f))) * 0.3f + 0.7f, (float)System.Math.Abs(System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((float)_3DSTG.MainGame.Lives * 40f))) * 0.2f + 0.4f, (float)System.Math.Abs(System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((float)_3DSTG.MainGame.Lives * 40f))) * 0.3f + 0.7f, 1f), 1, false);
							}
							else
							{
								DrawGlyphRun(2, _3DSTG.MainGame.textLinesC[popupValue], new Microsoft.Xna.Framework.Vector2(_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End.X, _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End.Y), 30 + popupValue * 2, new Microsoft.Xna.Framework.Vector2(1.5f + (float)popupValue * 0.15f, 1.5f + (float)popupValue * 0.15f), new Microsoft.Xna.Framework.Graphics.Color(byte.MaxValue, 150, byte.MaxValue), 1, false);
							}
						}
						else if ((int)_3DSTG.MainGame.ScoreDisplayMode == 1 && popupValue >= 16)
						{
							// In the shrinking phase, the scale factor per value drops from 0.15
							// to 0.1. Value 10 goes from 3.0 wide to 2.5 when Index reaches 8, and
							// the height is then further multiplied by Index*0.1.
							DrawGlyphRun(2, _3DSTG.MainGame.textLinesC[popupValue], new Microsoft.Xna.Framework.Vector2(_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End.X, _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End.Y), 30 + popupValue * 2, new Microsoft.Xna.Framework.Vector2(1.5f + (float)popupValue * 0.1f, (1.5f + (float)popupValue * 0.1f) * (float)_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index * 0.1f), new Microsoft.Xna.Framework.Graphics.Color((float)System.Math.Abs(System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((float)_3DSTG.MainGame.Lives * 40f))) * 0.3f + 0.7f, (float)System.Math.Abs(System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((float)_3DSTG.MainGame.Lives * 40f))) * 0.2f + 0.4f, (float)System.Math.Abs(System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((float)_3DSTG.MainGame.Lives * 40f))) * 0.3f + 0.7f, 1f), 1, false);
						}
						else
						{
							DrawGlyphRun(2, _3DSTG.MainGame.textLinesC[popupValue], new Microsoft.Xna.Framework.Vector2(_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End.X, _3DSTG.MainGame.ParticleEffects.Segments[popupIndex].End.Y), 30 + popupValue * 2, new Microsoft.Xna.Framework.Vector2(1.5f + (float)popupValue * 0.1f, (1.5f + (float)popupValue * 0.1f) * (float)_3DSTG.MainGame.ParticleEffects.Segments[popupIndex].Index * 0.1f), new Microsoft.Xna.Framework.Graphics.Color(byte.MaxValue, 150, byte.MaxValue), 1, false);
						}
					}
				}
			}
			// While IsTrial is set, the score PeakChain is reset to 0 before it is drawn.
			if (_3DSTG.MainGame.Stage.IsTrial)
			{
				_3DSTG.MainGame.Stage.PeakChain = 0;
			}
			if (_3DSTG.MainGame.Save.showscore)
			{
				// creditFooter is the score label, drawn with GoodColor at (800,100) plus
				// TextPosition.
				DrawGlyphRun(0, creditFooter, new Microsoft.Xna.Framework.Vector2(800f + TextPosition.X, 100f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, 1, false);
				// The score is split into three groups of four digits. For example, PeakChain
				// 1,234,567,890 gives high 12, mid 3456 and low 7890.
				scoreHigh = _3DSTG.MainGame.Stage.PeakChain / 100000000;
				scoreMid = (_3DSTG.MainGame.Stage.PeakChain - scoreHigh * 100000000) / 10000;
				int scoreLow = _3DSTG.MainGame.Stage.PeakChain % 10000;
				// textLinesB is used for a group only when it is the leading group and under 1000.
				// A group that follows a non-zero higher group uses textLinesA. For example,
				// 50,000,007 gives mid 5000 and low 7, and both use textLinesA.
				if (scoreHigh < 1000)
				{
					scoreDigitHigh = _3DSTG.MainGame.textLinesB[scoreHigh];
				}
				else
				{
					scoreDigitHigh = _3DSTG.MainGame.textLinesA[scoreHigh];
				}
				// The extra PeakChain checks test whether a higher group exists: PeakChain under
				// 100,000,000 means no high group, and under 10,000 means the low group is the
				// whole score.
				if (scoreMid < 1000 && _3DSTG.MainGame.Stage.PeakChain < 100000000)
				{
					scoreDigitMid = _3DSTG.MainGame.textLinesB[scoreMid];
				}
				else
				{
					scoreDigitMid = _3DSTG.MainGame.textLinesA[scoreMid];
				}
				if (scoreLow < 1000 && _3DSTG.MainGame.Stage.PeakChain < 10000)
				{
					scoreDigitLow = _3DSTG.MainGame.textLinesB[scoreLow];
				}
				else
				{
					scoreDigitLow = _3DSTG.MainGame.textLinesA[scoreLow];
				}
				// The groups are drawn right-aligned, 80 px apart: low at x 1140, mid at 1060 and
				// high at 980, before TextPosition is added.
				scoreOrigin = new Microsoft.Xna.Framework.Vector2(1060f, 100f);
				DrawGlyphRun(0, scoreDigitLow, scoreOrigin + new Microsoft.Xna.Framework.Vector2(80f, 0f) + TextPosition, 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, -1, false);
				// A zero mid group is skipped unless a high group exists. In that case
				// textLinesA[0] keeps the middle slot filled; for example, 1,200,000,345 shows 12,
				// textLinesA[0] and 345.
				if (scoreMid > 0)
				{
					DrawGlyphRun(0, scoreDigitMid, scoreOrigin + TextPosition, 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, -1, false);
				}
				else if (_3DSTG.MainGame.Stage.PeakChain >= 100000000)
				{
					DrawGlyphRun(0, _3DSTG.MainGame.textLinesA[0], scoreOrigin + TextPosition, 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, -1, false);
				}
				if (scoreHigh > 0)
				{
					DrawGlyphRun(0, scoreDigitHigh, scoreOrigin + new Microsoft.Xna.Framework.Vector2(-80f, 0f) + TextPosition, 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, -1, false);
				}
			}
			if (_3DSTG.MainGame.Save.showmultiplier && (int)_3DSTG.MainGame.ScoreDisplayMode == 0)
			{
				// textBuffer57 labels the multiplier. Its value is drawn only in display mode 0,
				// while mode 1 uses the rate readout further down.
				DrawGlyphRun(0, textBuffer57, new Microsoft.Xna.Framework.Vector2(130f + TextPosition.X, 100f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, 1, false);
				// The multiplier MissCount is split the same way into two four-digit groups. The high
				// group is drawn only when it is non-zero.
				multiplierHigh = _3DSTG.MainGame.Stage.MissCount / 10000;
				multiplierLow = _3DSTG.MainGame.Stage.MissCount % 10000;
				// For example, MissCount 123,456 gives high 12, which uses textLinesB, and low
				// 3456, which uses textLinesA because the total is 10,000 or more. Low is drawn at
				// x 250 and high at 170.
				if (multiplierHigh < 1000)
				{
					scoreDigitMid = _3DSTG.MainGame.textLinesB[multiplierHigh];
				}
				else
				{
					scoreDigitMid = _3DSTG.MainGame.textLinesA[multiplierHigh];
				}
				if (multiplierLow < 1000 && _3DSTG.MainGame.Stage.MissCount < 10000)
				{
					scoreDigitLow = _3DSTG.MainGame.textLinesB[multiplierLow];
				}
				else
				{
					scoreDigitLow = _3DSTG.MainGame.textLinesA[multiplierLow];
				}
				DrawGlyphRun(0, scoreDigitLow, new Microsoft.Xna.Framework.Vector2(250f + TextPosition.X, 100f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, -1, false);
				if (multiplierHigh > 0)
				{
					DrawGlyphRun(0, scoreDigitMid, new Microsoft.Xna.Framework.Vector2(170f + TextPosition.X, 100f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, -1, false);
				}
			}
			if (_3DSTG.MainGame.Save.showscore && (int)_3DSTG.MainGame.ScoreDisplayMode == 1)
			{
				// Health is clamped to 0 before it is used as an index, because a negative index
				// would throw.
				if (_3DSTG.MainGame.Player.Health < 0)
				{
					_3DSTG.MainGame.Player.Health = 0;
				}
				// textBuffer91 labels the health value. The value is drawn left-aligned 120 px to
				// its right, using the clamped Health as the textLinesB index.
				DrawGlyphRun(0, textBuffer91, new Microsoft.Xna.Framework.Vector2(90f + TextPosition.X, 100f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, 1, false);
				DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[_3DSTG.MainGame.Player.Health], new Microsoft.Xna.Framework.Vector2(210f + TextPosition.X, 100f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), GoodColor, 1, false);
			}
			if (_3DSTG.MainGame.Save.showscore && (int)_3DSTG.MainGame.ScoreDisplayMode == 1)
			{
				// Five status labels share the row at y 638, each shown while its Stage timer is
				// above 0. Their x positions and glyph steps are fixed per label, so they can
				// appear and disappear without moving each other.
				if (_3DSTG.MainGame.Stage.ComboTimer > 0)
				{
					DrawGlyphRun(0, textBuffer103, new Microsoft.Xna.Framework.Vector2(92f + TextPosition.X, 638f + TextPosition.Y), 16, new Microsoft.Xna.Framework.Vector2(0.9f, 1.2f), GoodColor, 1, false);
				}
				if (_3DSTG.MainGame.Stage.BonusHold > 0)
				{
					DrawGlyphRun(0, textBuffer104, new Microsoft.Xna.Framework.Vector2(195f + TextPosition.X, 638f + TextPosition.Y), 15, new Microsoft.Xna.Framework.Vector2(0.9f, 1.2f), GoodColor, 1, false);
				}
				if (_3DSTG.MainGame.Stage.CooldownTimer > 0)
				{
					DrawGlyphRun(0, textBuffer109, new Microsoft.Xna.Framework.Vector2(303f + TextPosition.X, 638f + TextPosition.Y), 14, new Microsoft.Xna.Framework.Vector2(0.8f, 1.2f), GoodColor, 1, false);
				}
				if (_3DSTG.MainGame.Stage.WarningTimer > 0)
				{
					DrawGlyphRun(0, textBuffer110, new Microsoft.Xna.Framework.Vector2(410f + TextPosition.X, 638f + TextPosition.Y), 13, new Microsoft.Xna.Framework.Vector2(0.7f, 1.2f), GoodColor, 1, false);
				}
				if (_3DSTG.MainGame.Stage.SlowTimer > 0)
				{
					DrawGlyphRun(0, textBuffer111, new Microsoft.Xna.Framework.Vector2(531f + TextPosition.X, 638f + TextPosition.Y), 16, new Microsoft.Xna.Framework.Vector2(0.9f, 1.2f), GoodColor, 1, false);
				}
			}
			if (_3DSTG.MainGame.Save.showrank && (int)_3DSTG.MainGame.ScoreDisplayMode == 0)
			{
				// The rank number Multiplier is used directly as a textLinesB index.
				DrawGlyphRun(2, _3DSTG.MainGame.textLinesB[_3DSTG.MainGame.Stage.Multiplier], new Microsoft.Xna.Framework.Vector2(1050f + TextPosition.X, 650f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(3f, 3f), OkColor, 1, false);
				// ComboGauge is held at 4999 or below while the rank is shown.
				if (_3DSTG.MainGame.Stage.ComboGauge >= 5000)
				{
					_3DSTG.MainGame.Stage.ComboGauge = 4999;
				}
			}
			if (_3DSTG.MainGame.Save.showmultiplier && (int)_3DSTG.MainGame.ScoreDisplayMode == 1)
			{
				rate = 0;
				// The rate Tempo becomes a whole percent. For example, 1.25 gives 125, and values of
				// 1000 or more switch to textLinesA.
				rate = (int)(_3DSTG.MainGame.Stage.Tempo * 100f);
				// For example, Tempo 0.5 gives 50, which reads from textLinesB, and 12.34 gives
				// 1234, which reads from textLinesA. The value is truncated, not rounded.
				if (rate < 1000)
				{
					// Each readout is drawn twice: first a shadow 2 px down and right, then the
					// OkColor text. The float Color constructor clamps its arguments to 0..1, so
					// the shadow colour is opaque black.
					DrawGlyphsTail(2, _3DSTG.MainGame.textLinesB[rate], new Microsoft.Xna.Framework.Vector2(1102f + TextPosition.X, 652f + TextPosition.Y), 50, new Microsoft.Xna.Framework.Vector2(2.5f, 3f), new Microsoft.Xna.Framework.Graphics.Color(-30f, -30f, -30f, 100f), -1, false);
					DrawGlyphsTail(2, _3DSTG.MainGame.textLinesB[rate], new Microsoft.Xna.Framework.Vector2(1100f + TextPosition.X, 650f + TextPosition.Y), 50, new Microsoft.Xna.Framework.Vector2(2.5f, 3f), OkColor, -1, false);
				}
				else
				{
					DrawGlyphsTail(2, _3DSTG.MainGame.textLinesA[rate], new Microsoft.Xna.Framework.Vector2(1102f + TextPosition.X, 652f + TextPosition.Y), 50, new Microsoft.Xna.Framework.Vector2(2.5f, 3f), new Microsoft.Xna.Framework.Graphics.Color(-30f, -30f, -30f, 100f), -1, false);
					DrawGlyphsTail(2, _3DSTG.MainGame.textLinesA[rate], new Microsoft.Xna.Framework.Vector2(1100f + TextPosition.X, 650f + TextPosition.Y), 50, new Microsoft.Xna.Framework.Vector2(2.5f, 3f), OkColor, -1, false);
				}
				// textBuffer145 and textBuffer126 are fixed labels beside the rate. The Difficulty
				// number below them uses font 1 with a 1 px shadow, and Difficulty is used
				// directly as a textLinesB index.
				DrawGlyphRun(2, textBuffer145, new Microsoft.Xna.Framework.Vector2(1025f + TextPosition.X, 655f + TextPosition.Y), 50, new Microsoft.Xna.Framework.Vector2(2.5f, 3f), OkColor, -1, false);
				DrawGlyphRun(2, textBuffer126, new Microsoft.Xna.Framework.Vector2(1036f + TextPosition.X, 651f + TextPosition.Y), 16, new Microsoft.Xna.Framework.Vector2(0.8f, 0.8f), new Microsoft.Xna.Framework.Graphics.Color(-30f, -30f, -30f, 100f), -1, false);
				DrawGlyphRun(2, textBuffer126, new Microsoft.Xna.Framework.Vector2(1035f + TextPosition.X, 650f + TextPosition.Y), 16, new Microsoft.Xna.Framework.Vector2(0.8f, 0.8f), OkColor, -1, false);
				DrawGlyphRun(1, _3DSTG.MainGame.textLinesB[_3DSTG.MainGame.Stage.Difficulty], new Microsoft.Xna.Framework.Vector2(1045f + TextPosition.X, 667f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(1f, 0.8f), new Microsoft.Xna.Framework.Graphics.Color(-30f, -30f, -30f, 100f), -1, false);
				DrawGlyphRun(1, _3DSTG.MainGame.textLinesB[_3DSTG.MainGame.Stage.Difficulty], new Microsoft.Xna.Framework.Vector2(1044f + TextPosition.X, 666f + TextPosition.Y), 20, new Microsoft.Xna.Framework.Vector2(1f, 0.8f), OkColor, -1, false);
			}
			if ((int)_3DSTG.MainGame.ScoreDisplayMode == 1 && _3DSTG.MainGame.Stage.FinishDelay > 0)
			{
				// Alpha rises as FinishDelay falls: FinishDelay 180 gives 0 and FinishDelay 1 gives about 0.98. The line
				// is drawn twice to thicken it.
				DrawGlyphRun(0, textBuffer125, new Microsoft.Xna.Framework.Vector2(500f, 360f), 30, new Microsoft.Xna.Framework.Vector2(1.5f, 1.5f), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, (180 - _3DSTG.MainGame.Stage.FinishDelay) * 0.0055f), 1, false);
				DrawGlyphRun(0, textBuffer125, new Microsoft.Xna.Framework.Vector2(500f, 360f), 30, new Microsoft.Xna.Framework.Vector2(1.5f, 1.5f), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, (180 - _3DSTG.MainGame.Stage.FinishDelay) * 0.0055f), 1, false);
			}
			// bonusLine counts only the notices drawn this frame, which is why it is reset before
			// the loop and not kept per slot.
			bonusLine = 0;
			// There are ten bonus slots, live while Timer > 0. bonusLine counts only the live ones,
			// so the notices pack upward with no gaps.
			for (bonusIndex = 0; bonusIndex < 10; bonusIndex++)
			{
				if (_3DSTG.MainGame.GameEffects.ScoreEvents[bonusIndex].Timer <= 0)
				{
					continue;
				}
				slideOffset = 0;
				// While Timer is above 170 the notice sits off to the right by 20 px per unit. For
				// example, Timer 175 gives +100 px, so it slides into place as Timer counts down.
				if (_3DSTG.MainGame.GameEffects.ScoreEvents[bonusIndex].Timer > 170)
				{
					slideOffset = (_3DSTG.MainGame.GameEffects.ScoreEvents[bonusIndex].Timer - 170) * 20;
				}
				// Kind selects the text: 0 and 1 use textBuffer135 and 136, 2 uses 139, 3 and 4
				// use 137 and 138, and 5..9 use 140..144. Any other Kind draws nothing and takes
				// no line.
				bonusKind = _3DSTG.MainGame.GameEffects.ScoreEvents[bonusIndex].Kind;
				switch (bonusKind)
				{
				case 0:
					{
						// Each drawn notice goes at y 200 + bonusLine*30, so the third live one
						// lands at y 260. All notices share a colour pulse from
						// PulseAlphaColor(Lives*30).
						DrawGlyphRun(0, textBuffer135, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 1:
					{
						DrawGlyphRun(0, textBuffer136, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 2:
					{
						DrawGlyphRun(0, textBuffer139, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 3:
					{
						DrawGlyphRun(0, textBuffer137, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 4:
					{
						DrawGlyphRun(0, textBuffer138, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 5:
					{
						DrawGlyphRun(0, textBuffer140, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 6:
					{
						DrawGlyphRun(0, textBuffer141, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 7:
					{
						DrawGlyphRun(0, textBuffer142, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 8:
					{
						DrawGlyphRun(0, textBuffer143, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				case 9:
					{
						DrawGlyphRun(0, textBuffer144, new Microsoft.Xna.Framework.Vector2(800 + slideOffset, 200 + bonusLine * 30), 20, new Microsoft.Xna.Framework.Vector2(1.1f, 1.3f), _3DSTG.MainGame.PulseAlphaColor(_3DSTG.MainGame.Lives * 30), 1, false);
						bonusLine++;
						break;
					}
				}
			}
			if ((int)_3DSTG.MainGame.ScoreDisplayMode == 0)
			{
				// There are 128 message slots, live while Timer > 0. y moves down 4 px per unit as Timer
				// falls from 20. For example, Timer 20 gives y 100 and Timer 5 gives y 160.
				for (messageIndex = 0; messageIndex < 128; messageIndex++)
				{
					if (_3DSTG.MainGame.GameEffects.Bursts[messageIndex].Timer <= 0)
					{
						continue;
					}
					// Value 0..2 picks textBuffer36, 37 or 38, all in the same pink. Value 1
					// starts at x 190 and the others at x 210. Other values draw nothing.
					messageKind = _3DSTG.MainGame.GameEffects.Bursts[messageIndex].Value;
					switch (messageKind)
					{
					case 0:
						{
							DrawGlyphRun(0, textBuffer36, new Microsoft.Xna.Framework.Vector2(210f, 100 + (20 - _3DSTG.MainGame.GameEffects.Bursts[messageIndex].Timer) * 4), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), new Microsoft.Xna.Framework.Graphics.Color((byte)byte.MaxValue, (byte)80, (byte)150), 1, false);
							break;
						}
					case 1:
						{
							DrawGlyphRun(0, textBuffer37, new Microsoft.Xna.Framework.Vector2(190f, 100 + (20 - _3DSTG.MainGame.GameEffects.Bursts[messageIndex].Timer) * 4), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), new Microsoft.Xna.Framework.Graphics.Color((byte)byte.MaxValue, (byte)80, (byte)150), 1, false);
							break;
						}
					case 2:
						{
							DrawGlyphRun(0, textBuffer38, new Microsoft.Xna.Framework.Vector2(210f, 100 + (20 - _3DSTG.MainGame.GameEffects.Bursts[messageIndex].Timer) * 4), 20, new Microsoft.Xna.Framework.Vector2(1f, 1f), new Microsoft.Xna.Framework.Graphics.Color((byte)byte.MaxValue, (byte)80, (byte)150), 1, false);
							break;
						}
					}
				}
			}
			if ((int)_3DSTG.MainGame.ScoreDisplayMode == 0)
			{
				// A white full-screen flash is drawn while Combo is 11..69, with alpha
				// sin((Combo-10)*3*bgbright°)*0.2. With bgbright 1, Combo 40 gives sin 90°, the
				// peak of 0.2, and Combo 70 would reach sin 180° = 0.
				if (_3DSTG.MainGame.Combo < 70 && _3DSTG.MainGame.Combo > 10)
				{
					spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 0, 1280, 720), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((_3DSTG.MainGame.Combo - 10) * 3f * _3DSTG.MainGame.Save.bgbright)) * 0.2f));
				}
			}
			else
			{
				// Display mode 1 instead shows the stage label and the StageNumber near the bottom
				// edge, at y 720 plus TextPosition.
				DrawGlyphRun(0, textBuffer124, new Microsoft.Xna.Framework.Vector2(575f + TextPosition.X, 720f + TextPosition.Y), 18, new Microsoft.Xna.Framework.Vector2(0.9f, 0.9f), GoodColor, 1, false);
				DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[_3DSTG.MainGame.Stage.StageNumber], new Microsoft.Xna.Framework.Vector2(665f + TextPosition.X, 720f + TextPosition.Y), 18, new Microsoft.Xna.Framework.Vector2(0.9f, 0.9f), GoodColor, 1, false);
				if (_3DSTG.MainGame.Combo < 70 && _3DSTG.MainGame.Combo > 10)
				{
					// In this mode the flash is black with a 0.5 peak, and bgbright does not scale
					// its angle.
					spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 0, 1280, 720), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians((_3DSTG.MainGame.Combo - 10) * 3f)) * 0.5f));
				}
				if (_3DSTG.MainGame.Combo > 0 || _3DSTG.MainGame.Lives < 100)
				{
					// The banner needs Combo > 0 or Lives < 100, and also Health above 0.
					if (_3DSTG.MainGame.Player.Health > 0)
					{
						// bannerTime is Combo, unless Lives is under 100; then it becomes 100 -
						// Lives, so Lives 70 gives 30.
						bannerTime = _3DSTG.MainGame.Combo;
						if (_3DSTG.MainGame.Lives < 100)
						{
							bannerTime = 100 - _3DSTG.MainGame.Lives;
						}
						bannerX = 500;
						// The banner shows the next level, StageNumber + 1, only while the clock is 50 or
						// more and Lives is not under 100.
						bannerLevel = _3DSTG.MainGame.Stage.StageNumber + 1;
						if (_3DSTG.MainGame.Lives < 100)
						{
							bannerLevel = _3DSTG.MainGame.Stage.StageNumber;
						}
						if (bannerTime < 50)
						{
							bannerLevel = _3DSTG.MainGame.Stage.StageNumber;
						}
						// Above 80 the banner moves 40 px left per unit, and below 20 it moves 40
						// px right per unit. bannerTime 90 gives x 100 and bannerTime 10 gives x
						// 900. From 20 to 80 it rests at x 500.
						if (bannerTime > 80)
						{
							bannerX = 500 - (bannerTime - 80) * 40;
						}
						if (bannerTime < 20)
						{
							bannerX = 500 + (20 - bannerTime) * 40;
						}
						DrawGlyphRun(0, textBuffer124, new Microsoft.Xna.Framework.Vector2(bannerX, 360f), 30, new Microsoft.Xna.Framework.Vector2(1.5f, 1.5f), GoodColor, 1, false);
						// The level number follows the label 200 px to the right, at the same size
						// and colour.
						DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[bannerLevel], new Microsoft.Xna.Framework.Vector2(bannerX + 200, 360f), 30, new Microsoft.Xna.Framework.Vector2(1.5f, 1.5f), GoodColor, 1, false);
					}
				}
			}
		}
		// Up to ten achievement notices are handled in every mode. noticeOffset starts at 0 and
		// moves each later notice 100 px higher.
		noticeOffset = 0;
		for (noticeIndex = 0; noticeIndex < 10; noticeIndex++)
		{
			if (_3DSTG.MainGame.achievements.Slots[noticeIndex].Timer <= 0)
			{
				continue;
			}
			// The cue is played on each call where Timer is still 299 or more, before the
			// decrement below. The cue name comes from StringTable.
			if (_3DSTG.MainGame.achievements.Slots[noticeIndex].Timer >= 299)
			{
				_3DSTG.MainGame.soundManager.StartCue = _3DSTG.MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576636090));
				_3DSTG.MainGame.soundManager.StartCue.Play();
			}
			// The countdown happens here, once per call of this method, so a notice's lifetime is
			// counted in drawn frames.
			_3DSTG.MainGame.achievements.Slots[noticeIndex].Timer--;
			// The icon is a 128x128 cell from CellOffsets[Kind], centred on its origin. Its scale is
			// 0.7 plus 0.04 times SinDegreesInt of LoopCount*10.
			spriteBatch.Draw(ScrollbarTexture, new Microsoft.Xna.Framework.Vector2(400f, (float)(630 + noticeOffset)), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle((int)CellOffsets[_3DSTG.MainGame.achievements.Slots[noticeIndex].Kind].X, (int)CellOffsets[_3DSTG.MainGame.achievements.Slots[noticeIndex].Kind].Y, 128, 128)), _3DSTG.MainGame.SoftGrayColor(_3DSTG.MainGame.LoopCount * 10), 0f, new Microsoft.Xna.Framework.Vector2(64f, 64f), 0.7f + _3DSTG.MainGame.SinDegreesInt(_3DSTG.MainGame.LoopCount * 10) * 0.04f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 1f);
			// QuaternaryStrings[0] is the heading, drawn 30 px above the notice text. Both texts
			// and the icon share a colour from SoftGrayColor(LoopCount*10).
			spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.QuaternaryStrings[0], new Microsoft.Xna.Framework.Vector2(460f, (float)(600 + noticeOffset)), _3DSTG.MainGame.SoftGrayColor(_3DSTG.MainGame.LoopCount * 10));
			// Index 0 of QuaternaryStrings is the heading drawn above, so notice Kind uses entry
			// Kind+1.
			spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.QuaternaryStrings[_3DSTG.MainGame.achievements.Slots[noticeIndex].Kind + 1], new Microsoft.Xna.Framework.Vector2(460f, (float)(630 + noticeOffset)), _3DSTG.MainGame.SoftGrayColor(_3DSTG.MainGame.LoopCount * 10));
			// The next live notice is stacked 100 px higher, so two notices sit at y 630 and 530.
			noticeOffset -= 100;
		}
		// Mode 12 lays out five credit lines on the list grid, moved up 160 px. They alternate 200
		// px left and right of listOriginX, and extra increments leave blank rows. Lines fall on
		// rows 0 and 1 (left), 3 (right), 5 (left) and 6 (right).
		if ((int)_3DSTG.MainGame.CurrentMode == 12)
		{
			DrawGlyphRun(0, menuItemCredits, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			creditRow = 0;
			DrawGlyphRun(0, textBuffer61, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 200f, (float)(listHeight + creditRow * columnWidth) - 160f), lineHeight + 4, new Microsoft.Xna.Framework.Vector2(1.4f, 1.4f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			creditRow++;
			DrawGlyphRun(0, textBuffer62, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 200f, (float)(listHeight + creditRow * columnWidth) - 160f), lineHeight + 4, new Microsoft.Xna.Framework.Vector2(1.4f, 1.4f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			creditRow++;
			creditRow++;
			DrawGlyphRun(0, textBuffer63, new Microsoft.Xna.Framework.Vector2((float)listOriginX + 200f, (float)(listHeight + creditRow * columnWidth) - 160f), lineHeight + 4, new Microsoft.Xna.Framework.Vector2(1.4f, 1.4f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			creditRow++;
			creditRow++;
			DrawGlyphRun(0, textBuffer64, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 200f, (float)(listHeight + creditRow * columnWidth) - 160f), lineHeight + 4, new Microsoft.Xna.Framework.Vector2(1.4f, 1.4f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			creditRow++;
			DrawGlyphRun(0, textBuffer65, new Microsoft.Xna.Framework.Vector2((float)listOriginX + 200f, (float)(listHeight + creditRow * columnWidth) - 160f), lineHeight + 4, new Microsoft.Xna.Framework.Vector2(1.4f, 1.4f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			creditRow++;
			creditRow++;
			creditRow++;
		}
		if ((int)_3DSTG.MainGame.CurrentMode == 11)
		{
			DrawGlyphRun(0, menuItemTutorial, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			// endingIndex picks one of six page texts, textBuffer92 to 97, all at (570,670). Any
			// other value draws no page text.
			endingPage = endingIndex;
			switch (endingPage)
			{
			case 0:
				{
					DrawGlyphRun(0, textBuffer92, new Microsoft.Xna.Framework.Vector2(570f, 670f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					break;
				}
			case 1:
				{
					DrawGlyphRun(0, textBuffer93, new Microsoft.Xna.Framework.Vector2(570f, 670f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					break;
				}
			case 2:
				{
					DrawGlyphRun(0, textBuffer94, new Microsoft.Xna.Framework.Vector2(570f, 670f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					break;
				}
			case 3:
				{
					DrawGlyphRun(0, textBuffer95, new Microsoft.Xna.Framework.Vector2(570f, 670f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					break;
				}
			case 4:
				{
					DrawGlyphRun(0, textBuffer96, new Microsoft.Xna.Framework.Vector2(570f, 670f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					break;
				}
			case 5:
				{
					DrawGlyphRun(0, textBuffer97, new Microsoft.Xna.Framework.Vector2(570f, 670f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					break;
				}
			}
			// The blink shows while FrameCounter%50 is above 20, which is 29 frames out of every 50.
			if (_3DSTG.MainGame.FrameCounter % 50 > 20)
			{
				// The right arrow textBuffer31 at x 1140 and the left arrow textBuffer32 at x 40
				// blink together, both in tealColor.
				DrawGlyphRun(2, textBuffer31, new Microsoft.Xna.Framework.Vector2(1140f, 410f), 20, new Microsoft.Xna.Framework.Vector2(3f, 3f), tealColor, 1, false);
			}
			if (_3DSTG.MainGame.FrameCounter % 50 > 20)
			{
				DrawGlyphRun(2, textBuffer32, new Microsoft.Xna.Framework.Vector2(40f, 410f), 20, new Microsoft.Xna.Framework.Vector2(3f, 3f), tealColor, 1, false);
			}
		}
		// Mode 8 has a root list and three sub-views: IsShowingHelp, HasSlide and IsLoaded. Its
		// rows sit 50 px above the usual list grid, and the BeginScroll target subtracts the same
		// 50.
		if ((int)_3DSTG.MainGame.CurrentMode == 8)
		{
			optionRow = 0;
			if (!IsShowingHelp && !HasSlide && !IsLoaded)
			{
				// The root rows are textBuffer75, 76, 77 and 56, which are ActivePanel 0..3. The
				// first three labels come back as the headings of the IsShowingHelp, HasSlide and
				// IsLoaded views.
				DrawGlyphRun(0, menuItemReplay, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (CursorPhase == 0)
				{
					BeginScroll(listHeight + (int)ActivePanel * columnWidth - 50);
				}
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 50f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 40f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer75, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				optionRow++;
				DrawGlyphRun(0, textBuffer76, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				optionRow++;
				DrawGlyphRun(0, textBuffer77, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				optionRow++;
				DrawGlyphRun(0, textBuffer56, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				optionRow++;
			}
			// IsLoaded shows one setting row, textBuffer67 with a value chosen by Tier, followed
			// by the closing textBuffer56, so PlayerPanel runs 0..1.
			if (IsLoaded)
			{
				DrawGlyphRun(0, textBuffer77, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (CursorPhase == 0)
				{
					BeginScroll(listHeight + (int)PlayerPanel * columnWidth - 50);
				}
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 50f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, menuTitle, new Microsoft.Xna.Framework.Vector2((float)listOriginX - 40f + ScaleX * 3f, (float)menuY), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer67, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// While row 0 has focus, two StringTable glyph texts blink at +170 and +490, on
				// either side of the Tier value drawn between +200 and +260.
				if ((int)PlayerPanel == 0)
				{
					if (_3DSTG.MainGame.FrameCounter % 50 > 20)
					{
						DrawGlyphText(0, StringTable.GetString(-1576641200), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 490f, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					}
					if (_3DSTG.MainGame.FrameCounter % 50 > 20)
					{
						DrawGlyphText(0, StringTable.GetString(-1576641192), new Microsoft.Xna.Framework.Vector2((float)listOriginX + 170f, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
					}
				}
				// Tier 0..4 picks textBuffer68 to 72, each with its own x offset. Any other Tier
				// draws nothing and does not advance optionRow, so textBuffer56 would then share
				// row 0.
				inputTier = _3DSTG.MainGame.GameFlow.Tier;
				switch (inputTier)
				{
				case 0:
					{
						DrawGlyphRun(0, textBuffer68, new Microsoft.Xna.Framework.Vector2((float)listOriginX + 250f, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
						optionRow++;
						break;
					}
				case 1:
					{
						DrawGlyphRun(0, textBuffer69, new Microsoft.Xna.Framework.Vector2((float)listOriginX + 220f, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
						optionRow++;
						break;
					}
				case 2:
					{
						DrawGlyphRun(0, textBuffer70, new Microsoft.Xna.Framework.Vector2((float)listOriginX + 200f, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
						optionRow++;
						break;
					}
				case 3:
					{
						DrawGlyphRun(0, textBuffer71, new Microsoft.Xna.Framework.Vector2((float)listOriginX + 260f, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
						optionRow++;
						break;
					}
				case 4:
					{
						DrawGlyphRun(0, textBuffer72, new Microsoft.Xna.Framework.Vector2((float)listOriginX + 250f, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
						optionRow++;
						break;
					}
				}
				DrawGlyphRun(0, textBuffer56, new Microsoft.Xna.Framework.Vector2((float)listOriginX, (float)(listHeight + optionRow * columnWidth) - 50f), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				optionRow++;
			}
			// NoticeTimer is cleared whenever the focus leaves ActivePanel 2, so the help strip
			// below can only show for that row.
			if (NoticeTimer > 0 && (int)ActivePanel != 2)
			{
				NoticeTimer = 0;
			}
			if (NoticeTimer > 0 && (int)ActivePanel == 2 && _3DSTG.MainGame.ShowHelpStrip)
			{
				spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 600, 1280, 32), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, 0.7f));
				// The strip is the 1024x32 band at y 928 of ScrollTexture, drawn twice at the same
				// spot over a 0.7-alpha black bar.
				spriteBatch.Draw(ScrollTexture, new Microsoft.Xna.Framework.Vector2(128f, 604f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, 928, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
				spriteBatch.Draw(ScrollTexture, new Microsoft.Xna.Framework.Vector2(128f, 604f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, 928, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
			}
			// IsShowingHelp lists play statistics. Labels are at x iconSize with a line step 4 px
			// smaller than usual, and values are right-aligned at iconSize + hudHeight.
			if (IsShowingHelp)
			{
				statRow = 0;
				DrawGlyphRun(0, textBuffer75, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphRun(0, textBuffer78, new Microsoft.Xna.Framework.Vector2((float)iconSize, (float)(iconGap + statRow * columnWidth)), lineHeight - 4, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// The play time is stored in frames: 216000 per hour, 3600 per minute, 60 per
				// second. For example, 250,000 gives 1 hour, then the remainder 34,000 gives 9
				// minutes, then 1,600 gives 26 seconds.
				hours = _3DSTG.MainGame.Save.playtime_arcade / 216000;
				int minutes = _3DSTG.MainGame.Save.playtime_arcade % 216000 / 3600;
				int seconds = _3DSTG.MainGame.Save.playtime_arcade % 216000 % 3600 / 60;
				// Each part goes through FormatTwoDigits, and the same StringTable separator is
				// placed between them.
				DrawGlyphText(0, FormatTwoDigits(hours) + StringTable.GetString(-1576639401) + FormatTwoDigits(minutes) + StringTable.GetString(-1576639401) + FormatTwoDigits(seconds), new Microsoft.Xna.Framework.Vector2((float)iconSize + hudHeight, (float)(iconGap + statRow * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				statRow++;
				DrawGlyphRun(0, textBuffer79, new Microsoft.Xna.Framework.Vector2((float)iconSize, (float)(iconGap + statRow * columnWidth)), lineHeight - 4, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				hours = _3DSTG.MainGame.Save.playtime_endless / 216000;
				int endlessMinutes = _3DSTG.MainGame.Save.playtime_endless % 216000 / 3600;
				int endlessSeconds = _3DSTG.MainGame.Save.playtime_endless % 216000 % 3600 / 60;
				DrawGlyphText(0, FormatTwoDigits(hours) + StringTable.GetString(-1576639401) + FormatTwoDigits(endlessMinutes) + StringTable.GetString(-1576639401) + FormatTwoDigits(endlessSeconds), new Microsoft.Xna.Framework.Vector2((float)iconSize + hudHeight, (float)(iconGap + statRow * columnWidth)), lineHeight, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				statRow++;
				DrawGlyphRun(0, textBuffer80, new Microsoft.Xna.Framework.Vector2((float)iconSize, (float)(iconGap + statRow * columnWidth)), lineHeight - 4, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphText(0, _3DSTG.MainGame.Save.playcount_arcade.ToString(), new Microsoft.Xna.Framework.Vector2((float)iconSize + hudHeight, (float)(iconGap + statRow * columnWidth)), lineHeight - 2, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				statRow++;
				DrawGlyphRun(0, textBuffer81, new Microsoft.Xna.Framework.Vector2((float)iconSize, (float)(iconGap + statRow * columnWidth)), lineHeight - 4, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphText(0, _3DSTG.MainGame.Save.playcount_endless.ToString(), new Microsoft.Xna.Framework.Vector2((float)iconSize + hudHeight, (float)(iconGap + statRow * columnWidth)), lineHeight - 2, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				statRow++;
				DrawGlyphRun(0, creditLine2, new Microsoft.Xna.Framework.Vector2((float)iconSize, (float)(iconGap + statRow * columnWidth)), lineHeight - 4, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				// The three counters come from Save.jisseki entries 2, 5 and 6, then Save.hidan.
				// They are printed with ToString, not through the text tables.
				DrawGlyphText(0, _3DSTG.MainGame.Save.jisseki[2].ToString(), new Microsoft.Xna.Framework.Vector2((float)iconSize + hudHeight, (float)(iconGap + statRow * columnWidth)), lineHeight - 2, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				statRow++;
				DrawGlyphRun(0, creditLine3, new Microsoft.Xna.Framework.Vector2((float)iconSize, (float)(iconGap + statRow * columnWidth)), lineHeight - 4, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphText(0, _3DSTG.MainGame.Save.jisseki[5].ToString(), new Microsoft.Xna.Framework.Vector2((float)iconSize + hudHeight, (float)(iconGap + statRow * columnWidth)), lineHeight - 2, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				statRow++;
				DrawGlyphRun(0, textBuffer84, new Microsoft.Xna.Framework.Vector2((float)iconSize, (float)(iconGap + statRow * columnWidth)), lineHeight - 4, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphText(0, _3DSTG.MainGame.Save.jisseki[6].ToString(), new Microsoft.Xna.Framework.Vector2((float)iconSize + hudHeight, (float)(iconGap + statRow * columnWidth)), lineHeight - 2, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				statRow++;
				DrawGlyphRun(0, textBuffer85, new Microsoft.Xna.Framework.Vector2((float)iconSize, (float)(iconGap + statRow * columnWidth)), lineHeight - 4, textScale, Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				DrawGlyphText(0, _3DSTG.MainGame.Save.hidan.ToString(), new Microsoft.Xna.Framework.Vector2((float)iconSize + hudHeight, (float)(iconGap + statRow * columnWidth)), lineHeight - 2, textScale, Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				statRow++;
			}
			// HasSlide shows a 3 by 7 tile gallery from GlowTexture, with 128 px cells starting at
			// (196,170). Above it is the achievement count, drawn right-aligned at x 660 and
			// followed by a StringTable text at x 680.
			if (HasSlide)
			{
				DrawGlyphRun(0, textBuffer76, new Microsoft.Xna.Framework.Vector2(500f, 120f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				int unlockCount = _3DSTG.MainGame.achievements.CalculateFlagScore();
				DrawGlyphRun(0, _3DSTG.MainGame.textLinesB[unlockCount], new Microsoft.Xna.Framework.Vector2(660f, 160f), lineHeight + 6, new Microsoft.Xna.Framework.Vector2(1.3f, 1.3f), Microsoft.Xna.Framework.Graphics.Color.White, -1, false);
				DrawGlyphText(0, StringTable.GetString(-1576641046), new Microsoft.Xna.Framework.Vector2(680f, 160f), lineHeight + 6, new Microsoft.Xna.Framework.Vector2(1.3f, 1.3f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				noticeOffset = 0;
				for (int tileRow = 0; tileRow < 3; tileRow++)
				{
					for (int tileColumn = 0; tileColumn < 7; tileColumn++)
					{
						if (FrameCount <= 100)
						{
							// noticeOffset is reused here as a slide-in shift. While FrameCount is
							// 100 or less, it is 1000 - FrameCount*100 + column*100, clamped at 0.
							// FrameCount 5 puts column 2 at +700, and FrameCount 12 puts column 0
							// at 0. Later columns arrive later.
							noticeOffset = 1000 - FrameCount * 100 + tileColumn * 100;
						}
						if (noticeOffset < 0)
						{
							noticeOffset = 0;
						}
						// Each tile copies the matching 128x128 cell of GlowTexture, so the screen
						// grid mirrors the texture layout. Row does not affect the shift.
						spriteBatch.Draw(GlowTexture, new Microsoft.Xna.Framework.Vector2(196 + tileColumn * 128 + noticeOffset, 170 + tileRow * 128), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(tileColumn * 128, tileRow * 128, 128, 128)), Microsoft.Xna.Framework.Graphics.Color.White);
					}
				}
				// The caption is QuaternaryStrings[SlideIndex + 1], which matches the Kind + 1
				// indexing of the notices above. SlideIndex 20 starts 50 px further left at x 350.
				if (SlideIndex == 20)
				{
					spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.QuaternaryStrings[SlideIndex + 1], new Microsoft.Xna.Framework.Vector2(350f, 580f), Microsoft.Xna.Framework.Graphics.Color.White);
				}
				else
				{
					spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.QuaternaryStrings[SlideIndex + 1], new Microsoft.Xna.Framework.Vector2(400f, 580f), Microsoft.Xna.Framework.Graphics.Color.White);
				}
				// FrameTexture marks the selected cell at CellOffsets[SlideIndex] plus the grid
				// origin. CellOffsets is therefore relative to the grid, and it is the same table
				// that picks each notice's icon cell.
				spriteBatch.Draw(FrameTexture, new Microsoft.Xna.Framework.Vector2((float)CellOffsets[SlideIndex].X + 196f, (float)CellOffsets[SlideIndex].Y + 170f), _3DSTG.MainGame.PulseGrayColor(_3DSTG.MainGame.LoopCount * 10));
			}
		}
		// Mode 6 shows a board whose heading depends on BoardKind. Offset 0 or 1 picks its
		// sub-heading, and the blinking arrows show which way the view can still move.
		if ((int)_3DSTG.MainGame.CurrentMode == 6)
		{
			// With BoardKind 0, the right arrow always blinks and the left arrow blinks only at
			// Offset 1. With another BoardKind, the left arrow always blinks and the right arrow
			// blinks only at Offset 0.
			if (BoardKind == 0)
			{
				DrawGlyphRun(0, menuItemNormal, new Microsoft.Xna.Framework.Vector2(400f, 90f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if (_3DSTG.MainGame.FrameCounter % 50 > 20)
				{
					DrawGlyphRun(2, textBuffer31, new Microsoft.Xna.Framework.Vector2(1150f, 460f), 20, new Microsoft.Xna.Framework.Vector2(3f, 3f), tealColor, 1, false);
				}
				if ((int)Offset == 1 && _3DSTG.MainGame.FrameCounter % 50 > 20)
				{
					DrawGlyphRun(2, textBuffer32, new Microsoft.Xna.Framework.Vector2(80f, 460f), 20, new Microsoft.Xna.Framework.Vector2(3f, 3f), tealColor, 1, false);
				}
			}
			else
			{
				DrawGlyphRun(0, menuItemEndless, new Microsoft.Xna.Framework.Vector2(360f, 90f), lineHeight + 8, new Microsoft.Xna.Framework.Vector2(1.5f, 1.8f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				if ((int)Offset == 0 && _3DSTG.MainGame.FrameCounter % 50 > 20)
				{
					DrawGlyphRun(2, textBuffer31, new Microsoft.Xna.Framework.Vector2(1150f, 460f), 20, new Microsoft.Xna.Framework.Vector2(3f, 3f), tealColor, 1, false);
				}
				if (_3DSTG.MainGame.FrameCounter % 50 > 20)
				{
					DrawGlyphRun(2, textBuffer32, new Microsoft.Xna.Framework.Vector2(80f, 460f), 20, new Microsoft.Xna.Framework.Vector2(3f, 3f), tealColor, 1, false);
				}
			}
			if ((int)Offset == 0)
			{
				DrawGlyphRun(0, textBuffer27, new Microsoft.Xna.Framework.Vector2(490f, 130f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			}
			if ((int)Offset == 1)
			{
				DrawGlyphRun(0, textBuffer28, new Microsoft.Xna.Framework.Vector2(480f, 130f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
			}
			// textBuffer29 or textBuffer30 is shown by HasStarted, but only while ShowBindings is
			// off.
			if (!_3DSTG.MainGame.ShowBindings)
			{
				if (HasStarted)
				{
					DrawGlyphRun(0, textBuffer29, new Microsoft.Xna.Framework.Vector2(540f, 160f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				}
				else
				{
					DrawGlyphRun(0, textBuffer30, new Microsoft.Xna.Framework.Vector2(540f, 160f), lineHeight, new Microsoft.Xna.Framework.Vector2(1f, 1.2f), Microsoft.Xna.Framework.Graphics.Color.White, 1, false);
				}
			}
			// Here the help strip uses the band at y 992 of ScrollTexture and depends only on
			// NoticeTimer and ShowHelpStrip.
			if (NoticeTimer > 0 && _3DSTG.MainGame.ShowHelpStrip)
			{
				spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 600, 1280, 32), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, 0.7f));
				spriteBatch.Draw(ScrollTexture, new Microsoft.Xna.Framework.Vector2(128f, 604f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, 992, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
				spriteBatch.Draw(ScrollTexture, new Microsoft.Xna.Framework.Vector2(128f, 604f), new Microsoft.Xna.Framework.Rectangle?(new Microsoft.Xna.Framework.Rectangle(0, 992, 1024, 32)), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
			}
		}
		// ListHeight grows over the first frames of AnimationFrame: 4, 8, up to 36, then stays at
		// 40. Every dark modal band is centred on y 330 with this height, so frame 5 gives a 20 px
		// band from 320 to 340.
		ListHeight = 40;
		AnimationFrame++;
		if (AnimationFrame < 10)
		{
			ListHeight = AnimationFrame * 4;
		}
		if ((int)_3DSTG.MainGame.CurrentMode == 2)
		{
			// Footer text is centred with an assumed 20 px per character, using integer division,
			// so a 15-character string starts at 640 - 7*20 = 500. The second string is centred on
			// x 140 instead.
			spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[0], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[0].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[14], new Microsoft.Xna.Framework.Vector2(140f - (float)(StringTables.SecondaryStrings[14].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
		}
		// The mode 8 footer follows the view, with HasSlide first (entry 11 or 12 depending on
		// IsPanelOpen), then IsShowingHelp (2), IsLoaded (13), and the root list (1).
		if ((int)_3DSTG.MainGame.CurrentMode == 8)
		{
			if (HasSlide)
			{
				if (!IsPanelOpen)
				{
					spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[11], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[11].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
				}
				else if (IsPanelOpen)
				{
					spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[12], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[12].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
				}
			}
			else if (IsShowingHelp)
			{
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[2], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[2].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
			else if (IsLoaded)
			{
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[13], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[13].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
			else
			{
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[1], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[1].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
		}
		// In mode 6, IsReady, IsSoundOn, IsGameOver and IsWon are checked in that order, and the
		// first one set opens a modal band with a TertiaryStrings message and a pulsing footer.
		if ((int)_3DSTG.MainGame.CurrentMode == 6)
		{
			if (IsReady)
			{
				// SelectedIndex is forced to 0 so the general modal at the end does not also draw
				// over this one.
				SelectedIndex = 0;
				spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 330 - ListHeight / 2, 1280, ListHeight), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, 0.7f));
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.TertiaryStrings[14], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.TertiaryStrings[14].Length / 2 * 20), 320f), Microsoft.Xna.Framework.Graphics.Color.White);
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[9], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[9].Length / 2 * 20), 670f), _3DSTG.MainGame.SoftGrayColor(_3DSTG.MainGame.LoopCount * 10));
			}
			else if (IsSoundOn)
			{
				SelectedIndex = 0;
				spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 330 - ListHeight / 2, 1280, ListHeight), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, 0.7f));
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.TertiaryStrings[15], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.TertiaryStrings[15].Length / 2 * 20), 320f), Microsoft.Xna.Framework.Graphics.Color.White);
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[5], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[5].Length / 2 * 20), 670f), _3DSTG.MainGame.SoftGrayColor(_3DSTG.MainGame.LoopCount * 10));
			}
			else if (IsGameOver)
			{
				SelectedIndex = 0;
				spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 330 - ListHeight / 2, 1280, ListHeight), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, 0.7f));
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.TertiaryStrings[1], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.TertiaryStrings[1].Length / 2 * 20), 320f), Microsoft.Xna.Framework.Graphics.Color.White);
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[6], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[6].Length / 2 * 20), 670f), _3DSTG.MainGame.SoftGrayColor(_3DSTG.MainGame.LoopCount * 10));
			}
			else if (IsWon)
			{
				SelectedIndex = 0;
				spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 330 - ListHeight / 2, 1280, ListHeight), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, 0.7f));
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.TertiaryStrings[0], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.TertiaryStrings[0].Length / 2 * 20), 320f), Microsoft.Xna.Framework.Graphics.Color.White);
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[5], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[5].Length / 2 * 20), 670f), _3DSTG.MainGame.SoftGrayColor(_3DSTG.MainGame.LoopCount * 10));
			}
			else if ((int)Offset == 0)
			{
				// With no modal, the footer follows Offset: entry 8 for Offset 0 and entry 4
				// otherwise.
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[8], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[8].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
			else
			{
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[4], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[4].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
		}
		// In mode 13, IsDirty gets footer 7, IsBlinking gets 3, and the root list gets 1. IsMuted
		// and IsFlashing draw no footer.
		if ((int)_3DSTG.MainGame.CurrentMode == 13)
		{
			if (IsDirty)
			{
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[7], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[7].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
			else if (IsBlinking)
			{
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[3], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[3].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
			else if (!IsMuted && !IsFlashing)
			{
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[1], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.SecondaryStrings[1].Length / 2 * 20), 670f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
		}
		// While UseSavedSeed is set in mode 4, SecondaryStrings[10] is shown for the first 300
		// loops. The readout below blinks on when LoopCount%80 is above 30, which is 49 loops out
		// of every 80.
		if ((int)_3DSTG.MainGame.CurrentMode == 4 && _3DSTG.MainGame.UseSavedSeed)
		{
			if (_3DSTG.MainGame.LoopCount < 300)
			{
				spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.SecondaryStrings[10], new Microsoft.Xna.Framework.Vector2(620f - (float)(StringTables.SecondaryStrings[10].Length / 2 * 20), 650f), Microsoft.Xna.Framework.Graphics.Color.White);
			}
			if (_3DSTG.MainGame.LoopCount % 80 > 30)
			{
				// ElapsedFrames 0..4 picks textBuffer22 to 26 at x 980. Other values leave that
				// slot empty, but the textBuffer21 label at x 1060 is still drawn.
				switch (_3DSTG.MainGame.ElapsedFrames)
				{
				case 0:
					{
						DrawGlyphRun(0, textBuffer22, new Microsoft.Xna.Framework.Vector2(980f, 700f), 25, new Microsoft.Xna.Framework.Vector2(1.2f, 1.2f), GoodColor, 1, false);
						break;
					}
				case 1:
					{
						DrawGlyphRun(0, textBuffer23, new Microsoft.Xna.Framework.Vector2(980f, 700f), 25, new Microsoft.Xna.Framework.Vector2(1.2f, 1.2f), GoodColor, 1, false);
						break;
					}
				case 2:
					{
						DrawGlyphRun(0, textBuffer24, new Microsoft.Xna.Framework.Vector2(980f, 700f), 25, new Microsoft.Xna.Framework.Vector2(1.2f, 1.2f), GoodColor, 1, false);
						break;
					}
				case 3:
					{
						DrawGlyphRun(0, textBuffer25, new Microsoft.Xna.Framework.Vector2(980f, 700f), 25, new Microsoft.Xna.Framework.Vector2(1.2f, 1.2f), GoodColor, 1, false);
						break;
					}
				case 4:
					{
						DrawGlyphRun(0, textBuffer26, new Microsoft.Xna.Framework.Vector2(980f, 700f), 25, new Microsoft.Xna.Framework.Vector2(1.2f, 1.2f), GoodColor, 1, false);
						break;
					}
				}
				DrawGlyphRun(0, textBuffer21, new Microsoft.Xna.Framework.Vector2(1060f, 700f), 25, new Microsoft.Xna.Framework.Vector2(1.2f, 1.2f), GoodColor, 1, false);
			}
		}
		// Any positive SelectedIndex opens the general modal, which shows
		// TertiaryStrings[MenuIndex] on the animated band. It is drawn last, so it covers every
		// screen.
		if (SelectedIndex > 0)
		{
			spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 330 - ListHeight / 2, 1280, ListHeight), new Microsoft.Xna.Framework.Graphics.Color(0f, 0f, 0f, 0.7f));
			spriteBatch.DrawString(_3DSTG.MainGame.fontLarge, StringTables.TertiaryStrings[MenuIndex], new Microsoft.Xna.Framework.Vector2(640f - (float)(StringTables.TertiaryStrings[MenuIndex].Length / 2 * 20), 320f), Microsoft.Xna.Framework.Graphics.Color.White);
		}
		// End sends all the draw calls queued since Begin to the device, so nothing from this
		// method shows until this point.
		spriteBatch.End();
	}
}
