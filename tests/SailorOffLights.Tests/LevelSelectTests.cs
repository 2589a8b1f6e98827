using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using SailorOffLights;
using XUILibrary;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class LevelSelectTests
    {
        private readonly GameFixture fixture;

        public LevelSelectTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>The level select on the given view, progress cleared, the stage row laid out as at start.</summary>
        private LevelSelect Open(StageSelect view)
        {
            LevelSelect select = null;
            fixture.Thread.Run(() =>
            {
                select = Finger.Get<LevelSelect>(fixture, null);
                GameData.ResetData();
                for (int i = 0; i < GamePlay.helpMode.Length; i++)
                {
                    GamePlay.helpMode[i] = HelpMode.End;
                }
                SceneManager.SetScreen(SceneManager.GameScene.LevelSelect);
                LevelSelect.stageSelect = view;
                LevelSelect.selectNumber = 1;
                typeof(LevelSelect).GetMethod("SetIconPosition", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(select, null);
            });
            Finger.Fade(fixture);
            return select;
        }

        /// <summary>The colour drawn at a design point in the last frame.</summary>
        private Color Pixel(float x, float y)
        {
            Color[] pixel = new Color[1];
            fixture.Thread.Run(() =>
            {
                Vector2 at = Finger.At(x, y);
                fixture.Game.GraphicsDevice.GetBackBufferData(new Rectangle((int)at.X, (int)at.Y, 1, 1), pixel, 0, 1);
            });
            return pixel[0];
        }

        private Color Art(string name)
        {
            Color[] pixel = new Color[1];
            fixture.Thread.Run(() => XUIHelper.LoadTexture("Texture/LevelSelect/" + name).GetData(0, new Rectangle(0, 0, 1, 1), pixel, 0, 1));
            return pixel[0];
        }

        [Fact]
        public void StageRowFollowsADragShowsLocksAndTheCoinTotalAndOpensOpenStages()
        {
            LevelSelect select = Open(StageSelect.Main);
            XUIButton[] icons = null;
            fixture.Thread.Run(() =>
            {
                icons = (XUIButton[])Finger.Field(select, "stageIcon");
                GameData.CurrentMoney = 23;
            });

            // Drag from the gap between stages 1 and 2, 500 design units to the left, and back.
            foreach (float to in new[] { 527f, 1027f })
            {
                float from = 1554 - to, first = to - 509;
                fixture.Thread.Run(() => TouchScreen.Touch(TouchLocationState.Pressed, Finger.At(from, 1024)));
                fixture.Thread.Frames(1);
                fixture.Thread.Run(() => TouchScreen.Touch(TouchLocationState.Moved, Finger.At(to, 1024)));
                fixture.Thread.Frames(1);
                fixture.Thread.Run(() =>
                {
                    Assert.Equal((double)first * GameSettings.SCREEN_SCALE_X, icons[0].X, 2.0);
                    Assert.Equal((double)(first + 518) * GameSettings.SCREEN_SCALE_X, icons[1].X, 2.0);
                    TouchScreen.Touch(TouchLocationState.Released, Finger.At(to, 1024));
                });
                fixture.Thread.Frames(1);
            }

            // "23/150", and stage 2 under its lock.
            Assert.Equal(Art("2"), Pixel(890, 165));
            Assert.Equal(Art("3"), Pixel(970, 165));
            Assert.Equal(Art("slash"), Pixel(1030, 165));
            Assert.Equal(Art("1"), Pixel(1090, 165));
            Assert.Equal(Art("5"), Pixel(1150, 165));
            Assert.Equal(Art("0"), Pixel(1210, 165));
            Assert.NotEqual(Art("lv2"), Pixel(1286, 1024));

            Finger.Tap(fixture, 1286, 1024); // locked stage 2
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(StageSelect.Main, LevelSelect.stageSelect));

            fixture.Thread.Run(() => GameData.IsStageLock[0] = true);
            fixture.Thread.Frames(1);
            Assert.Equal(Art("lv2"), Pixel(1286, 1024));
            Finger.Tap(fixture, 1286, 1024);
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(StageSelect.Two, LevelSelect.stageSelect));
        }
    }
}
