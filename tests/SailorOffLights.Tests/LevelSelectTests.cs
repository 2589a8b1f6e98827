/*
 * Drives the level select with taps and drags in design coordinates, and checks it through drawn
 * pixels and the scenes' static state. The stage row test covers dragging, the coin total and
 * locked stages. The grid test covers coins, locks, starting a level with its music, and both
 * go-back steps. The last test reaches stage 2 through Next and the pause menu.
 */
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
    public class LevelSelectTests : SceneTests
    {
        public LevelSelectTests(GameFixture fixture)
            : base(fixture)
        {
        }

        [Fact]
        public void StageRowFollowsADragShowsLocksAndTheCoinTotalAndOpensOpenStages()
        {
            LevelSelect select = Finger.OpenLevelSelect(fixture, StageSelect.Main);
            XUIButton[] icons = null;
            fixture.Thread.Run(() =>
            {
                // stageIcon is private, so it is read by reflection; the array is kept so its X
                // values can be checked after each drag.
                icons = (XUIButton[])Finger.Field(select, "stageIcon");
                GameData.CurrentMoney = 23;
            });

            // Drag from the gap between stages 1 and 2, 500 design units to the left, and back.
            foreach (float to in new[] { 527f, 1027f })
            {
                // The two passes drag from 1027 to 527 and then back. The first icon's left edge
                // should sit 509 units left of the finger: at 18 after the first pass and at 518
                // after the second, with the next icon 518 units further right.
                float from = 1554 - to, first = to - 509;
                fixture.Thread.Run(() => TouchScreen.Touch(TouchLocationState.Pressed, Finger.At(from, 1024)));
                fixture.Thread.Frames(1);
                fixture.Thread.Run(() => TouchScreen.Touch(TouchLocationState.Moved, Finger.At(to, 1024)));
                fixture.Thread.Frames(1);
                fixture.Thread.Run(() =>
                {
                    // Icon X is in screen pixels, so the design value is scaled first; the
                    // tolerance is two pixels.
                    Assert.Equal((double)first * GameSettings.SCREEN_SCALE_X, icons[0].X, 2.0);
                    Assert.Equal((double)(first + 518) * GameSettings.SCREEN_SCALE_X, icons[1].X, 2.0);
                    // The release comes only after the checks, so the positions asserted are those
                    // while the finger is still down.
                    TouchScreen.Touch(TouchLocationState.Released, Finger.At(to, 1024));
                });
                fixture.Thread.Frames(1);
            }

            // "23/150", and stage 2 under its lock.
            Assert.Equal(Finger.Art(fixture, "LevelSelect/2"), Finger.Pixel(fixture, 890, 165));
            Assert.Equal(Finger.Art(fixture, "LevelSelect/3"), Finger.Pixel(fixture, 970, 165));
            Assert.Equal(Finger.Art(fixture, "LevelSelect/slash"), Finger.Pixel(fixture, 1030, 165));
            Assert.Equal(Finger.Art(fixture, "LevelSelect/1"), Finger.Pixel(fixture, 1090, 165));
            Assert.Equal(Finger.Art(fixture, "LevelSelect/5"), Finger.Pixel(fixture, 1150, 165));
            Assert.Equal(Finger.Art(fixture, "LevelSelect/0"), Finger.Pixel(fixture, 1210, 165));
            Assert.NotEqual(Finger.Art(fixture, "LevelSelect/lv2"), Finger.Pixel(fixture, 1286, 1024));

            Finger.Tap(fixture, 1286, 1024); // locked stage 2
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(StageSelect.Main, LevelSelect.stageSelect));

            // Setting this flag to true is what opens stage 2 here: the lv2 art appears and the
            // same tap now opens StageSelect.Two.
            fixture.Thread.Run(() => GameData.IsStageLock[0] = true);
            fixture.Thread.Frames(1);
            Assert.Equal(Finger.Art(fixture, "LevelSelect/lv2"), Finger.Pixel(fixture, 1286, 1024));
            Finger.Tap(fixture, 1286, 1024);
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(StageSelect.Two, LevelSelect.stageSelect));
        }
    
        [Fact]
        public void LevelGridShowsLocksAndCoinsOpensOpenLevelsWithTheirMusicAndGoesBack()
        {
            Finger.OpenLevelSelect(fixture, StageSelect.One);
            fixture.Thread.Run(() => GameData.LevelGetMoney[0] = 2);
            fixture.Thread.Frames(1);
            Color coin = Finger.Art(fixture, "LevelSelect/money");
            // With two coins recorded for level 1, the first two coin slots show the money art and
            // the third shows icon1.
            Assert.Equal(coin, Finger.Pixel(fixture, 175, 960));
            Assert.Equal(coin, Finger.Pixel(fixture, 230, 960));
            Assert.Equal(Finger.Art(fixture, "LevelSelect/icon1"), Finger.Pixel(fixture, 285, 960));
            Assert.Equal(Finger.Art(fixture, "LevelSelect/lock"), Finger.Pixel(fixture, 496, 908));

            // Grid icons sit 268 units apart per column and 350 per row, starting at (228, 908),
            // so (496, 908) is level 2.
            Finger.Tap(fixture, 496, 908); // locked level 2
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(SceneManager.GameScene.LevelSelect, SceneManager.CurrentScene));

            Finger.Tap(fixture, 130, 130); // Go back: the stage row
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(StageSelect.Main, LevelSelect.stageSelect));
            Finger.Tap(fixture, 768, 1024); // stage 1
            Finger.Fade(fixture);
            Finger.Tap(fixture, 228, 908); // level 1
            Finger.Fade(fixture);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(SceneManager.GameScene.GamePlay, SceneManager.CurrentScene);
                Assert.Equal(1, GameData.CurrentLevel);
                Assert.Same(LevelData.bgm[1], MediaPlayer.Queue.ActiveSong);
            });

            Finger.OpenLevelSelect(fixture, StageSelect.Three);
            Finger.Tap(fixture, 130, 130);
            Finger.Fade(fixture);
            Finger.Tap(fixture, 130, 130); // Go back again: the main menu
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(SceneManager.GameScene.MainMenu, SceneManager.CurrentScene));
        }

        [Fact]
        public void AfterNextCrossesIntoStageTwoTheGridStartsStageTwosLevels()
        {
            Finger.EnterLevel(fixture, 10);
            fixture.Thread.Run(() =>
            {
                GameData.CurrentMoney = 20;
                GameData.IsLevelLock[12] = true;
                for (int i = 0; i < 7; i++) GameData.LevelGetMoney[i] = 3;
            });
            Finger.ReachAnchor(fixture);
            // The win screen of level 10, the last on stage 1's grid, moves on to level 11, the
            // first level of stage 2.
            Finger.Tap(fixture, 1068, 1650); // Next level: 11
            Finger.Fade(fixture);
            Finger.Tap(fixture, 1408, 90); // Pause
            Finger.Tap(fixture, 1200, 1200); // Go back: stage 2's grid
            Finger.Fade(fixture);
            // With IsLevelLock[12] set, level 13 is open, and (764, 908) is its place in the
            // grid's third column.
            Finger.Tap(fixture, 764, 908); // its third level
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(13, GameData.CurrentLevel));
        }
    }
}
