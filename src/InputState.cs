/*
 * Holds one input snapshot: current and previous keyboard states, a gamepad state, an owner, a
 * tick count, sensitivity and dead-zone tuning, and a receive byte buffer; it has no methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using Bitmap = System.Drawing.Bitmap;
using Color = Microsoft.Xna.Framework.Graphics.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

public sealed class InputState
{
	public KeyboardState CurrentKeyboard = default(KeyboardState);
	public KeyboardState PreviousKeyboard = default(KeyboardState);
	public GamePadState GamePad = default(GamePadState);
	public InputKind Owner;
	public int Tick;
	public float Sensitivity = 1f;
	public float DeadZone = 0.2f;

	public byte[] ReceiveBuffer;
}
