/*
 * Drives the running game from xUnit through the shared "Game" fixture, on the fixture's game
 * thread. The tests check three things: the main menu the game opens on, the Start touch or Enter
 * key that fades to the level select, and the Back key that fades from the stage row to the main
 * menu. Each step is queued with fixture.Thread.Run, and the game is advanced with Frames. State
 * set in one Run is seen by the game's update only in the frames that follow.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using SailorOffLights;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Classes in the "Game" collection share one fixture and run one after another. They never run
    /// side by side, which matters because they all change the static SceneManager state.
    /// </summary>
    [Collection("Game")]
    public class StartTests
    {
        // Start's centre on the screen: design x 768 (centred), design y 1000 + 100 (its top plus
        // half its doubled 100-pixel texture), to pixels as GameMain scales them.
        private static readonly Vector2 StartButton = new Vector2(768 * 480 / 1536f, 1100 * 720 / 2048f + 40);

        private readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void GameStartsOnTheMainMenuInAPortraitScreen()
        {
            // The fixture records its start scene once at launch, so this check needs no game
            // thread.
            Assert.Equal(SceneManager.GameScene.MainMenu, fixture.StartScene);
            fixture.Thread.Run(() =>
            {
                // The viewport is a 480 by 800 windowed portrait screen.
                Assert.Equal(new Rectangle(0, 0, 480, 800), fixture.Game.GraphicsDevice.Viewport.Bounds);
                Assert.Equal(new Point(480, 800), fixture.Game.Window.ClientBounds.Size);
                Assert.False(fixture.Game.GraphicsDevice.PresentationParameters.IsFullScreen);
                Assert.NotNull(MainMenu.boxMusic);
                Assert.NotNull(MainMenu.boxSound);
                // Assert.Same demands the very song object in bgm[0], not just an equal one.
                Assert.Same(LevelData.bgm[0], fixture.StartSong);
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StartTouchOrEnterFadesToTheLevelSelect(bool enter)
        {
            fixture.Thread.Run(() =>
            {
                SceneManager.SetScreen(SceneManager.GameScene.MainMenu);
                MainMenu menu = fixture.Game.Components.OfType<MainMenu>().Single();
                // The private menuState is forced to General by reflection, so the menu takes this
                // input whatever an earlier test left it in.
                typeof(MainMenu).GetField("menuState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, MenuState.General);
            });
            // One frame lets the scene set above take effect before any input arrives.
            fixture.Thread.Frames(1);

            // The press and the lift get a frame each, so the game sees the key or finger down,
            // then up.
            fixture.Thread.Run(() => Press(enter, true));
            fixture.Thread.Frames(1);
            fixture.Thread.Run(() => Press(enter, false));
            fixture.Thread.Frames(1);
            fixture.Thread.Run(() =>
            {
                // One frame after the lift, the fade has begun but the scene is still MainMenu:
                // the switch waits for the fade.
                Assert.Equal(TransformEffect.TransformState.FadeIn, SceneManager.TransformEffect.CurrentState);
                Assert.Equal(SceneManager.GameScene.MainMenu, SceneManager.CurrentScene);
            });

            // Twenty frames are enough for the fade to finish and switch the scene.
            fixture.Thread.Frames(20);
            fixture.Thread.Run(() => Assert.Equal(SceneManager.GameScene.LevelSelect, SceneManager.CurrentScene));
        }

        [Fact]
        public void BackKeyOnTheStageRowFadesToTheMainMenu()
        {
            fixture.Thread.Run(() =>
            {
                SceneManager.SetScreen(SceneManager.GameScene.LevelSelect);
                LevelSelect.stageSelect = StageSelect.Main;
                TouchScreen.Back(true);
            });
            fixture.Thread.Frames(1);
            fixture.Thread.Run(() => TouchScreen.Back(false));
            // The Back key is lifted after one frame, then 21 frames let the fade end.
            fixture.Thread.Frames(21);
            fixture.Thread.Run(() => Assert.Equal(SceneManager.GameScene.MainMenu, SceneManager.CurrentScene));
        }

        /// <summary>Presses or lifts a finger on Start, or the Enter key.</summary>
        private static void Press(bool enter, bool down)
        {
            if (enter)
            {
                // Keyboard.SetKeys is non-public and static, so it is called by reflection. An
                // empty list lifts every key.
                typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { down ? new List<Keys> { Keys.Enter } : new List<Keys>() });
            }
            else
            {
                // The press and the lift both land on Start's pixel centre.
                TouchScreen.Touch(down ? TouchLocationState.Pressed : TouchLocationState.Released, StartButton);
            }
        }
    }
}
