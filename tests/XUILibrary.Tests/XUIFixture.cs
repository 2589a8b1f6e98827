using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using XUILibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The one game of the test run: a 480x800 screen whose Update does what a caller of the library
    /// must do each frame (input managers first, then the controls).
    /// </summary>
    public class XUITestGame : Game
    {
        public SpriteBatch SpriteBatch;

        public XUITestGame()
        {
            new GraphicsDeviceManager(this) { PreferredBackBufferWidth = 480, PreferredBackBufferHeight = 800, IsFullScreen = false };
            Content.RootDirectory = "Content";
            IsFixedTimeStep = false;
            TouchPanel.EnableMouseTouchPoint = true;
        }

        protected override void Initialize()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            XUIHelper.Initialize(this, SpriteBatch, TargetPlatform.Android);
            base.Initialize();
        }

        protected override void Update(GameTime gameTime)
        {
            TouchManager.Update();
            MouseManager.Update();
            KeyboardManager.Update();
            XUIManager.Update();
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            SpriteBatch.Begin();
            XUIManager.Draw(SpriteBatch);
            SpriteBatch.End();
        }
    }

    public class XUIFixture : IDisposable
    {
        public GameThread Thread { get; }

        public XUITestGame Game => (XUITestGame)Thread.Game;

        public XUIFixture()
        {
            Thread = new GameThread(() =>
            {
                XUITestGame game = new XUITestGame();
                game.RunOneFrame();
                return game;
            });
        }

        public void Dispose()
        {
            Thread.Dispose();
        }
    }

    [CollectionDefinition("XUI")]
    public class XUICollection : ICollectionFixture<XUIFixture>
    {
    }

    /// <summary>
    /// Each test starts from no controls, touch input and a screen ratio of 1 (design pixels are
    /// screen pixels) with any touch an earlier test left down lifted, and drives input as the
    /// stand-in touchscreen does.
    /// </summary>
    [Collection("XUI")]
    public abstract class XUITest
    {
        private readonly XUIFixture fixture;

        protected XUITest(XUIFixture fixture)
        {
            this.fixture = fixture;
            Run(() =>
            {
                XUIManager.Clear();
                XUIManager.SCREEN_RATIO = Vector2.One;
                XUIManager.InputMode = InputMode.Touch;
                TouchScreen.Touch(TouchLocationState.Released, new Vector2(479, 799));
            });
            fixture.Thread.Frames(1);
        }

        protected XUITestGame Game => fixture.Game;

        protected SpriteFont Font => XUIHelper.LoadFont("Font");

        protected void Run(Action action)
        {
            fixture.Thread.Run(action);
        }

        protected T Make<T>(Func<T> create)
        {
            T made = default(T);
            Run(() => made = create());
            return made;
        }

        protected void Frames(int count)
        {
            fixture.Thread.Frames(count);
        }

        /// <summary>A flat texture of one colour (white unless given).</summary>
        protected Texture2D Flat(int width, int height, Color? color = null)
        {
            Texture2D texture = new Texture2D(Game.GraphicsDevice, width, height);
            Color[] data = new Color[width * height];
            Array.Fill(data, color ?? Color.White);
            texture.SetData(data);
            return texture;
        }

        /// <summary>One touch event at screen pixels, then one frame.</summary>
        protected void Touch(TouchLocationState state, float x, float y)
        {
            Run(() => TouchScreen.Touch(state, new Vector2(x, y)));
            Frames(1);
        }

        protected void Tap(float x, float y)
        {
            Touch(TouchLocationState.Pressed, x, y);
            Touch(TouchLocationState.Released, x, y);
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XSync(IntPtr display, int discard);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeButtonEvent(IntPtr display, uint button, int isPress, ulong delay);

        private static IntPtr display;

        /// <summary>
        /// The desktop mouse (X's test extension sets the button, 1 left, 3 right), then one frame. Moving the
        /// pointer makes SDL read the button state again.
        /// </summary>
        protected void MouseButton(bool down, int x, int y, uint button = 1)
        {
            Run(() =>
            {
                display = display == IntPtr.Zero ? XOpenDisplay(IntPtr.Zero) : display;
                XTestFakeButtonEvent(display, button, down ? 1 : 0, 0);
                XSync(display, 0);
                Mouse.SetPosition(x, y);
            });
            Frames(1);
        }

        protected void Click(int x, int y)
        {
            MouseButton(true, x, y);
            MouseButton(false, x, y);
        }

        /// <summary>The colour at (x, y) of a picture drawn by draw alone on a black screen.</summary>
        protected Color Pixel(Action<SpriteBatch> draw, int x, int y)
        {
            Color[] pixel = new Color[1];
            Run(() =>
            {
                using (RenderTarget2D target = new RenderTarget2D(Game.GraphicsDevice, 480, 800))
                {
                    Game.GraphicsDevice.SetRenderTarget(target);
                    Game.GraphicsDevice.Clear(Color.Black);
                    Game.SpriteBatch.Begin();
                    draw(Game.SpriteBatch);
                    Game.SpriteBatch.End();
                    Game.GraphicsDevice.SetRenderTarget(null);
                    target.GetData(0, new Rectangle(x, y, 1, 1), pixel, 0, 1);
                }
            });
            return pixel[0];
        }
    }
}
