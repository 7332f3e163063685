// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Input): Keyboard, KeyboardState, Keys, GamePad, GamePadState
// and its parts, ButtonState, MouseState. Nothing is attached: Keyboard.GetState returns a state with
// no key down, GamePad.GetState a disconnected pad with nothing pressed, sticks and triggers at rest;
// SetVibration reaches no pad and returns false.
namespace Microsoft.Xna.Framework.Input
{
    // Values are the Windows virtual-key codes.
    public enum Keys
    {
        /// <summary>
        /// Only these keys are defined in this stub, while XNA's Keys enum covers the whole
        /// keyboard, including the other letters, the digits and F2 onward, so code that names any
        /// other key will not compile against it.
        /// </summary>
        Back = 8,
        Enter = 13,
        Escape = 27,
        Left = 37,
        Up = 38,
        Right = 39,
        Down = 40,
        A = 65,
        C = 67,
        D = 68,
        F = 70,
        L = 76,
        P = 80,
        S = 83,
        V = 86,
        X = 88,
        Z = 90,
        F1 = 112
    }

    public struct KeyboardState
    {
        private Keys[] pressedKeys;

        public KeyboardState(params Keys[] keys)
        {
            pressedKeys = keys;
        }

        public bool IsKeyDown(Keys key)
        {
            return pressedKeys != null && System.Array.IndexOf(pressedKeys, key) >= 0;
        }

        public bool IsKeyUp(Keys key)
        {
            return !IsKeyDown(key);
        }
    }

    public static class Keyboard
    {
        public static KeyboardState GetState()
        {
            return new KeyboardState();
        }
    }

    public enum ButtonState
    {
        Released,
        Pressed
    }

    public struct GamePadButtons
    {
        public ButtonState A { get; internal set; }
        public ButtonState B { get; internal set; }
        public ButtonState X { get; internal set; }
        public ButtonState Y { get; internal set; }
        public ButtonState Back { get; internal set; }
        public ButtonState Start { get; internal set; }
        public ButtonState LeftShoulder { get; internal set; }
        public ButtonState RightShoulder { get; internal set; }
        public ButtonState LeftStick { get; internal set; }
        public ButtonState RightStick { get; internal set; }
    }

    public struct GamePadDPad
    {
        public ButtonState Up { get; internal set; }
        public ButtonState Down { get; internal set; }
        public ButtonState Left { get; internal set; }
        public ButtonState Right { get; internal set; }
    }

    public struct GamePadThumbSticks
    {
        public Vector2 Left { get; internal set; }
        public Vector2 Right { get; internal set; }
    }

    public struct GamePadTriggers
    {
        public float Left { get; internal set; }
        public float Right { get; internal set; }
    }

    public struct GamePadState
    {
        public bool IsConnected { get; internal set; }
        public GamePadButtons Buttons { get; internal set; }
        public GamePadDPad DPad { get; internal set; }
        public GamePadThumbSticks ThumbSticks { get; internal set; }
        public GamePadTriggers Triggers { get; internal set; }
    }

    public static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            return new GamePadState();
        }

        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            return false;
        }
    }

    // Only held in a field by the game; never read.
    public struct MouseState
    {
    }
}
