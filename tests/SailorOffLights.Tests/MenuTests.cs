/*
 * Holds Finger, the helpers shared by the scene tests, and the main menu tests. Finger turns
 * design points into screen pixels with the game's own scale and margin, and sends touches to
 * TouchScreen one frame apart. It reads drawn colours back from the back buffer. Its setup helpers
 * put the static data and private scene fields into a known state through reflection, then wait
 * out the fade. The menu tests toggle music and sound and check that only Sure clears progress.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using SailorOffLights;
using XUILibrary;
using Xunit;

namespace Tests
{
    /// <summary>A finger on the stand-in's touchscreen, aimed in the game's 1536x2048 design space.</summary>
    public static class Finger
    {
        /// <summary>Screen pixel of a design point (the game's own scale and vertical margin).</summary>
        public static Vector2 At(float x, float y, float margin = 1f)
        {
            // Example: design (768, 1024) gives (768 x 0.3125, 1024 x 720/2048 + 40) = (240, 400),
            // the middle of the 480x800 screen; a margin of 0.5 adds 20 instead of 40.
            return new Vector2(x * GameSettings.SCREEN_SCALE_X, y * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange * margin);
        }

        /// <summary>Press, one frame, lift, one frame.</summary>
        public static void Tap(GameFixture fixture, float x, float y, float margin = 1f)
        {
            // The release uses the same point as the press, and the frame after each step lets the
            // game read that touch state.
            fixture.Thread.Run(() => TouchScreen.Touch(TouchLocationState.Pressed, At(x, y, margin)));
            fixture.Thread.Frames(1);
            fixture.Thread.Run(() => TouchScreen.Touch(TouchLocationState.Released, At(x, y, margin)));
            fixture.Thread.Frames(1);
        }

        /// <summary>A press of the phone's Back key, seen for one frame.</summary>
        public static void Back(GameFixture fixture)
        {
            fixture.Thread.Run(() => TouchScreen.Back(true));
            fixture.Thread.Frames(1);
            // No frame follows the release, so the caller's next frames see the key up.
            fixture.Thread.Run(() => TouchScreen.Back(false));
        }

        /// <summary>Frames enough for a whole fade (10 frames to black, 10 back).</summary>
        public static void Fade(GameFixture fixture)
        {
            // 24 frames cover the 20 a fade takes, with four to spare.
            fixture.Thread.Frames(24);
        }

        /// <summary>The level select on the given view, progress cleared, the stage row laid out as at start.</summary>
        public static LevelSelect OpenLevelSelect(GameFixture fixture, StageSelect view)
        {
            LevelSelect select = null;
            fixture.Thread.Run(() =>
            {
                select = Get<LevelSelect>(fixture);
                // The play scene as its go-back paths leave it.
                GamePlay play = Get<GamePlay>(fixture);
                // Reset is private and reached through reflection; if it is renamed, GetMethod
                // returns null and the call fails here.
                typeof(GamePlay).GetMethod("Reset", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(play, null);
                SetField(play, "tempMoney", 0);
                // As in the play tests' StartLevel, setting each help page to End takes the
                // tutorial pages as already seen.
                GameData.ResetData();
                for (int i = 0; i < GamePlay.helpMode.Length; i++)
                {
                    GamePlay.helpMode[i] = HelpMode.End;
                }
                SceneManager.SetScreen(SceneManager.GameScene.LevelSelect);
                LevelSelect.stageSelect = view;
                LevelSelect.selectNumber = 1;
                SetField(select, "selectStageNumber", (int)view);
                // SetIconPosition, also private, lays the stage row out again, as at start.
                typeof(LevelSelect).GetMethod("SetIconPosition", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(select, null);
            });
            Finger.Fade(fixture);
            return select;
        }

        /// <summary>Opens a level (and only it) and taps its icon on its stage's grid.</summary>
        public static void EnterLevel(GameFixture fixture, int level)
        {
            // Ten levels per stage and five icons per row. Level 13 gives stage 12 / 10 + 1 = 2,
            // icon 2, tapped at (764, 908). Level 10 gives stage 1, icon 9, at (1300, 1258).
            OpenLevelSelect(fixture, (StageSelect)((level - 1) / 10 + 1));
            fixture.Thread.Run(() => GameData.IsLevelLock[level - 1] = true);
            int icon = (level - 1) % 10;
            Tap(fixture, 228 + 268 * (icon % 5), 908 + 350 * (icon / 5));
            Fade(fixture);
        }

        /// <summary>The sailor takes the level's first coins, one a frame.</summary>
        public static void TakeCoins(GameFixture fixture, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // One frame on each coin, in the order of LevelData.Money.
                fixture.Thread.Run(() => LevelData.Player.Position = LevelData.Money[i].Position);
                fixture.Thread.Frames(1);
            }
        }

        /// <summary>The sailor reaches the anchor; the bubbles play out and the win screen shows.</summary>
        public static void ReachAnchor(GameFixture fixture)
        {
            fixture.Thread.Run(() => LevelData.Player.Position = LevelData.Anchor.Position);
            fixture.Thread.Frames(70);
        }

        /// <summary>The colour drawn at a design point in the last frame.</summary>
        public static Color Pixel(GameFixture fixture, float x, float y)
        {
            Color[] pixel = new Color[1];
            fixture.Thread.Run(() =>
            {
                Vector2 at = At(x, y);
                // The design point gets the full margin and is read as a single back-buffer pixel
                // from the last frame drawn.
                fixture.Game.GraphicsDevice.GetBackBufferData(new Rectangle((int)at.X, (int)at.Y, 1, 1), pixel, 0, 1);
            });
            return pixel[0];
        }

        /// <summary>The colour of a (flat placeholder) texture.</summary>
        public static Color Art(GameFixture fixture, string name)
        {
            Color[] pixel = new Color[1];
            // Reads the texture's top-left texel; comparing it with Pixel assumes the texture is
            // one colour.
            fixture.Thread.Run(() => XUIHelper.LoadTexture("Texture/" + name).GetData(0, new Rectangle(0, 0, 1, 1), pixel, 0, 1));
            return pixel[0];
        }

        /// <summary>
        /// Returns the first game component of type T, or default (null for a class) when none is
        /// registered.
        /// </summary>
        public static T Get<T>(GameFixture fixture)
        {
            foreach (GameComponent component in fixture.Game.Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public static object Field(object owner, string name)
        {
            // Only fields on the owner's own runtime type are found; with these flags, GetField
            // returns no private field of a base class.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }
    }

    [Collection("Game")]
    public class MenuTests : SceneTests
    {
        public MenuTests(GameFixture fixture)
            : base(fixture)
        {
        }

        /// <summary>
        /// Puts the main menu on its General page with both sound check boxes NotEnabled, so the
        /// taps below start from a known state.
        /// </summary>
        private MainMenu OnFirstPage()
        {
            MainMenu menu = null;
            fixture.Thread.Run(() =>
            {
                menu = Finger.Get<MainMenu>(fixture);
                SceneManager.SetScreen(SceneManager.GameScene.MainMenu);
                Finger.SetField(menu, "menuState", MenuState.General);
                MainMenu.boxMusic.CurrentState = XUICheckBox.State.NotEnabled;
                MainMenu.boxSound.CurrentState = XUICheckBox.State.NotEnabled;
            });
            Finger.Fade(fixture);
            return menu;
        }

        [Fact]
        public void SettingsPageTurnsMusicAndSoundOffAndOnAndGoesBack()
        {
            MainMenu menu = OnFirstPage();

            Finger.Tap(fixture, 768, 1500); // Settings
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(MenuState.Settings, Finger.Field(menu, "menuState")));

            // Ticking boxMusic and boxSound turns sound off: the icons go NotEnabled and both
            // volumes go to 0; a second tap brings them back to 1.
            Finger.Tap(fixture, 768, 1060); // music box
            Finger.Tap(fixture, 768, 1360); // sound box
            fixture.Thread.Run(() =>
            {
                Assert.Equal(XUICheckBox.State.Enabled, MainMenu.boxMusic.CurrentState);
                Assert.Equal(XUICheckBox.State.NotEnabled, ((XUICheckBox)Finger.Field(menu, "iconMusic")).CurrentState);
                Assert.Equal(0f, MediaPlayer.Volume);
                Assert.Equal(XUICheckBox.State.NotEnabled, ((XUICheckBox)Finger.Field(menu, "iconSound")).CurrentState);
                Assert.Equal(0f, GameSettings.SoundVolume);
            });

            Finger.Tap(fixture, 768, 1060);
            Finger.Tap(fixture, 768, 1360);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(XUICheckBox.State.Enabled, ((XUICheckBox)Finger.Field(menu, "iconMusic")).CurrentState);
                Assert.Equal(1f, MediaPlayer.Volume);
                Assert.Equal(1f, GameSettings.SoundVolume);
            });

            Finger.Tap(fixture, 130, 130); // Go back
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(MenuState.General, Finger.Field(menu, "menuState")));
        }

        [Fact]
        public void ResetPanelClearsProgressOnlyOnSure()
        {
            MainMenu menu = OnFirstPage();
            fixture.Thread.Run(() =>
            {
                // Progress is cleared first, so only the three values set below differ from a
                // fresh save; this lets the checks tell Sure apart from Cancel and Close.
                GameData.ResetData();
                GameData.LevelGetMoney[0] = 3;
                GameData.IsLevelLock[1] = true;
                GameData.CurrentMoney = 3;
            });
            Finger.Tap(fixture, 768, 1500); // Settings
            Finger.Fade(fixture);
            XUIPanel panel = null;
            fixture.Thread.Run(() => panel = (XUIPanel)Finger.Field(menu, "resetPanel"));

            // The panel, drawn at twice its 450x400 size, is centred at design (318, 624) with half the margin;
            // Sure, Cancel and Close are inside it.
            void TapInPanel(float x, float y) => Finger.Tap(fixture, 318 + x, 624 + y, 0.5f);
            // In design units, Cancel is at (978, 1254) and Close at (1128, 770). Each hides the
            // panel and leaves the money and the level 2 unlock unchanged.
            foreach (Vector2 hide in new[] { new Vector2(660, 630), new Vector2(810, 146) }) // Cancel, Close
            {
                Finger.Tap(fixture, 768, 1700); // Reset
                fixture.Thread.Run(() => Assert.True(panel.Visible));
                TapInPanel(hide.X, hide.Y);
                fixture.Thread.Run(() =>
                {
                    Assert.False(panel.Visible);
                    Assert.Equal(3, GameData.CurrentMoney);
                    Assert.True(GameData.IsLevelLock[1]);
                });
            }

            Finger.Tap(fixture, 768, 1700);
            // Sure, at design (548, 1254), hides the panel and resets the money, the coin record
            // and the unlock.
            TapInPanel(230, 630); // Sure
            fixture.Thread.Run(() =>
            {
                Assert.False(panel.Visible);
                Assert.Equal(0, GameData.CurrentMoney);
                Assert.Equal(0, GameData.LevelGetMoney[0]);
                Assert.False(GameData.IsLevelLock[1]);
            });

            // The test ends by leaving the settings page through Go back.
            Finger.Tap(fixture, 130, 130);
            Finger.Fade(fixture);
        }
    }
}
