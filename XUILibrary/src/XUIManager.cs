/*
 * Keeps UI elements in one static list and drives their per-frame Update and Draw, either for all
 * of them or filtered by scene tag and scene-state tag. It also holds the design resolution and
 * the SCREEN_RATIO that elements multiply their positions and sizes by. Until CalculateScreenRatio
 * runs, SCREEN_RATIO stays at one and elements draw at design coordinates. InputMode selects which
 * input source buttons read.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace XUILibrary
{
    public static class XUIManager
    {
        /// <summary>
        /// Insertion order is update and draw order, so later elements are drawn after earlier ones
        /// in the same SpriteBatch.
        /// </summary>
        static List<XUIBase> XUI = new List<XUIBase>();
        public static Vector2 SCREEN_RATIO = Vector2.One;
        public static int GAME_WIDTH = 800;
        public static int GAME_HEIGHT = 480;
        public static InputMode InputMode = InputMode.Mouse;
        /// <summary>
        /// The ratio is viewport size over design size on each axis: a 1600x960 viewport against
        /// 800x480 gives (2,2), and a 1280x720 one gives (1.6,1.5).
        /// </summary>
        public static void CalculateScreenRatio(Game game)
        {
            // X and Y are assigned on the static field itself, so every element sees the change at
            // once.
            SCREEN_RATIO.X = (float)game.GraphicsDevice.Viewport.Width / GAME_WIDTH;
            SCREEN_RATIO.Y = (float)game.GraphicsDevice.Viewport.Height / GAME_HEIGHT;
        }
        /// <summary>
        /// This overload also replaces the stored design size, so later calls to the one-argument
        /// overload divide by these values.
        /// </summary>
        public static void CalculateScreenRatio(Game game, int gameWidth, int gameHeight)
        {
            GAME_WIDTH = gameWidth;
            GAME_HEIGHT = gameHeight;
            SCREEN_RATIO.X = (float)game.GraphicsDevice.Viewport.Width / gameWidth;
            SCREEN_RATIO.Y = (float)game.GraphicsDevice.Viewport.Height / gameHeight;
        }
        public static int Count
        {
            get
            {
                return XUI.Count;
            }
        }
        public static void Clear()
        {
            XUI.Clear();
        }
        public static void Add(XUIBase xui)
        {
            XUI.Add(xui);
        }
        public static void Remove(XUIBase xui)
        {
            XUI.Remove(xui);
        }
        /// <summary>
        /// Elements must not be added, removed or cleared during this loop, because a List throws
        /// InvalidOperationException when it changes during enumeration; this includes click
        /// handlers invoked from XUIButton.Update.
        /// </summary>
        public static void Update()
        {
            foreach (XUIBase xui in XUI)
            {
                xui.Update();
            }
        }
        /// <summary>
        /// Tags are compared with string ==, so the match is ordinal and exact, and a null tag
        /// matches only a null argument.
        /// </summary>
        public static void Update(string sceneTag)
        {
            foreach (XUIBase xui in XUI)
            {
                if (xui.SceneTag == sceneTag)
                {
                    xui.Update();
                }
            }
        }
        public static void Update(string sceneTag, string sceneStateTag)
        {
            foreach (XUIBase xui in XUI)
            {
                if (xui.SceneTag == sceneTag && xui.SceneStateTag == sceneStateTag)
                {
                    xui.Update();
                }
            }
        }
        public static void Draw(SpriteBatch spriteBatch)
        {
            foreach (XUIBase xui in XUI)
            {
                xui.Draw(spriteBatch);
            }
        }
        public static void Draw(SpriteBatch spriteBatch, string sceneTag)
        {
            foreach (XUIBase xui in XUI)
            {
                if (xui.SceneTag == sceneTag)
                {
                    xui.Draw(spriteBatch);
                }
            }
        }
        public static void Draw(SpriteBatch spriteBatch, string sceneTag, string sceneStateTag)
        {
            foreach (XUIBase xui in XUI)
            {
                if (xui.SceneTag == sceneTag && xui.SceneStateTag == sceneStateTag)
                {
                    xui.Draw(spriteBatch);
                }
            }
        }
    }
}
