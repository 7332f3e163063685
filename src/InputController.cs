/// <summary>
/// Turns each frame's state of an XNA gamepad, a DirectInput joystick or the keyboard into shared
/// counters and flags on MainGame, and then acts on them. Update is the per-frame entry point. It
/// saves last frame's counters, clears ButtonStates, and calls PollDevices to choose a device while
/// SearchingDevices is set. It then reads that device through ReadGamePad, ReadGamePadAsKeys or
/// ReadKeyboard, and during play either records the frame into SeedHistory or, when UseSavedSeed is
/// set, replays it from there. Last, it passes control to the menu navigator chosen by CurrentMode
/// and GameFlow flags, or to UpdateGameplay. ButtonStates is a 24-slot array that every reader
/// fills in the same layout, so the Config button indices name the same slots on any device.
/// </summary>
public sealed class InputController
{
	/// <summary>
	/// Holds one byte per button slot for the current frame. Values above 64 count as held, and the
	/// readers write 128 for a held slot, which matches the high bit DirectInput sets for a pressed
	/// joystick button. Slots 0 to 9 are filled from named pad buttons and keys; the other slots
	/// are only filled from a joystick.
	/// </summary>
	public byte[] ButtonStates;

	/// <summary>
	/// Chooses which reader Update calls each frame. PollDevices sets it when a device first shows
	/// input.
	/// </summary>
	public InputKind Kind;

	/// <summary>
	/// Index into MainGame.InputDevices of the joystick that PollDevices picked. It is only read
	/// when Kind is Joystick.
	/// </summary>
	public int JoystickIndex;

	/// <summary>
	/// While this is true, Update calls PollDevices each frame and StartMenu returns at once.
	/// </summary>
	public bool SearchingDevices;

	/// <summary>
	/// Frames left before NavigateRowMenu accepts another up or down move. Each move sets it to 10.
	/// </summary>
	public int RepeatDelay;

	/// <summary>
	/// An analog trigger above this value counts as a press, both for button slots 4 and 5 and when
	/// PollDevices looks for an active pad.
	/// </summary>
	public float TriggerThreshold = 0.19f;

	public InputController()
	{
		// Twenty-four slots, the same count that Update clears and PollDevices scans.
		ButtonStates = new byte[24];
		for (int i = 0; i < 24; i++)
		{
			ButtonStates[i] = 0;
		}
	}

