/*
 * Checks that the game's scale maps the 1536x2048 design space onto a 480x800 portrait screen. It
 * then draws a white 32x32 texture through both GameSettings.Draw overloads into an off-screen
 * target and measures the area each draw covered. Each sprite is measured in its own column range,
 * so the two draws do not mix.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SailorOffLights;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class GameSettingsTests
    {
        private readonly GameFixture fixture;

        public GameSettingsTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void DrawScalesTheDesignSpaceOntoThePortraitScreen()
        {
            // The whole test runs on the game's thread, where the graphics device and the static
            // settings are used.
            fixture.Thread.Run(() =>
            {
                // 1536x2048 design space on a 480x800 screen: 480x720 with 40-pixel bars.
                Assert.Equal(480f / 1536f, GameSettings.SCREEN_SCALE_X);
                Assert.Equal(720f / 2048f, GameSettings.SCREEN_SCALE_Y);
                Assert.Equal(40, GameMain.tempRange);

                GraphicsDevice device = fixture.Game.GraphicsDevice;
                Texture2D texture = new Texture2D(device, 32, 32);
                Color[] white = new Color[32 * 32];
                Array.Fill(white, Color.White);
                texture.SetData(white);
                RenderTarget2D target = new RenderTarget2D(device, 100, 100);
                SpriteBatch spriteBatch = new SpriteBatch(device);

                device.SetRenderTarget(target);
                // Clearing to Transparent makes nonzero alpha the only mark of a drawn pixel,
                // which Bounds relies on.
                device.Clear(Color.Transparent);
                spriteBatch.Begin();
                GameSettings.Draw(spriteBatch, texture, new Vector2(10, 20), 4f);
                GameSettings.Draw(spriteBatch, texture, new Vector2(60, 20), new Rectangle(0, 0, 16, 32), 2f);
                spriteBatch.End();
                // Unbinds the target so its contents can be read back and later drawing goes to
                // the screen again.
                device.SetRenderTarget(null);

                Color[] pixels = new Color[100 * 100];
                target.GetData(pixels);
                // 32 x 4 x 0.3125 = 40 wide, 32 x 4 x 0.3516 = 45 high, at the position given.
                Assert.Equal(new Rectangle(10, 20, 40, 45), Bounds(pixels, 0, 55));
                // Half the texture at scale 2: 16 x 2 x 0.3125 = 10 wide, 22.5 high.
                Assert.Equal(10, Bounds(pixels, 55, 100).Width);
                texture.Dispose();
                target.Dispose();
                spriteBatch.Dispose();
            });
        }

        /// <summary>
        /// Returns the smallest rectangle holding every pixel with nonzero alpha in columns fromX
        /// to toX - 1 of the 100x100 image. Width counts both end pixels, so a sprite over columns
        /// 10 to 49 gives 49 - 10 + 1 = 40.
        /// </summary>
        private static Rectangle Bounds(Color[] pixels, int fromX, int toX)
        {
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < 100; y++)
            {
                for (int x = fromX; x < toX; x++)
                {
                    if (pixels[y * 100 + x].A > 0)
                    {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x);
                        bottom = Math.Max(bottom, y);
                    }
                }
            }
            return new Rectangle(left, top, right - left + 1, bottom - top + 1);
        }
    }
}
