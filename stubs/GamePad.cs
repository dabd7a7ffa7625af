// Stand-in for the Xbox 360 controller: pad One is read from the keyboard, pads Two to Four are
// not connected.
namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        /// <summary>
        /// When a test sets this, pad One reads these keys instead of the keyboard.
        /// </summary>
        public static KeyboardState? Held;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (playerIndex != PlayerIndex.One)
                return GamePadState.Default;
            KeyboardState k = Held ?? Keyboard.GetState();
            Buttons pressed = 0;
            if (k.IsKeyDown(Keys.Enter)) pressed |= Buttons.Start;
            if (k.IsKeyDown(Keys.A)) pressed |= Buttons.A;
            if (k.IsKeyDown(Keys.B)) pressed |= Buttons.B;
            if (k.IsKeyDown(Keys.X)) pressed |= Buttons.X;
            if (k.IsKeyDown(Keys.Y)) pressed |= Buttons.Y;
            if (k.IsKeyDown(Keys.Q)) pressed |= Buttons.LeftShoulder;
            if (k.IsKeyDown(Keys.E)) pressed |= Buttons.RightShoulder;
            return new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(k.IsKeyDown(Keys.L) ? 1f : 0f, k.IsKeyDown(Keys.R) ? 1f : 0f), new GamePadButtons(pressed),
                new GamePadDPad(Pressed(k, Keys.Up), Pressed(k, Keys.Down), Pressed(k, Keys.Left), Pressed(k, Keys.Right)));
        }

        static ButtonState Pressed(KeyboardState k, Keys key)
        {
            return k.IsKeyDown(key) ? ButtonState.Pressed : ButtonState.Released;
        }
    }
}
