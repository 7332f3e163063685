/// <summary>
/// The device InputController reads this frame.
/// </summary>
public enum InputKind
{
	GamePad,
	Joystick,
	Keyboard
}