	/// <summary>
	/// Runs once per frame, and the order of its steps matters. The previous-frame copies are taken
	/// first. The device is read before the pause and recording logic look at the counters. Menu or
	/// gameplay handlers run last, so they see this frame's final values.
	/// </summary>
	public void Update(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		// These copies must be taken before any reader runs. The readers overwrite OkFrames,
		// CancelFrames and PauseFrames, and the revolve values are rewritten further down.
		_3DSTG.MainGame.PrevRevolveLeft = _3DSTG.MainGame.RevolveLeft;
		_3DSTG.MainGame.PrevRevolveRight = _3DSTG.MainGame.RevolveRight;
		_3DSTG.MainGame.PrevOkFrames = _3DSTG.MainGame.OkFrames;
		_3DSTG.MainGame.PrevCancelFrames = _3DSTG.MainGame.CancelFrames;
		_3DSTG.MainGame.PrevPauseFrames = _3DSTG.MainGame.PauseFrames;
		// RevolveLeft and RevolveRight here still hold the previous update's values, so these
		// held-frame counts trail the live values by one frame.
		if (_3DSTG.MainGame.RevolveLeft > 0.0)
		{
			_3DSTG.MainGame.RevolveLeftFrames++;
		}
		else
		{
			_3DSTG.MainGame.RevolveLeftFrames = 0;
		}
		if (_3DSTG.MainGame.RevolveRight > 0.0)
		{
			_3DSTG.MainGame.RevolveRightFrames++;
		}
		else
		{
			_3DSTG.MainGame.RevolveRightFrames = 0;
		}
		// Every slot starts the frame released, and each reader only writes 128 for what is held.
		// Without this, a released button would stay pressed. The joystick path replaces the whole
		// array instead.
		for (int i = 0; i < 24; i++)
		{
			ButtonStates[i] = 0;
		}
		// PollDevices may change Kind during this same call, so a newly chosen device is read in
		// the same frame.
		if (SearchingDevices)
		{
			PollDevices();
		}
		if (Kind == InputKind.GamePad)
		{
			if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing)
			{
				_3DSTG.MainGame.inputState.LeftStick = Microsoft.Xna.Framework.Vector2.Zero;
			}
			ReadGamePad(gamePad, keyboard);
		}
		if (Kind == InputKind.Joystick)
		{
			// An axis beyond JoystickDeadZone is scaled by 0.0001, so a raw X of 5000 gives 0.5.
			// Inside the dead zone the axis reads as 0.
			Microsoft.DirectX.DirectInput.JoystickState currentJoystickState = _3DSTG.MainGame.InputDevices[JoystickIndex].CurrentJoystickState;
			ButtonStates = currentJoystickState.GetButtons();
			if (System.Math.Abs(currentJoystickState.X) > _3DSTG.MainGame.JoystickDeadZone)
			{
				_3DSTG.MainGame.inputState.LeftStick.X = (float)currentJoystickState.X * 0.0001f;
			}
			else
			{
				_3DSTG.MainGame.inputState.LeftStick.X = 0f;
			}
			// Y is negated so that positive means up, matching the convention below, where Y above
			// 0.5 counts as up.
			if (System.Math.Abs(currentJoystickState.Y) > _3DSTG.MainGame.JoystickDeadZone)
			{
				_3DSTG.MainGame.inputState.LeftStick.Y = (float)(-currentJoystickState.Y) * 0.0001f;
			}
			else
			{
				_3DSTG.MainGame.inputState.LeftStick.Y = 0f;
			}
			// ReadGamePadAsKeys normalizes the joystick's button bytes. It still takes the D-pad,
			// Back and Start from the XNA pad state passed in.
			ReadGamePadAsKeys(gamePad, keyboard);
		}
		if (Kind == InputKind.Keyboard)
		{
			ReadKeyboard(gamePad, keyboard);
		}
		// Opens the pause menu only on the first frame the configured pause button is held
		// (PauseFrames equals 1). The game must be playing and unpaused, with no stage finish or
		// cue delay pending and the player alive. In playback the same press starts a 120-frame
		// fade-out instead, and only once, because the timer is set only while it is 0.
		if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing && _3DSTG.MainGame.PauseFrames == 1 && !_3DSTG.MainGame.IsPaused && _3DSTG.MainGame.Stage.FinishDelay <= 0 && _3DSTG.MainGame.Stage.CueDelay == 0 && _3DSTG.MainGame.Player.Health > 0)
		{
			if (!_3DSTG.MainGame.UseSavedSeed)
			{
				_3DSTG.MainGame.pauseRequested = true;
				// The pause menu opens with its cursor on the first slot.
				_3DSTG.MainGame.GameFlow.CurrentView = GameFlowComponent.MenuSlot.First;
				if (_3DSTG.MainGame.soundManager.MusicCue.IsPlaying)
				{
					_3DSTG.MainGame.soundManager.MusicCue.Pause();
				}
				_3DSTG.MainGame.soundManager.PlayPauseSound();
			}
			else if (_3DSTG.MainGame.GameFlow.FadeOutTimer == 0)
			{
				_3DSTG.MainGame.GameFlow.FadeOutTimer = 120;
			}
		}
		// UpdateResult runs every frame in every mode, after the pause check and before input is
		// turned into actions.
		_3DSTG.MainGame.GameFlow.UpdateResult();
		// This branch handles live input, ending with the recording step. The else branch below
		// replays SeedHistory instead.
		if (!_3DSTG.MainGame.UseSavedSeed)
		{
			if (!_3DSTG.MainGame.IsPaused)
			{
				// Analog triggers are folded into slots 4 and 5, so the configured button indices
				// can name a trigger like any other button.
				if (_3DSTG.MainGame.inputState.LeftTrigger > TriggerThreshold || ButtonStates[4] > 64)
				{
					ButtonStates[4] = 128;
				}
				if (_3DSTG.MainGame.inputState.RightTrigger > TriggerThreshold || ButtonStates[5] > 64)
				{
					ButtonStates[5] = 128;
				}
				// These are held-frame counters for the configured action buttons. A count of 1
				// marks the press edge that the laser and overdrive checks need.
				if (ButtonStates[_3DSTG.MainGame.Config.SHOTBUTTON] > 64)
				{
					_3DSTG.MainGame.ShotFrames++;
				}
				else
				{
					_3DSTG.MainGame.ShotFrames = 0;
				}
				if (ButtonStates[_3DSTG.MainGame.Config.LASERBUTTON] > 64)
				{
					_3DSTG.MainGame.LaserFrames++;
				}
				else
				{
					_3DSTG.MainGame.LaserFrames = 0;
				}
				if (ButtonStates[_3DSTG.MainGame.Config.OVERDRIVEBUTTON] > 64)
				{
					_3DSTG.MainGame.OverdriveFrames++;
				}
				else
				{
					_3DSTG.MainGame.OverdriveFrames = 0;
				}
				// A pulled trigger gives a revolve strength equal to how far it is pulled. Any
				// other button mapped to revolve gives full strength 1.
				if (ButtonStates[_3DSTG.MainGame.Config.REVOLVELBUTTON] > 64)
				{
					if (_3DSTG.MainGame.inputState.LeftTrigger > TriggerThreshold)
					{
						_3DSTG.MainGame.RevolveLeft = _3DSTG.MainGame.inputState.LeftTrigger;
					}
					else
					{
						_3DSTG.MainGame.RevolveLeft = 1f;
					}
				}
				else
				{
					_3DSTG.MainGame.RevolveLeft = 0f;
				}
				if (ButtonStates[_3DSTG.MainGame.Config.REVOLVERBUTTON] > 64)
				{
					if (_3DSTG.MainGame.inputState.RightTrigger > TriggerThreshold)
					{
						_3DSTG.MainGame.RevolveRight = _3DSTG.MainGame.inputState.RightTrigger;
					}
					else
					{
						_3DSTG.MainGame.RevolveRight = 1f;
					}
				}
				else
				{
					_3DSTG.MainGame.RevolveRight = 0f;
				}
			}
			// Runs while a pause is requested or already in effect. While paused, stick tilt past
			// 0.5 becomes direction counts for the pause menu. Then all direction counts and the
			// stick are cleared so none of this carries into gameplay, and the action counters and
			// revolve values are zeroed.
			if (_3DSTG.MainGame.pauseRequested || (_3DSTG.MainGame.IsPaused && !_3DSTG.MainGame.pauseRequested))
			{
				if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing && !_3DSTG.MainGame.InputLocked && _3DSTG.MainGame.IsPaused)
				{
					if (!_3DSTG.MainGame.IsDebugMenuOpen)
					{
						if (_3DSTG.MainGame.inputState.LeftStick.X > 0.5f)
						{
							_3DSTG.MainGame.inputState.RightFrames++;
						}
						if (_3DSTG.MainGame.inputState.LeftStick.X < -0.5f)
						{
							_3DSTG.MainGame.inputState.LeftFrames++;
						}
						if (_3DSTG.MainGame.inputState.LeftStick.Y > 0.5f)
						{
							_3DSTG.MainGame.inputState.UpFrames++;
						}
						if (_3DSTG.MainGame.inputState.LeftStick.Y < -0.5f)
						{
							_3DSTG.MainGame.inputState.DownFrames++;
						}
					}
					// NavigateRowMenu moves GameFlow.CurrentView, which the pause request reset to
					// the first slot.
					NavigateRowMenu(gamePad, keyboard);
				}
				_3DSTG.MainGame.inputState.RightFrames = 0;
				_3DSTG.MainGame.inputState.LeftFrames = 0;
				_3DSTG.MainGame.inputState.UpFrames = 0;
				_3DSTG.MainGame.inputState.DownFrames = 0;
				_3DSTG.MainGame.inputState.LeftStick.X *= 0f;
				_3DSTG.MainGame.inputState.LeftStick.Y *= 0f;
				// Zeroing the action counters while paused makes them start from 0 on the first
				// frame after resuming, so press-edge checks such as LaserFrames equal to 1 can
				// fire again.
				if (_3DSTG.MainGame.IsPaused)
				{
					_3DSTG.MainGame.ShotFrames = 0;
					_3DSTG.MainGame.LaserFrames = 0;
					_3DSTG.MainGame.OverdriveFrames = 0;
					_3DSTG.MainGame.RevolveLeft = 0f;
					_3DSTG.MainGame.RevolveRight = 0f;
				}
			}
			// Keyboard play turns the direction counters into a digital stick of -1, 0 or 1 per
			// axis. When opposite keys are both held the later check wins, so Down beats Up and
			// Left beats Right. Up with Right gives (1, 1).
			if (Kind == InputKind.Keyboard && _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing && !_3DSTG.MainGame.UseSavedSeed)
			{
				_3DSTG.MainGame.inputState.LeftStick = Microsoft.Xna.Framework.Vector2.Zero;
				if (_3DSTG.MainGame.inputState.UpFrames > 0)
				{
					_3DSTG.MainGame.inputState.LeftStick.Y = 1f;
				}
				if (_3DSTG.MainGame.inputState.DownFrames > 0)
				{
					_3DSTG.MainGame.inputState.LeftStick.Y = -1f;
				}
				if (_3DSTG.MainGame.inputState.RightFrames > 0)
				{
					_3DSTG.MainGame.inputState.LeftStick.X = 1f;
				}
				if (_3DSTG.MainGame.inputState.LeftFrames > 0)
				{
					_3DSTG.MainGame.inputState.LeftStick.X = -1f;
				}
			}
			// The gamepad's D-pad only drives the stick when the analog stick reads exactly zero,
			// so analog tilt always takes precedence. The same override order as the keyboard
			// applies.
			if (Kind == InputKind.GamePad && _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing && !_3DSTG.MainGame.UseSavedSeed && _3DSTG.MainGame.inputState.LeftStick.X == 0f && _3DSTG.MainGame.inputState.LeftStick.Y == 0f)
			{
				_3DSTG.MainGame.inputState.LeftStick = Microsoft.Xna.Framework.Vector2.Zero;
				if (_3DSTG.MainGame.inputState.UpFrames > 0)
				{
					_3DSTG.MainGame.inputState.LeftStick.Y = 1f;
				}
				if (_3DSTG.MainGame.inputState.DownFrames > 0)
				{
					_3DSTG.MainGame.inputState.LeftStick.Y = -1f;
				}
				if (_3DSTG.MainGame.inputState.RightFrames > 0)
				{
					_3DSTG.MainGame.inputState.LeftStick.X = 1f;
				}
				if (_3DSTG.MainGame.inputState.LeftFrames > 0)
				{
					_3DSTG.MainGame.inputState.LeftStick.X = -1f;
				}
			}
			// Records one value per frame during live, unpaused play with Lives above 0. The
			// decoded value is then fed back into the stick and revolve inputs, so live play acts
			// on the same values, rounded to tenths, that playback will read later.
			if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing && !_3DSTG.MainGame.IsPaused && _3DSTG.MainGame.Lives > 0)
			{
				uint encoded = 0u;
				// Each action adds one decimal digit: shot adds 1, laser 10 and overdrive 100, so
				// shot plus overdrive gives 101. BinaryToIndex turns that into the value stored in
				// the units digit.
				int buttonBits = 0;
				if (_3DSTG.MainGame.ShotFrames > 0)
				{
					buttonBits++;
				}
				if (_3DSTG.MainGame.LaserFrames > 0)
				{
					buttonBits += 10;
				}
				if (_3DSTG.MainGame.OverdriveFrames > 0)
				{
					buttonBits += 100;
				}
				uint buttonIndex = _3DSTG.MainGame.BinaryToIndex(buttonBits);
				encoded += buttonIndex;
				// Each analog value is rounded to tenths, giving 0 to 10, and packed into a pair
				// of decimal digits. RevolveRight fills the tens and hundreds, RevolveLeft the
				// thousands pair, and |Y| and |X| the next two pairs. The quadrant digit sits at
				// 10^9. Signs are dropped here and restored from the quadrant on decode.
				encoded += (uint)(System.Math.Round(_3DSTG.MainGame.RevolveRight * 10f, System.MidpointRounding.AwayFromZero) * 10.0);
				encoded += (uint)(System.Math.Round(_3DSTG.MainGame.RevolveLeft * 10f, System.MidpointRounding.AwayFromZero) * 1000.0);
				encoded += (uint)(System.Math.Round(System.Math.Abs(_3DSTG.MainGame.inputState.LeftStick.Y) * 10f, System.MidpointRounding.AwayFromZero) * 100000.0);
				encoded += (uint)(System.Math.Round(System.Math.Abs(_3DSTG.MainGame.inputState.LeftStick.X) * 10f, System.MidpointRounding.AwayFromZero) * 10000000.0);
				// Worked example with a quadrant of 3, X 0.7, Y -0.3, RevolveRight 1 and
				// RevolveLeft 0: 3000000000 + 70000000 + 300000 + 0 + 100 gives 3070300100, plus
				// the button index.
				encoded += _3DSTG.MainGame.GetQuadrant(_3DSTG.MainGame.inputState.LeftStick.X, _3DSTG.MainGame.inputState.LeftStick.Y) * 1000000000;
				_3DSTG.MainGame.SeedHistory.Add(encoded);
				string text = encoded.ToString();
				// The decode reads fixed fields from the left of the decimal text, so it relies on
				// the quadrant digit making the text ten digits long. For 3070300100 it yields
				// quadrant 3, X 07, Y 03, left 00 and right 10, that is 0.7, 0.3, 0 and 1.0.
				int quadrant = int.Parse(text.Substring(0, 1));
				int stickX = int.Parse(text.Substring(1, 2));
				int stickY = int.Parse(text.Substring(3, 2));
				int revolveLeft = int.Parse(text.Substring(5, 2));
				int revolveRight = int.Parse(text.Substring(7, 2));
				_3DSTG.MainGame.RevolveLeft = (float)revolveLeft * 0.1f;
				_3DSTG.MainGame.RevolveRight = (float)revolveRight * 0.1f;
				_3DSTG.MainGame.inputState.LeftStick.X = (float)stickX * 0.1f;
				_3DSTG.MainGame.inputState.LeftStick.Y = (float)stickY * 0.1f;
				// Quadrant 2 negates X, 3 negates Y and 4 negates both; any other quadrant leaves
				// both positive. In the example, quadrant 3 turns Y back into -0.3.
				if (quadrant == 2)
				{
					_3DSTG.MainGame.inputState.LeftStick.X *= -1f;
				}
				if (quadrant == 3)
				{
					_3DSTG.MainGame.inputState.LeftStick.Y *= -1f;
				}
				if (quadrant == 4)
				{
					_3DSTG.MainGame.inputState.LeftStick.X *= -1f;
					_3DSTG.MainGame.inputState.LeftStick.Y *= -1f;
				}
			}
		}
		else if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing && !_3DSTG.MainGame.IsPaused)
		{
			// Playback takes one recorded value per frame, indexed by Lives. This needs
			// SeedHistory to have an entry at that index and no fade-out to have started;
			// otherwise all actions, revolves and the stick are held at zero.
			if (_3DSTG.MainGame.Lives > 0)
			{
				if (_3DSTG.MainGame.SeedHistory.Count > _3DSTG.MainGame.Lives && _3DSTG.MainGame.GameFlow.FadeOutTimer == 0)
				{
					// The direction counters are cleared so that only the recorded stick drives
					// movement during playback.
					_3DSTG.MainGame.inputState.UpFrames = 0;
					_3DSTG.MainGame.inputState.DownFrames = 0;
					_3DSTG.MainGame.inputState.RightFrames = 0;
					_3DSTG.MainGame.inputState.LeftFrames = 0;
					uint recorded = _3DSTG.MainGame.SeedHistory[_3DSTG.MainGame.Lives];
					// The units digit goes back through IndexToBinary to the shot, laser and
					// overdrive digits. A held action increments its counter, so press edges
					// replay as they were recorded. For example, 101 makes shot and overdrive
					// count up and resets laser.
					int buttonBits = _3DSTG.MainGame.IndexToBinary(recorded % 10);
					if (buttonBits % 10 == 1)
					{
						_3DSTG.MainGame.ShotFrames++;
					}
					else
					{
						_3DSTG.MainGame.ShotFrames = 0;
					}
					if (buttonBits % 100 >= 10)
					{
						_3DSTG.MainGame.LaserFrames++;
					}
					else
					{
						_3DSTG.MainGame.LaserFrames = 0;
					}
					if (buttonBits % 1000 >= 100)
					{
						_3DSTG.MainGame.OverdriveFrames++;
					}
					else
					{
						_3DSTG.MainGame.OverdriveFrames = 0;
					}
					// This uses the same fixed-field decode and quadrant signs as recording, so
					// playback sees exactly the values that live play used.
					string text = recorded.ToString();
					int quadrant = int.Parse(text.Substring(0, 1));
					int stickX = int.Parse(text.Substring(1, 2));
					int stickY = int.Parse(text.Substring(3, 2));
					int revolveLeft = int.Parse(text.Substring(5, 2));
					int revolveRight = int.Parse(text.Substring(7, 2));
					_3DSTG.MainGame.RevolveLeft = (float)revolveLeft * 0.1f;
					_3DSTG.MainGame.RevolveRight = (float)revolveRight * 0.1f;
					_3DSTG.MainGame.inputState.LeftStick.X = (float)stickX * 0.1f;
					_3DSTG.MainGame.inputState.LeftStick.Y = (float)stickY * 0.1f;
					if (quadrant == 2)
					{
						_3DSTG.MainGame.inputState.LeftStick.X *= -1f;
					}
					if (quadrant == 3)
					{
						_3DSTG.MainGame.inputState.LeftStick.Y *= -1f;
					}
					if (quadrant == 4)
					{
						_3DSTG.MainGame.inputState.LeftStick.X *= -1f;
						_3DSTG.MainGame.inputState.LeftStick.Y *= -1f;
					}
				}
				else
				{
					_3DSTG.MainGame.inputState.LeftStick.X *= 0f;
					_3DSTG.MainGame.inputState.LeftStick.Y *= 0f;
					_3DSTG.MainGame.ShotFrames = 0;
					_3DSTG.MainGame.LaserFrames = 0;
					_3DSTG.MainGame.OverdriveFrames = 0;
					_3DSTG.MainGame.RevolveLeft = 0f;
					_3DSTG.MainGame.RevolveRight = 0f;
				}
			}
			// After LoopCount passes 30, the OK press edge raises ElapsedFrames and the cancel
			// press edge lowers it, clamped to the range 0 to 4.
			if (_3DSTG.MainGame.LoopCount > 30)
			{
				if (_3DSTG.MainGame.OkFrames == 1)
				{
					_3DSTG.MainGame.ElapsedFrames++;
				}
				if (_3DSTG.MainGame.CancelFrames == 1)
				{
					_3DSTG.MainGame.ElapsedFrames--;
				}
				if (_3DSTG.MainGame.ElapsedFrames > 4)
				{
					_3DSTG.MainGame.ElapsedFrames = 4;
				}
				if (_3DSTG.MainGame.ElapsedFrames < 0)
				{
					_3DSTG.MainGame.ElapsedFrames = 0;
				}
			}
		}
		// Outside play, stick tilt past 0.5 also counts as a held direction, so menus respond to
		// the analog stick as well as to the D-pad and arrow keys.
		if (!_3DSTG.MainGame.IsDebugMenuOpen && !_3DSTG.MainGame.UseSavedSeed && _3DSTG.MainGame.CurrentMode != _3DSTG.MainGame.GameMode.Playing)
		{
			if (_3DSTG.MainGame.inputState.LeftStick.X > 0.5f)
			{
				_3DSTG.MainGame.inputState.RightFrames++;
			}
			if (_3DSTG.MainGame.inputState.LeftStick.X < -0.5f)
			{
				_3DSTG.MainGame.inputState.LeftFrames++;
			}
			if (_3DSTG.MainGame.inputState.LeftStick.Y > 0.5f)
			{
				_3DSTG.MainGame.inputState.UpFrames++;
			}
			if (_3DSTG.MainGame.inputState.LeftStick.Y < -0.5f)
			{
				_3DSTG.MainGame.inputState.DownFrames++;
			}
		}
		// Hands the frame to the navigator for the current screen. Menu, Option and Replay each
		// have their own, and Option picks one from GameFlow flags.
		if (_3DSTG.MainGame.CurrentMode != _3DSTG.MainGame.GameMode.Playing)
		{
			if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Menu)
			{
				NavigateMainMenu(gamePad, keyboard);
			}
			if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Option)
			{
				// Only the first matching flag picks the Option submenu, in this order.
				if (_3DSTG.MainGame.GameFlow.IsFlashing)
				{
					NavigateSlotMenu(gamePad, keyboard);
				}
				else if (_3DSTG.MainGame.GameFlow.IsMuted)
				{
					NavigateSoundMenu(gamePad, keyboard);
				}
				else if (_3DSTG.MainGame.GameFlow.IsDirty)
				{
					NavigateValueMenu(gamePad, keyboard);
				}
				else if (_3DSTG.MainGame.GameFlow.IsBlinking)
				{
					Idle(gamePad, keyboard);
				}
				else
				{
					NavigateOptionMenu(gamePad, keyboard);
				}
			}
			if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Replay)
			{
				// In Replay, IsLoaded selects NavigateDifficultyMenu; otherwise NavigateConfigMenu
				// runs.
				if (_3DSTG.MainGame.GameFlow.IsLoaded)
				{
					NavigateDifficultyMenu(gamePad, keyboard);
				}
				else
				{
					NavigateConfigMenu(gamePad, keyboard);
				}
			}
		}
		// During playback the pause menu still takes live navigation, because the earlier block
		// that calls NavigateRowMenu is skipped when UseSavedSeed is set.
		if (_3DSTG.MainGame.UseSavedSeed && _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing && !_3DSTG.MainGame.InputLocked && _3DSTG.MainGame.IsPaused)
		{
			NavigateRowMenu(gamePad, keyboard);
		}
		// Gameplay actions run only while playing, unpaused and unlocked, after this frame's
		// counters are final.
		if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing && !_3DSTG.MainGame.InputLocked && !_3DSTG.MainGame.IsPaused)
		{
			UpdateGameplay(gamePad, keyboard);
		}
		// P sets startMenuThread (the screenshot thread) on its press edge only, and then waits out
		// 120 frames. It is ignored while ElapsedFrames is not 0.
		if (_3DSTG.MainGame.HotkeyCooldown > 0)
		{
			_3DSTG.MainGame.HotkeyCooldown--;
		}
		if (_3DSTG.MainGame.HotkeyCooldown <= 0 && _3DSTG.MainGame.ElapsedFrames == 0 && _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.P) && _3DSTG.MainGame.previousKeyboard.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.P))
		{
			_3DSTG.MainGame.HotkeyCooldown = 120;
			_3DSTG.MainGame.startMenuThread = true;
		}
		// F1 on the main menu is handled on its press edge, so holding it does not flip
		// IsActive every frame.
		if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Menu && _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.F1) && _3DSTG.MainGame.previousKeyboard.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.F1))
		{
			// AnimationFrame restarts at 0 whenever the flag flips.
			_3DSTG.MainGame.GameFlow.IsActive = !_3DSTG.MainGame.GameFlow.IsActive;
			_3DSTG.MainGame.GameFlow.AnimationFrame = 0;
		}
	}

	/// <summary>
	/// Does nothing until a device has been chosen. If IsNameReentry is set, it goes to the button
	/// setup (Option) with a warning shown for 180 frames instead of the main menu.
	/// </summary>
	public void StartMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (SearchingDevices)
		{
			return;
		}
		if (!_3DSTG.MainGame.IsNameReentry)
		{
			_3DSTG.MainGame.CurrentMode = _3DSTG.MainGame.GameMode.Menu;
			_3DSTG.MainGame.GameFlow.FrameCount = 0;
			// A new cue is taken from the sound bank and stored in StartCue before it plays. Its
			// name comes from StringTable.
			_3DSTG.MainGame.soundManager.StartCue = _3DSTG.MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576636090));
			_3DSTG.MainGame.soundManager.StartCue.Play();
			return;
		}
		_3DSTG.MainGame.CurrentMode = _3DSTG.MainGame.GameMode.Option;
		_3DSTG.MainGame.GameFlow.IsMuted = true;
		_3DSTG.MainGame.SetErrorWithTimer(Dialog.StartupWarning, 180);
	}

	/// <summary>
	/// Steps GameFlow.BonusPanel forward when ItemCount is 1 and back when CursorY is 1. It wraps
	/// from BonusTracker.Count to First and from below 0 to Last. Nothing moves while CurtainTimer
	/// is nonzero, and the cursor sound is silent while help is shown.
	/// </summary>
	public void NavigateMainMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (_3DSTG.MainGame.GameFlow.CurtainTimer != 0)
		{
			return;
		}
		// Both checks can be true in the same frame. The panel then steps forward and back and
		// ends where it started, with the sound played twice unless help is showing.
		if (_3DSTG.MainGame.GameFlow.ItemCount == 1)
		{
			_3DSTG.MainGame.GameFlow.BonusPanel++;
			if (!_3DSTG.MainGame.GameFlow.IsShowingHelp)
			{
				_3DSTG.MainGame.soundManager.PlayCursorSound();
			}
		}
		if (_3DSTG.MainGame.GameFlow.CursorY == 1)
		{
			_3DSTG.MainGame.GameFlow.BonusPanel--;
			if (!_3DSTG.MainGame.GameFlow.IsShowingHelp)
			{
				_3DSTG.MainGame.soundManager.PlayCursorSound();
			}
		}
		// Count is one past the last panel, so stepping forward from Last lands on Count and wraps
		// to First.
		if (_3DSTG.MainGame.GameFlow.BonusPanel == GameFlowComponent.BonusTracker.Count)
		{
			_3DSTG.MainGame.GameFlow.BonusPanel = GameFlowComponent.BonusTracker.First;
		}
		if ((int)_3DSTG.MainGame.GameFlow.BonusPanel < 0)
		{
			_3DSTG.MainGame.GameFlow.BonusPanel = GameFlowComponent.BonusTracker.Last;
		}
	}

	/// <summary>
	/// Same forward, back and wrap pattern as NavigateMainMenu, over ShopPanel and the MenuRow
	/// values, without the curtain or help checks.
	/// </summary>
	public void NavigateSlotMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (_3DSTG.MainGame.GameFlow.ItemCount == 1)
		{
			_3DSTG.MainGame.GameFlow.ShopPanel++;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.CursorY == 1)
		{
			_3DSTG.MainGame.GameFlow.ShopPanel--;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.ShopPanel == GameFlowComponent.MenuRow.Count)
		{
			_3DSTG.MainGame.GameFlow.ShopPanel = GameFlowComponent.MenuRow.First;
		}
		if ((int)_3DSTG.MainGame.GameFlow.ShopPanel < 0)
		{
			_3DSTG.MainGame.GameFlow.ShopPanel = GameFlowComponent.MenuRow.Last;
		}
	}

	/// <summary>
	/// Same pattern over RankPanel and the RankBoard values.
	/// </summary>
	public void NavigateOptionMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (_3DSTG.MainGame.GameFlow.ItemCount == 1)
		{
			_3DSTG.MainGame.GameFlow.RankPanel++;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.CursorY == 1)
		{
			_3DSTG.MainGame.GameFlow.RankPanel--;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.RankPanel == GameFlowComponent.RankBoard.Count)
		{
			_3DSTG.MainGame.GameFlow.RankPanel = GameFlowComponent.RankBoard.First;
		}
		if ((int)_3DSTG.MainGame.GameFlow.RankPanel < 0)
		{
			_3DSTG.MainGame.GameFlow.RankPanel = GameFlowComponent.RankBoard.Last;
		}
	}

	/// <summary>
	/// Same pattern over TimerPanel and the ButtonSlot values.
	/// </summary>
	public void NavigateSoundMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (_3DSTG.MainGame.GameFlow.ItemCount == 1)
		{
			_3DSTG.MainGame.GameFlow.TimerPanel++;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.CursorY == 1)
		{
			_3DSTG.MainGame.GameFlow.TimerPanel--;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.TimerPanel == GameFlowComponent.ButtonSlot.Count)
		{
			_3DSTG.MainGame.GameFlow.TimerPanel = GameFlowComponent.ButtonSlot.First;
		}
		if ((int)_3DSTG.MainGame.GameFlow.TimerPanel < 0)
		{
			_3DSTG.MainGame.GameFlow.TimerPanel = GameFlowComponent.ButtonSlot.Last;
		}
	}

	/// <summary>
	/// RowCount is a cell in a grid of 5 rows by 15 columns, numbered 0 to 74. ItemCount and
	/// CursorY move one row down or up (plus or minus 15). PageCount and PageIndex move one column
	/// right or left, wrapping within the row.
	/// </summary>
	public void NavigateValueMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (_3DSTG.MainGame.GameFlow.ItemCount == 1)
		{
			_3DSTG.MainGame.GameFlow.RowCount += 15;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.CursorY == 1)
		{
			_3DSTG.MainGame.GameFlow.RowCount -= 15;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		// Stepping right off the end of a row returns to its start. For example, 29 becomes 30,
		// which is a multiple of 15, so it drops to 15.
		if (_3DSTG.MainGame.GameFlow.PageCount == 1)
		{
			_3DSTG.MainGame.GameFlow.RowCount++;
			if (_3DSTG.MainGame.GameFlow.RowCount % 15 == 0)
			{
				_3DSTG.MainGame.GameFlow.RowCount -= 15;
			}
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		// Stepping left off the start of a row goes to its end: 15 becomes 14 and is raised to 29.
		// 0 becomes -1, which is set to 14 directly, because -1 % 15 is -1 in C#, not 14.
		if (_3DSTG.MainGame.GameFlow.PageIndex == 1)
		{
			_3DSTG.MainGame.GameFlow.RowCount--;
			if (_3DSTG.MainGame.GameFlow.RowCount == -1)
			{
				_3DSTG.MainGame.GameFlow.RowCount = 14;
			}
			else if (_3DSTG.MainGame.GameFlow.RowCount % 15 == 14)
			{
				_3DSTG.MainGame.GameFlow.RowCount += 15;
			}
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		// Vertical moves wrap between top and bottom: 70 plus 15 is 85, which becomes 10, and 5
		// minus 15 is -10, which becomes 65.
		if (_3DSTG.MainGame.GameFlow.RowCount >= 75)
		{
			_3DSTG.MainGame.GameFlow.RowCount -= 75;
		}
		if (_3DSTG.MainGame.GameFlow.RowCount < 0)
		{
			_3DSTG.MainGame.GameFlow.RowCount += 75;
		}
	}

	/// <summary>
	/// Does nothing. Update calls it while GameFlow.IsBlinking is set and none of the earlier
	/// Option flags are, so that state takes no input.
	/// </summary>
	public void Idle(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
	}

	/// <summary>
	/// Takes no input while help is shown or HasSlide is set. Otherwise it steps ActivePanel
	/// through MenuOption with the usual wrap.
	/// </summary>
	public void NavigateConfigMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (_3DSTG.MainGame.GameFlow.IsShowingHelp || _3DSTG.MainGame.GameFlow.HasSlide)
		{
			return;
		}
		if (_3DSTG.MainGame.GameFlow.ItemCount == 1)
		{
			_3DSTG.MainGame.GameFlow.ActivePanel++;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.CursorY == 1)
		{
			_3DSTG.MainGame.GameFlow.ActivePanel--;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.ActivePanel == GameFlowComponent.MenuOption.Count)
		{
			_3DSTG.MainGame.GameFlow.ActivePanel = GameFlowComponent.MenuOption.First;
		}
		if ((int)_3DSTG.MainGame.GameFlow.ActivePanel < 0)
		{
			_3DSTG.MainGame.GameFlow.ActivePanel = GameFlowComponent.MenuOption.Last;
		}
	}

	/// <summary>
	/// Steps PlayerPanel through PauseChoice with ItemCount and CursorY. It moves Tier down with
	/// PageIndex and up with PageCount, in a range of 0 to 4.
	/// </summary>
	public void NavigateDifficultyMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (_3DSTG.MainGame.GameFlow.ItemCount == 1)
		{
			_3DSTG.MainGame.GameFlow.PlayerPanel++;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.CursorY == 1)
		{
			_3DSTG.MainGame.GameFlow.PlayerPanel--;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.PlayerPanel == GameFlowComponent.PauseChoice.Count)
		{
			_3DSTG.MainGame.GameFlow.PlayerPanel = GameFlowComponent.PauseChoice.First;
		}
		if ((int)_3DSTG.MainGame.GameFlow.PlayerPanel < 0)
		{
			_3DSTG.MainGame.GameFlow.PlayerPanel = GameFlowComponent.PauseChoice.Last;
		}
		if (_3DSTG.MainGame.GameFlow.PageIndex == 1)
		{
			_3DSTG.MainGame.GameFlow.Tier--;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		if (_3DSTG.MainGame.GameFlow.PageCount == 1)
		{
			_3DSTG.MainGame.GameFlow.Tier++;
			_3DSTG.MainGame.soundManager.PlayCursorSound();
		}
		// Out-of-range values wrap rather than clamp: -1 becomes 4 and 5 becomes 0.
		if (_3DSTG.MainGame.GameFlow.Tier < 0)
		{
			_3DSTG.MainGame.GameFlow.Tier = 4;
		}
		if (_3DSTG.MainGame.GameFlow.Tier > 4)
		{
			_3DSTG.MainGame.GameFlow.Tier = 0;
		}
	}

	/// <summary>
	/// Moves GameFlow.CurrentView through MenuSlot on the press edge of up or down. A press is
	/// either a direction counter reaching 1 or an arrow key going down this frame. After a move,
	/// further moves are blocked for RepeatDelay frames.
	/// </summary>
	public void NavigateRowMenu(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		// The delay counts down on every call, so after a move sets 10, the tenth call after it
		// reaches 0 and can move again.
		if (RepeatDelay > 0)
		{
			RepeatDelay--;
		}
		if (RepeatDelay == 0)
		{
			if (_3DSTG.MainGame.inputState.DownFrames == 1 || (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Down) && _3DSTG.MainGame.previousKeyboard.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.Down)))
			{
				_3DSTG.MainGame.GameFlow.CurrentView++;
				_3DSTG.MainGame.soundManager.PlayCursorSound();
				RepeatDelay = 10;
			}
			if (_3DSTG.MainGame.inputState.UpFrames == 1 || (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Up) && _3DSTG.MainGame.previousKeyboard.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.Up)))
			{
				_3DSTG.MainGame.GameFlow.CurrentView--;
				_3DSTG.MainGame.soundManager.PlayCursorSound();
				RepeatDelay = 10;
			}
			// Same wrap as the other menus: Count goes to First, and below 0 goes to Last.
			if (_3DSTG.MainGame.GameFlow.CurrentView == GameFlowComponent.MenuSlot.Count)
			{
				_3DSTG.MainGame.GameFlow.CurrentView = GameFlowComponent.MenuSlot.First;
			}
			if ((int)_3DSTG.MainGame.GameFlow.CurrentView < 0)
			{
				_3DSTG.MainGame.GameFlow.CurrentView = GameFlowComponent.MenuSlot.Last;
			}
		}
	}

	/// <summary>
	/// Turns this frame's action counters into shots, laser, overdrive and revolve. Shots, laser
	/// and overdrive need the debug menu closed, IsFrozen false and the player alive. Revolve needs
	/// only the debug menu closed and the player alive.
	/// </summary>
	public void UpdateGameplay(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (!_3DSTG.MainGame.IsDebugMenuOpen && !_3DSTG.MainGame.IsFrozen && _3DSTG.MainGame.Player.Health > 0)
		{
			// While the shot button is held, the cooldown counts down first, and a shot is taken
			// on the frame it reaches 0. A cooldown of 3 therefore fires every third held frame,
			// and 2 every second frame.
			if (_3DSTG.MainGame.ShotFrames > 0 && _3DSTG.MainGame.Stage.ShotCooldown > 0)
			{
				_3DSTG.MainGame.Stage.ShotCooldown--;
			}
			if (_3DSTG.MainGame.ShotFrames > 0 && _3DSTG.MainGame.Stage.ShotCooldown == 0 && _3DSTG.MainGame.Stage.ShakeTimer == 0)
			{
				// Normal fill mode waits for CueDelay to be 0, while Endless fires regardless of
				// it. Each shot also sets a 4-frame recoil of 0.3.
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal && _3DSTG.MainGame.Stage.CueDelay == 0)
				{
					_3DSTG.MainGame.Player.SpawnBullets();
					_3DSTG.MainGame.RecoilFrames = 4;
					_3DSTG.MainGame.RecoilAmount = 0.3f;
				}
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
				{
					_3DSTG.MainGame.Player.SpawnBullets();
					_3DSTG.MainGame.RecoilFrames = 4;
					_3DSTG.MainGame.RecoilAmount = 0.3f;
				}
				// The cooldown is reset after the fill-mode checks whether or not bullets were
				// spawned, so the held rate is the same in every mode.
				_3DSTG.MainGame.Stage.ShotCooldown = 3;
				if (_3DSTG.MainGame.Stage.ComboTimer > 0)
				{
					_3DSTG.MainGame.Stage.ShotCooldown = 2;
				}
			}
			// The laser fires only on its press edge. It needs at least 5000 in ScoreGauge and
			// ShakeTimer at 0. It takes 5000 from the gauge, sets ShakeTimer to 25, restarts
			// effect animation 1 and records it through ReservedA.
			if (_3DSTG.MainGame.LaserFrames == 1 && _3DSTG.MainGame.Stage.ScoreGauge >= 5000 && _3DSTG.MainGame.Stage.ShakeTimer == 0)
			{
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal && _3DSTG.MainGame.Stage.CueDelay == 0)
				{
					_3DSTG.MainGame.Stage.ScoreGauge -= 5000;
					_3DSTG.MainGame.Stage.ShakeTimer = 25;
					_3DSTG.MainGame.Stage.ShakeAmount = 0;
					_3DSTG.MainGame.MainEffects.AnimationContents[1].Reset();
					_3DSTG.MainGame.MainEffects.ReservedA = 1;
				}
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
				{
					_3DSTG.MainGame.Stage.ScoreGauge -= 5000;
					_3DSTG.MainGame.Stage.ShakeTimer = 25;
					_3DSTG.MainGame.Stage.ShakeAmount = 0;
					_3DSTG.MainGame.MainEffects.AnimationContents[1].Reset();
					_3DSTG.MainGame.MainEffects.ReservedA = 1;
				}
				// In the Stage2 and Stage4 presets this adds 10 particles to ShieldLayer. Each
				// uses an angle of NextFloat times 2π and starts about 150 out from the centre at
				// a height near -200, with NextFloat offsets. It moves outward at 400, with an
				// extra push of at least 100 along X.
				if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage2 || _3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage4)
				{
					for (int i = 0; i < 10; i++)
					{
						double angle = _3DSTG.MainGame.NextFloat() * System.Math.PI * 2.0;
						float cos = (float)System.Math.Cos(angle);
						float sin = (float)System.Math.Sin(angle);
						float positionX = cos * 150f + _3DSTG.MainGame.NextFloat() * 50f;
						float positionY = -200f + _3DSTG.MainGame.NextFloat() * 20f;
						float positionZ = sin * 150f + _3DSTG.MainGame.NextFloat() * 50f;
						float velocityX = cos * 400f + 100f + _3DSTG.MainGame.NextFloat() * 100f;
						float velocityY = _3DSTG.MainGame.NextFloat() * 20f;
						float velocityZ = sin * 400f + _3DSTG.MainGame.NextFloat() * 100f;
						_3DSTG.MainGame.ShieldLayer.AddParticle(new Microsoft.Xna.Framework.Vector3(positionX, positionY, positionZ), new Microsoft.Xna.Framework.Vector3(velocityX, velocityY, velocityZ));
					}
				}
			}
			// Overdrive fires on its press edge when SecondGauge holds at least 10000, no bonus is
			// running and CueDelay is 0. It empties the gauge and sets BonusTimer to 180 plus 60
			// per MissCount, so a MissCount of 2 gives 300.
			if (_3DSTG.MainGame.OverdriveFrames == 1 && _3DSTG.MainGame.Stage.SecondGauge >= 10000 && _3DSTG.MainGame.Stage.BonusTimer == 0 && _3DSTG.MainGame.Stage.CueDelay == 0)
			{
				_3DSTG.MainGame.Stage.SecondGauge = 0;
				_3DSTG.MainGame.Stage.FlashCounter = 60;
				_3DSTG.MainGame.Stage.BonusTimer = 180 + _3DSTG.MainGame.MissCount * 60;
				_3DSTG.MainGame.Player.FlashFrames = 30;
				_3DSTG.MainGame.Camera.ShakeFrames = 60;
				_3DSTG.MainGame.Camera.CameraScale = 0.2f;
				_3DSTG.MainGame.Camera.SmoothFactor = 1f;
				// The camera values take the player's screen position as a fraction of 1280 by
				// 720, so a player at (640, 360) gives 0.5 and 0.5.
				_3DSTG.MainGame.Camera.ZoomLevel = _3DSTG.MainGame.Player.ScreenPoint.X / 1280f;
				_3DSTG.MainGame.Camera.FovBlend = _3DSTG.MainGame.Player.ScreenPoint.Y / 720f;
				_3DSTG.MainGame.MainEffects.AnimationContents[2].Reset();
				_3DSTG.MainGame.MainEffects.ReservedA = 2;
				_3DSTG.MainGame.soundManager.OverdriveCue = _3DSTG.MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576636079));
				_3DSTG.MainGame.soundManager.OverdriveCue.Play();
				// In Normal fill this overdrive adds to MissCount. In other fill modes every
				// second use calls GameEffects.RegisterScore(9).
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
				{
					_3DSTG.MainGame.MissCount++;
				}
				else if (!_3DSTG.MainGame.Stage.OverdriveToggle)
				{
					_3DSTG.MainGame.Stage.OverdriveToggle = true;
				}
				else
				{
					_3DSTG.MainGame.GameEffects.RegisterScore(9);
					_3DSTG.MainGame.Stage.OverdriveToggle = false;
				}
			}
		}
		// Revolve applies only when exactly one side is active. RevolveLeft adds 3 times its
		// strength to ShakeAmount each frame and RevolveRight subtracts it, so a half-pulled left
		// trigger adds 1.5 per frame. With both or neither held, the revolve cue is stopped if it
		// is playing.
		if (!_3DSTG.MainGame.IsDebugMenuOpen && _3DSTG.MainGame.Player.Health > 0)
		{
			if (_3DSTG.MainGame.RevolveLeft > 0f && _3DSTG.MainGame.RevolveRight == 0f)
			{
				_3DSTG.MainGame.ShakeAmount += _3DSTG.MainGame.RevolveLeft * 3f;
				_3DSTG.MainGame.Stage.IsRevolving = true;
				// The cue is fetched and started only when it is not already playing, so holding
				// revolve does not restart the sound each frame.
				if (!_3DSTG.MainGame.soundManager.RevolveCue.IsPlaying)
				{
					_3DSTG.MainGame.soundManager.RevolveCue = _3DSTG.MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576636063));
					_3DSTG.MainGame.soundManager.RevolveCue.Play();
				}
			}
			else if (_3DSTG.MainGame.RevolveRight > 0f && _3DSTG.MainGame.RevolveLeft == 0f)
			{
				_3DSTG.MainGame.ShakeAmount -= _3DSTG.MainGame.RevolveRight * 3f;
				_3DSTG.MainGame.Stage.IsRevolving = true;
				if (!_3DSTG.MainGame.soundManager.RevolveCue.IsPlaying)
				{
					_3DSTG.MainGame.soundManager.RevolveCue = _3DSTG.MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576636063));
					_3DSTG.MainGame.soundManager.RevolveCue.Play();
				}
			}
			else if (_3DSTG.MainGame.soundManager.RevolveCue.IsPlaying)
			{
				// IsRevolving is cleared only here, in the branch where the cue was still playing.
				_3DSTG.MainGame.Stage.IsRevolving = false;
				_3DSTG.MainGame.soundManager.RevolveCue.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
			}
		}
	}

	/// <summary>
	/// Reads the XNA pad. It copies the triggers and sticks, then for each button increments its
	/// held-frame counter and marks its slot: Y 0, B 1, A 2, X 3, triggers 4 and 5, shoulders 6 and
	/// 7, Back 8, Start 9. Last, it derives OkFrames, CancelFrames and PauseFrames from the
	/// configured slots.
	/// </summary>
	public void ReadGamePad(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		_3DSTG.MainGame.inputState.LeftTrigger = gamePad.Triggers.Left;
		_3DSTG.MainGame.inputState.RightTrigger = gamePad.Triggers.Right;
		_3DSTG.MainGame.inputState.LeftStick = gamePad.ThumbSticks.Left;
		_3DSTG.MainGame.inputState.RightStick = gamePad.ThumbSticks.Right;
		if (gamePad.Buttons.A == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.AFrames++;
			ButtonStates[2] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.AFrames = 0;
		}
		if (gamePad.Buttons.B == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.BFrames++;
			ButtonStates[1] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.BFrames = 0;
		}
		if (gamePad.Buttons.X == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.XFrames++;
			ButtonStates[3] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.XFrames = 0;
		}
		if (gamePad.Buttons.Y == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.YFrames++;
			ButtonStates[0] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.YFrames = 0;
		}
		if (gamePad.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.LeftShoulderFrames++;
			ButtonStates[6] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.LeftShoulderFrames = 0;
		}
		if (gamePad.Buttons.RightShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.RightShoulderFrames++;
			ButtonStates[7] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.RightShoulderFrames = 0;
		}
		// A D-pad direction's counter is reset only when the stick is not also pushed that way
		// past 0.5, so stick tilt counted elsewhere in Update is not wiped here.
		if (gamePad.DPad.Up == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.UpFrames++;
		}
		else if (_3DSTG.MainGame.inputState.LeftStick.Y < 0.5f)
		{
			_3DSTG.MainGame.inputState.UpFrames = 0;
		}
		if (gamePad.DPad.Down == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.DownFrames++;
		}
		else if (_3DSTG.MainGame.inputState.LeftStick.Y > -0.5f)
		{
			_3DSTG.MainGame.inputState.DownFrames = 0;
		}
		if (gamePad.DPad.Right == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.RightFrames++;
		}
		else if (_3DSTG.MainGame.inputState.LeftStick.X < 0.5f)
		{
			_3DSTG.MainGame.inputState.RightFrames = 0;
		}
		if (gamePad.DPad.Left == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.LeftFrames++;
		}
		else if (_3DSTG.MainGame.inputState.LeftStick.X > -0.5f)
		{
			_3DSTG.MainGame.inputState.LeftFrames = 0;
		}
		if (gamePad.Buttons.Back == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.BackFrames++;
			ButtonStates[8] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.BackFrames = 0;
		}
		if (gamePad.Buttons.Start == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.StartFrames++;
			ButtonStates[9] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.StartFrames = 0;
		}
		// The triggers are marked in slots 4 and 5 here, so the OK, cancel and pause lookups below
		// can map to a trigger.
		if (_3DSTG.MainGame.inputState.LeftTrigger > TriggerThreshold || ButtonStates[4] > 64)
		{
			_3DSTG.MainGame.inputState.LeftTriggerFrames++;
			ButtonStates[4] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.LeftTriggerFrames = 0;
		}
		if (_3DSTG.MainGame.inputState.RightTrigger > TriggerThreshold || ButtonStates[5] > 64)
		{
			_3DSTG.MainGame.inputState.RightTriggerFrames++;
			ButtonStates[5] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.RightTriggerFrames = 0;
		}
		// These three counters read whichever slots Config names, so they must come after every
		// slot has been marked. PauseFrames equal to 1 is the press edge Update uses to open the
		// pause menu.
		if (ButtonStates[_3DSTG.MainGame.Config.OKBUTTON] > 64)
		{
			_3DSTG.MainGame.OkFrames++;
		}
		else
		{
			_3DSTG.MainGame.OkFrames = 0;
		}
		if (ButtonStates[_3DSTG.MainGame.Config.CANCELBUTTON] > 64)
		{
			_3DSTG.MainGame.CancelFrames++;
		}
		else
		{
			_3DSTG.MainGame.CancelFrames = 0;
		}
		if (ButtonStates[_3DSTG.MainGame.Config.PAUSEBUTTON] > 64)
		{
			_3DSTG.MainGame.PauseFrames++;
		}
		else
		{
			_3DSTG.MainGame.PauseFrames = 0;
		}
	}

	/// <summary>
	/// Used for a DirectInput joystick after Update has replaced ButtonStates with its button
	/// bytes. Each slot above 64 is normalized to 128 and drives the same counters as the pad
	/// buttons, using the same slot layout. D-pad directions still come from the XNA pad state
	/// passed in, and Back and Start accept either source.
	/// </summary>
	public void ReadGamePadAsKeys(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (ButtonStates[2] > 64)
		{
			_3DSTG.MainGame.inputState.AFrames++;
			ButtonStates[2] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.AFrames = 0;
		}
		if (ButtonStates[1] > 64)
		{
			_3DSTG.MainGame.inputState.BFrames++;
			ButtonStates[1] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.BFrames = 0;
		}
		if (ButtonStates[3] > 64)
		{
			_3DSTG.MainGame.inputState.XFrames++;
			ButtonStates[3] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.XFrames = 0;
		}
		if (ButtonStates[0] > 64)
		{
			_3DSTG.MainGame.inputState.YFrames++;
			ButtonStates[0] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.YFrames = 0;
		}
		if (ButtonStates[6] > 64)
		{
			_3DSTG.MainGame.inputState.LeftShoulderFrames++;
			ButtonStates[6] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.LeftShoulderFrames = 0;
		}
		if (ButtonStates[7] > 64)
		{
			_3DSTG.MainGame.inputState.RightShoulderFrames++;
			ButtonStates[7] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.RightShoulderFrames = 0;
		}
		if (gamePad.DPad.Up == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.UpFrames++;
		}
		else if (_3DSTG.MainGame.inputState.LeftStick.Y < 0.5f)
		{
			_3DSTG.MainGame.inputState.UpFrames = 0;
		}
		if (gamePad.DPad.Down == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.DownFrames++;
		}
		else if (_3DSTG.MainGame.inputState.LeftStick.Y > -0.5f)
		{
			_3DSTG.MainGame.inputState.DownFrames = 0;
		}
		if (gamePad.DPad.Right == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.RightFrames++;
		}
		else if (_3DSTG.MainGame.inputState.LeftStick.X < 0.5f)
		{
			_3DSTG.MainGame.inputState.RightFrames = 0;
		}
		if (gamePad.DPad.Left == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
		{
			_3DSTG.MainGame.inputState.LeftFrames++;
		}
		else if (_3DSTG.MainGame.inputState.LeftStick.X > -0.5f)
		{
			_3DSTG.MainGame.inputState.LeftFrames = 0;
		}
		if (gamePad.Buttons.Back == Microsoft.Xna.Framework.Input.ButtonState.Pressed || ButtonStates[8] > 64)
		{
			_3DSTG.MainGame.inputState.BackFrames++;
			ButtonStates[8] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.BackFrames = 0;
		}
		if (gamePad.Buttons.Start == Microsoft.Xna.Framework.Input.ButtonState.Pressed || ButtonStates[9] > 64)
		{
			_3DSTG.MainGame.inputState.StartFrames++;
			ButtonStates[9] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.StartFrames = 0;
		}
		if (_3DSTG.MainGame.inputState.LeftTrigger > TriggerThreshold || ButtonStates[4] > 64)
		{
			_3DSTG.MainGame.inputState.LeftTriggerFrames++;
			ButtonStates[4] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.LeftTriggerFrames = 0;
		}
		if (_3DSTG.MainGame.inputState.RightTrigger > TriggerThreshold || ButtonStates[5] > 64)
		{
			_3DSTG.MainGame.inputState.RightTriggerFrames++;
			ButtonStates[5] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.RightTriggerFrames = 0;
		}
		// As in ReadGamePad, these lookups must follow the slot marking above, or a configured
		// slot would read as released.
		if (ButtonStates[_3DSTG.MainGame.Config.OKBUTTON] > 64)
		{
			_3DSTG.MainGame.OkFrames++;
		}
		else
		{
			_3DSTG.MainGame.OkFrames = 0;
		}
		if (ButtonStates[_3DSTG.MainGame.Config.CANCELBUTTON] > 64)
		{
			_3DSTG.MainGame.CancelFrames++;
		}
		else
		{
			_3DSTG.MainGame.CancelFrames = 0;
		}
		if (ButtonStates[_3DSTG.MainGame.Config.PAUSEBUTTON] > 64)
		{
			_3DSTG.MainGame.PauseFrames++;
		}
		else
		{
			_3DSTG.MainGame.PauseFrames = 0;
		}
	}

	/// <summary>
	/// Maps keys onto the same slots: V 0, X 1, Z 2, C 3, A 4, S 5, D 6, F 7, Backspace 8, Enter 9.
	/// The arrow keys drive the direction counters directly and, unlike the pad, reset them as soon
	/// as the key is up.
	/// </summary>
	public void ReadKeyboard(Microsoft.Xna.Framework.Input.GamePadState gamePad, Microsoft.Xna.Framework.Input.KeyboardState keyboard)
	{
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Z))
		{
			_3DSTG.MainGame.inputState.AFrames++;
			ButtonStates[2] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.AFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.X))
		{
			_3DSTG.MainGame.inputState.BFrames++;
			ButtonStates[1] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.BFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.C))
		{
			_3DSTG.MainGame.inputState.XFrames++;
			ButtonStates[3] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.XFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.V))
		{
			_3DSTG.MainGame.inputState.YFrames++;
			ButtonStates[0] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.YFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.D))
		{
			_3DSTG.MainGame.inputState.LeftShoulderFrames++;
			ButtonStates[6] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.LeftShoulderFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.F))
		{
			_3DSTG.MainGame.inputState.RightShoulderFrames++;
			ButtonStates[7] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.RightShoulderFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Up))
		{
			_3DSTG.MainGame.inputState.UpFrames++;
		}
		else
		{
			_3DSTG.MainGame.inputState.UpFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Down))
		{
			_3DSTG.MainGame.inputState.DownFrames++;
		}
		else
		{
			_3DSTG.MainGame.inputState.DownFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Right))
		{
			_3DSTG.MainGame.inputState.RightFrames++;
		}
		else
		{
			_3DSTG.MainGame.inputState.RightFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Left))
		{
			_3DSTG.MainGame.inputState.LeftFrames++;
		}
		else
		{
			_3DSTG.MainGame.inputState.LeftFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Back))
		{
			_3DSTG.MainGame.inputState.BackFrames++;
			ButtonStates[8] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.BackFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Enter))
		{
			_3DSTG.MainGame.inputState.StartFrames++;
			ButtonStates[9] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.StartFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.A))
		{
			_3DSTG.MainGame.inputState.LeftTriggerFrames++;
			ButtonStates[4] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.LeftTriggerFrames = 0;
		}
		if (keyboard.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.S))
		{
			_3DSTG.MainGame.inputState.RightTriggerFrames++;
			ButtonStates[5] = 128;
		}
		else
		{
			_3DSTG.MainGame.inputState.RightTriggerFrames = 0;
		}
		// As in the other readers, these lookups must come after the slots are marked.
		if (ButtonStates[_3DSTG.MainGame.Config.OKBUTTON] > 64)
		{
			_3DSTG.MainGame.OkFrames++;
		}
		else
		{
			_3DSTG.MainGame.OkFrames = 0;
		}
		if (ButtonStates[_3DSTG.MainGame.Config.CANCELBUTTON] > 64)
		{
			_3DSTG.MainGame.CancelFrames++;
		}
		else
		{
			_3DSTG.MainGame.CancelFrames = 0;
		}
		if (ButtonStates[_3DSTG.MainGame.Config.PAUSEBUTTON] > 64)
		{
			_3DSTG.MainGame.PauseFrames++;
		}
		else
		{
			_3DSTG.MainGame.PauseFrames = 0;
		}
	}

	/// <summary>
	/// Picks the input device by whichever shows activity, checking in priority order: XNA pads One
	/// to Four, then up to eight DirectInput devices, then the keyboard. Once a device is chosen,
	/// SearchingDevices is false and later calls return without doing anything.
	/// </summary>
	public void PollDevices()
	{
		if (SearchingDevices)
		{
			// playerIndex follows i, so each pass reads the next pad.
			Microsoft.Xna.Framework.PlayerIndex playerIndex = Microsoft.Xna.Framework.PlayerIndex.One;
			for (int i = 0; i < 4; i++)
			{
				if (i == 1)
				{
					playerIndex = Microsoft.Xna.Framework.PlayerIndex.Two;
				}
				if (i == 2)
				{
					playerIndex = Microsoft.Xna.Framework.PlayerIndex.Three;
				}
				if (i == 3)
				{
					playerIndex = Microsoft.Xna.Framework.PlayerIndex.Four;
				}
				_3DSTG.MainGame.GamePadInput = Microsoft.Xna.Framework.Input.GamePad.GetState(playerIndex);
				// A pad counts as active if any face, shoulder, Back, Start or stick-click button
				// is pressed, any D-pad direction is held, or either trigger is past
				// TriggerThreshold. Stick tilt alone does not count.
				if (_3DSTG.MainGame.GamePadInput.Buttons.A != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.Buttons.B != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.Buttons.X != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.Buttons.Y != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.Buttons.LeftShoulder != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.Buttons.RightShoulder != Microsoft.Xna.Framework.Input.ButtonState.Pressed && !(_3DSTG.MainGame.GamePadInput.Triggers.Left > TriggerThreshold) && !(_3DSTG.MainGame.GamePadInput.Triggers.Right > TriggerThreshold) && _3DSTG.MainGame.GamePadInput.Buttons.Back != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.Buttons.Start != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.Buttons.LeftStick != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.Buttons.RightStick != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.DPad.Up != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.DPad.Down != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.DPad.Left != Microsoft.Xna.Framework.Input.ButtonState.Pressed && _3DSTG.MainGame.GamePadInput.DPad.Right != Microsoft.Xna.Framework.Input.ButtonState.Pressed)
				{
					continue;
				}
				// The loop does not stop at a match, so when several pads show input, the
				// highest-numbered one is kept as activePlayer.
				Kind = InputKind.GamePad;
				SearchingDevices = false;
				_3DSTG.MainGame.activePlayer = playerIndex;
			}
		}
		if (!SearchingDevices)
		{
			return;
		}
		bool found = false;
		// Each device's button bytes are loaded into ButtonStates, and any nonzero slot selects
		// that device. found stops the scan at the first device with a pressed button.
		for (int k = 0; k < 8; k++)
		{
			if (found)
			{
				break;
			}
			if (_3DSTG.MainGame.InputDevices[k] != null)
			{
				Microsoft.DirectX.DirectInput.JoystickState currentJoystickState = _3DSTG.MainGame.InputDevices[k].CurrentJoystickState;
				ButtonStates = currentJoystickState.GetButtons();
			}
			for (int l = 0; l < 24; l++)
			{
				if (ButtonStates[l] > 0)
				{
					Kind = InputKind.Joystick;
					JoystickIndex = k;
					SearchingDevices = false;
					found = true;
				}
			}
		}
		// The keyboard is chosen only by the keys ReadKeyboard maps; any other key leaves the
		// search running.
		if (SearchingDevices && (_3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Z) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.X) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.C) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.V) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.A) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.S) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.D) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.F) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Up) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Down) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Left) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Right) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Back) || _3DSTG.MainGame.KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Enter)))
		{
			SearchingDevices = false;
			Kind = InputKind.Keyboard;
		}
	}
}
