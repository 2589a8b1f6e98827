using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SailorOffLights
{
    /// <summary>
    /// Settings shared by every scene: the 1536x2048 design space, its scale to the screen,
    /// sound and music volumes, and the drawing helper that applies the scale.
    /// </summary>
    public static class GameSettings
    {
        // Design size in portrait: the maps are 384x512 art drawn at scale 4.
        public static int ScreenWidth = 1536;
        public static int ScreenHeight = 2048;

        // Set by GameMain from the back buffer.
        public static float SCREEN_SCALE_X = 1f;
        public static float SCREEN_SCALE_Y = 1f;

        // 1 = on, 0 = off
        public static float SoundVolume = 1f;
        public static float MusicVolume = 1f;

        public static Random Random = new Random();
        public static SpriteFont BasicFont;

        // TransformEffect steps its alpha by TransformSpeed / 5 each update.
        public static float TransformSpeed = 0.5f;
        public static bool IsUseTransformEffect = true;

        /// <summary>
        /// Draws texture at position (in screen pixels), scaled by scale times the screen scale.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch, Texture2D texture, Vector2 position, float scale)
        {
            Draw(spriteBatch, texture, position, null, scale);
        }

        public static void Draw(SpriteBatch spriteBatch, Texture2D texture, Vector2 position, Rectangle? sourceRectangle, float scale)
        {
            spriteBatch.Draw(texture, position, sourceRectangle, Color.White, 0f, Vector2.Zero,
                new Vector2(scale * SCREEN_SCALE_X, scale * SCREEN_SCALE_Y), SpriteEffects.None, 0f);
        }
    }
}
