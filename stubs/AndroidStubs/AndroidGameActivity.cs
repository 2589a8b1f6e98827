// Stand-in for MonoGame's Android build: AndroidGameActivity, Game.Activity, and the phone that
// shows the game (a portrait 480x800 screen and a touchscreen played by the desktop mouse).
using System.Reflection;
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
    /// </summary>
    public class TouchScreen : GameComponent
    {
        private static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) });

        private MouseState last;

        public TouchScreen(Game game)
            : base(game)
        {
            TouchPanel.EnableMouseTouchPoint = true;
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
        }
    }
}
