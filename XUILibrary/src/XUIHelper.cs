using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace XUILibrary
{
    /// <summary>
    /// This class provide some function to set up each parts in XUIManager like
    /// renderTarget2D and the input mode, and helpers for drawing and loading content.
    /// </summary>
    public static class XUIHelper
    {
        private static Game Game;
        private static SpriteBatch SpriteBatch;
        public static Random Random;

        /// <summary>
        /// Current target platform. Please take a look enum TargetPlatform.
        /// </summary>
        public static TargetPlatform TargetPlatform = TargetPlatform.Windows_Desktop;

        /// <summary>
        /// A 1x1 white render target used as a texture to draw lines and shapes.
        /// </summary>
        private static RenderTarget2D renderTarget2D;

        /// <summary>
        /// This method setting up everything in the class. 
        /// </summary>
        /// <param name="game"></param>
        /// <param name="spriteBatch"></param>
        /// <param name="targetPlatform"></param>
        public static void Initialize(
            Game game,
            SpriteBatch spriteBatch,
            TargetPlatform targetPlatform)
        {
            Game = game;
            SpriteBatch = spriteBatch;
            TargetPlatform = targetPlatform;

            // A new Random is created on each call to Initialize, replacing any earlier instance.
            Random = new Random();

            // The 1x1 render target is cleared to white so that tinting it with any color gives
            // that color. DrawLine and the shapes stretch this single pixel.
            renderTarget2D = new RenderTarget2D(game.GraphicsDevice, 1, 1);
            game.GraphicsDevice.SetRenderTarget(renderTarget2D);
            game.GraphicsDevice.Clear(Microsoft.Xna.Framework.Color.White);
            // Unbinding restores the back buffer as the draw target. Without this line, all later
            // drawing would land in the 1x1 target. Initialize must run before any helper here,
            // because Game and SpriteBatch stay null until then.
            game.GraphicsDevice.SetRenderTarget(null);

            // Platforms not listed here leave XUIManager.InputMode as it was.
            switch (targetPlatform)
            {
                case TargetPlatform.Windows_Desktop:
                    XUIManager.InputMode = InputMode.Mouse;
                    break;

                case TargetPlatform.WindowsPhone:
                case TargetPlatform.Android:
                    XUIManager.InputMode = InputMode.Touch;
                    break;

                case TargetPlatform.Windows8_Metro:
                    XUIManager.InputMode = InputMode.AreSupported;
                    break;
            }
        }

        /// <summary>
        /// By using this fucntion, you can call spriteBatch.Draw without adjusting for screen ratio
        /// </summary>
        /// <param name="texture"></param>
        public static void Draw(Texture2D texture)
        {
            // The texture is drawn at the origin, with its size multiplied by SCREEN_RATIO. The
            // layer depth of 1 only matters when the batch was begun with a depth-sorting mode.
            SpriteBatch.Draw(texture, Microsoft.Xna.Framework.Vector2.Zero, null, Microsoft.Xna.Framework.Color.White, 0, Microsoft.Xna.Framework.Vector2.Zero, XUIManager.SCREEN_RATIO, SpriteEffects.None, 1);
        }

        /// <summary>
        /// By using this fucntion, you can call spriteBatch.Draw without adjusting for screen ratio
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="position"></param>
        public static void Draw(Texture2D texture, Microsoft.Xna.Framework.Vector2 position)
        {
            // Position and scale are both multiplied by SCREEN_RATIO, so an image placed at design
            // coordinates keeps its place and size on any screen.
            SpriteBatch.Draw(texture, position * XUIManager.SCREEN_RATIO, null, Microsoft.Xna.Framework.Color.White, 0, Microsoft.Xna.Framework.Vector2.Zero, XUIManager.SCREEN_RATIO, SpriteEffects.None, 1);
        }

        /// <summary>
        /// By using this fucntion, you can call spriteBatch.Draw without adjusting for screen ratio
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="destinationRectangle"></param>
        public static void Draw(Texture2D texture, Rectangle destinationRectangle)
        {
            // Each scaled field is truncated toward zero by the int cast. For X = 101 and a ratio
            // of 0.5, X becomes 50, so small rectangles can lose a pixel at each edge.
            SpriteBatch.Draw(texture, new Rectangle((int)(destinationRectangle.X * XUIManager.SCREEN_RATIO.X),
                                                    (int)(destinationRectangle.Y * XUIManager.SCREEN_RATIO.Y),
                                                    (int)(destinationRectangle.Width * XUIManager.SCREEN_RATIO.X),
                                                    (int)(destinationRectangle.Height * XUIManager.SCREEN_RATIO.Y)),
                                                   null, Microsoft.Xna.Framework.Color.White, 0, Microsoft.Xna.Framework.Vector2.Zero, SpriteEffects.None, 1);
        }

        /// <summary>
        /// By using this fucntion, you can call spriteBatch.Draw without adjusting for screen ratio
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="position"></param>
        /// <param name="sourceRectangle"></param>
        public static void Draw(
            Texture2D texture,
            Vector2 position,
            Rectangle? sourceRectangle)
        {
            // A null sourceRectangle draws the whole texture.
            SpriteBatch.Draw(texture,
                position * XUIManager.SCREEN_RATIO,
                sourceRectangle,
                Microsoft.Xna.Framework.Color.White,
                  0, Vector2.Zero,
                  XUIManager.SCREEN_RATIO,
                  SpriteEffects.None,
                  1);
        }

        /// <summary>
        /// By using this fucntion, you can call spriteBatch.Draw without adjusting for screen ratio
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="destinationRectangle"></param>
        /// <param name="sourceRectangle"></param>
        public static void Draw(
            Texture2D texture,
            Rectangle destinationRectangle,
            Rectangle? sourceRectangle)
        {
            SpriteBatch.Draw(texture, new Rectangle((int)(destinationRectangle.X * XUIManager.SCREEN_RATIO.X),
                                                    (int)(destinationRectangle.Y * XUIManager.SCREEN_RATIO.Y),
                                                    (int)(destinationRectangle.Width * XUIManager.SCREEN_RATIO.X),
                                                    (int)(destinationRectangle.Height * XUIManager.SCREEN_RATIO.Y)),
                                                    sourceRectangle,
                                                    Microsoft.Xna.Framework.Color.White, 0, Microsoft.Xna.Framework.Vector2.Zero, SpriteEffects.None, 1);
        }

        /// <summary>
        /// By using this fucntion, you can call spriteBatch.Draw without adjusting for screen ratio
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="position"></param>
        /// <param name="sourceRectangle"></param>
        /// <param name="color"></param>
        /// <param name="angle"></param>
        /// <param name="origin"></param>
        /// <param name="scale"></param>
        /// <param name="spriteEffects"></param>
        /// <param name="layerDepth"></param>
        public static void Draw(
            Texture2D texture,
            Vector2 position,
            Rectangle? sourceRectangle,
            Microsoft.Xna.Framework.Color color,
            float angle, // in degree
            Vector2 origin,
            Vector2 scale,
            SpriteEffects spriteEffects,
            float layerDepth)
        {
            // The angle is given in degrees and converted here, so 90 becomes π/2 radians. Origin
            // is in texture pixels and is not scaled.
            SpriteBatch.Draw(texture,
                position * XUIManager.SCREEN_RATIO,
                sourceRectangle,
                color,
                Microsoft.Xna.Framework.MathHelper.ToRadians(angle),
                origin,
                scale * XUIManager.SCREEN_RATIO,
                spriteEffects,
                layerDepth);
        }

        /// <summary>
        /// By using this fucntion, you can call spriteBatch.Draw without adjusting for screen ratio
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="destinationRectangle"></param>
        /// <param name="sourceRectangle"></param>
        /// <param name="color"></param>
        /// <param name="angle"></param>
        /// <param name="origin"></param>
        /// <param name="scale"></param>
        /// <param name="spriteEffects"></param>
        /// <param name="layerDepth"></param>
        public static void Draw(
            Texture2D texture,
            Rectangle destinationRectangle,
            Rectangle? sourceRectangle,
            Microsoft.Xna.Framework.Color color,
            float angle, // in degree
            Vector2 origin,
            Vector2 scale,
            SpriteEffects spriteEffects,
            float layerDepth)
        {
            // Only the destination rectangle is scaled, since its size already sets how large the
            // image appears.
            SpriteBatch.Draw(texture,
                new Rectangle((int)(destinationRectangle.X * XUIManager.SCREEN_RATIO.X),
                              (int)(destinationRectangle.Y * XUIManager.SCREEN_RATIO.Y),
                              (int)(destinationRectangle.Width * XUIManager.SCREEN_RATIO.X),
                              (int)(destinationRectangle.Height * XUIManager.SCREEN_RATIO.Y)),
                sourceRectangle,
                color,
                Microsoft.Xna.Framework.MathHelper.ToRadians(angle),
                origin,
                spriteEffects,
                layerDepth);
        }

        /// <summary>
        /// This method call spriteBatch.Draw and use a white pixel to fake a line.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="thick"></param>
        /// <param name="color"></param>
        public static void DrawLine(
         Vector2 p1,
         Vector2 p2,
         float thick,
         Microsoft.Xna.Framework.Color color)
        {
            // The segment is drawn by stretching the white pixel to length by thick. For p1 (0,0)
            // and p2 (3,4), length is 5 and rotation is Atan2(4,3), about 0.927 radians. If p1
            // equals p2, length is 0, so nothing shows.
            var width = p2.X - p1.X;
            var height = p2.Y - p1.Y;
            var length = (float)Math.Sqrt((width * width) + (height * height));
            var rotation = (float)Math.Atan2(height, width);

            // The points and thickness are passed to SpriteBatch as given, without being
            // multiplied by SCREEN_RATIO as the Draw overloads do. The rotation is already in
            // radians, unlike the degree angles that Draw takes.
            SpriteBatch.Draw(
                renderTarget2D,
                p1,
                null,
                color,
                rotation, // set rotation to get diagonal
                new Vector2(0f, 0.5f), // set the rotation source at left and center of the image
                new Vector2(length, thick), // set scale value
                SpriteEffects.None,
                0.0f);
        }

        /// <summary>
        /// Drawing three lines on the screen.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="thick"></param>
        /// <param name="color"></param>
        public static void DrawTriangle(
    Vector2 p1,
    Vector2 p2,
    Vector2 p3,
    float thick,
    Microsoft.Xna.Framework.Color color)
        {
            // Drawing p3 back to p1 closes the outline. Each edge is a separate sprite, so the
            // edges overlap where they meet.
            XUIHelper.DrawLine(p1, p2, thick, color);
            XUIHelper.DrawLine(p2, p3, thick, color);
            XUIHelper.DrawLine(p3, p1, thick, color);
        }

        /// <summary>
        /// Drawing 4 lines on the screen.
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="thick"></param>
        /// <param name="color"></param>
        public static void DrawRectangle(
             Rectangle rectangle,
             float thick,
             Microsoft.Xna.Framework.Color color)
        {
            // Top and bottom edges come first, then left and right. Each vertical edge uses the
            // full Height, so corners are shared by two sprites.
            XUIHelper.DrawLine(new Vector2(rectangle.X, rectangle.Y),
                           new Vector2(rectangle.X + rectangle.Width, rectangle.Y),
                           thick, color);

            XUIHelper.DrawLine(new Vector2(rectangle.X, rectangle.Y + rectangle.Height),
                           new Vector2(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height),
                           thick, color);

            XUIHelper.DrawLine(new Vector2(rectangle.X, rectangle.Y),
                           new Vector2(rectangle.X, rectangle.Y + rectangle.Height),
                           thick, color);

            XUIHelper.DrawLine(new Vector2(rectangle.X + rectangle.Width, rectangle.Y),
                           new Vector2(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height),
                           thick, color);
        }


        /// <summary>
        /// The Euclidean distance between the points. For (0,0) and (3,4) it gives 5.
        /// </summary>
        public static float GetTwoPointDistance(Vector2 p1, Vector2 p2)
        {
            var width = p2.X - p1.X;
            var height = p2.Y - p1.Y;
            return (float)Math.Sqrt((width * width) + (height * height));
        }

        /// <summary>
        /// Order does not matter: 2 and 7 give 5, as do 7 and 2.
        /// </summary>
        public static float GetTwoPointDistance(float p1, float p2)
        {

            return Math.Abs(p2 - p1);
        }

        /// <summary>
        /// The result is in radians, in the range −π to π. Screen y grows downward, so a positive
        /// angle turns clockwise on screen. For (0,0) to (0,1) the result is π/2.
        /// </summary>
        public static float GetTwoPointAngle(Vector2 p1, Vector2 p2)
        {
            var width = p2.X - p1.X;
            var height = p2.Y - p1.Y;
            return (float)Math.Atan2(height, width);
        }

        /// <summary>
        /// Load texture from content folder. Please note that you need to get rid of file extension (for example: .png) in
        /// param path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Texture2D LoadTexture(String path)
        {
            // The content manager caches assets by name, so loading the same path again returns
            // the same texture object.
            return Game.Content.Load<Texture2D>(path);
        }

        /// <summary>
        /// Load anything from content folder. Please note that you need to get rid of file extension (for example: .png) in
        /// param path.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="assetName"></param>
        /// <returns></returns>
        public static T Load<T>(String assetName)
        {
            // T must be a type the content pipeline can read, or the load throws.
            return Game.Content.Load<T>(assetName);
        }

        /// <summary>
        /// Load model from content folder. Please note that you need to get rid of file extension (for example: .png) in
        /// param path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Model LoadModel(String path)
        {
            return Game.Content.Load<Model>(path);
        }

        /// <summary>
        /// Load font from content folder. Please note that you need to get rid of file extension (for example: .png) in
        /// param path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static SpriteFont LoadFont(String path)
        {
            return Game.Content.Load<SpriteFont>(path);
        }

        /// <summary>
        /// Load sound effect from content folder. Please note that you need to get rid of file extension (for example: .png) in
        /// param path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static SoundEffect LoadSound(String path)
        {
            return Game.Content.Load<SoundEffect>(path);
        }

        /// <summary>
        /// Load music effect from content folder. Please note that you need to get rid of file extension (for example: .png) in
        /// param path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static SoundEffectInstance LoadMusic(String path)
        {
            // A new SoundEffectInstance is made on every call, while the underlying SoundEffect
            // comes from the content cache. Each returned instance plays and stops on its own.
            return Game.Content.Load<SoundEffect>(path).CreateInstance();
        }
    }
}
