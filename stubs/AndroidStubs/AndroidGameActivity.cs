// Stand-in for MonoGame's Android build: AndroidGameActivity, Game.Activity, and the phone that
// shows the game (a portrait 480x800 screen, a touchscreen played by the desktop mouse, and its
// Back key played by Backspace).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Android.App;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Activity
    {
        public const int ScreenWidth = 480;
        public const int ScreenHeight = 800;

        /// <summary>
        /// Shows the game whose window is given on the phone's portrait screen, and hands it the
        /// touchscreen.
        /// </summary>
        public override void SetContentView(object view)
        {
            Game game = (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            GraphicsDeviceManager graphics = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
            graphics.IsFullScreen = false;
            graphics.PreferredBackBufferWidth = ScreenWidth;
            graphics.PreferredBackBufferHeight = ScreenHeight;
            game.Components.Add(new TouchScreen(game));
        }
    }

    public static class GameActivityExtension
    {
        private static Activity activity;

        extension(Game)
        {
            /// <summary>The activity that hosts the game.</summary>
            public static Activity Activity
            {
                get { return activity; }
                set { activity = value; }
            }
        }
    }

    /// <summary>
    /// The phone's touchscreen: each frame the mouse's press, move and release become a touch point.
    /// The phone's Back key: the Back button of a virtual SDL game controller, pressed for a frame
    /// when the desktop's Backspace key goes down.
    /// </summary>
    public class TouchScreen : GameComponent
    {
        private static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) });

        private const string Sdl = "libSDL2-2.0.so.0";

        [DllImport(Sdl)] private static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] private static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(Sdl)] private static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] private static extern void SDL_JoystickUpdate();

        private static IntPtr backKey;

        private MouseState last;
        private bool backHeld;
        private bool backPressed;

        public TouchScreen(Game game)
            : base(game)
        {
            TouchPanel.EnableMouseTouchPoint = true;

            // A virtual game controller (type 1); SDL's own mapping for virtual ones makes button 4 Back.
            backKey = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 0, 5, 0));
        }

        /// <summary>Presses or releases the Back key, as the phone does.</summary>
        public static void Back(bool pressed)
        {
            SDL_JoystickSetVirtualButton(backKey, 4, (byte)(pressed ? 1 : 0));
            SDL_JoystickUpdate();
        }

        /// <summary>Feeds one touch event, as the screen does when a finger presses, moves or lifts.</summary>
        public static void Touch(TouchLocationState state, Vector2 position)
        {
            addEvent.Invoke(null, new object[] { 0, state, position, true });
        }

        public override void Update(GameTime gameTime)
        {
            MouseState now = Mouse.GetState();
            Vector2 position = new Vector2(now.X, now.Y);
            bool down = now.LeftButton == ButtonState.Pressed;
            bool wasDown = last.LeftButton == ButtonState.Pressed;

            if (down && !wasDown)
            {
                Touch(TouchLocationState.Pressed, position);
            }
            else if (down && (now.X != last.X || now.Y != last.Y))
            {
                Touch(TouchLocationState.Moved, position);
            }
            else if (!down && wasDown)
            {
                Touch(TouchLocationState.Released, position);
            }

            last = now;

            // As on the phone, a press of the key is one Back press, seen for one frame.
            bool held = Keyboard.GetState().IsKeyDown(Keys.Back);
            if (backPressed)
            {
                Back(false);
                backPressed = false;
            }
            if (held && !backHeld)
            {
                Back(true);
                backPressed = true;
            }
            backHeld = held;
        }
    }
}
